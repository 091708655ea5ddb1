namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// IEvent is a delivery container for event or message data.
	/// When an event is dispatched, an object is sent containing relevant
	/// information (generally a class than inherits IEvent). The event server
	/// sets the 'target' to indicate the dispatcher target.
	/// </summary>
	public interface IEvent
	{
		/// <summary>
		/// The members are untyped, so consumers must cast type and data; only target is typed, as
		/// IEventDispatcher.
		/// </summary>
		object type {get;set;}
		IEventDispatcher target { get; set; }
		object data {get;set;}
	}
}
