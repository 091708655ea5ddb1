namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// Marker for an EventCallback.
	/// 
	/// Register for a dispatch with an IEvent argument.
	public delegate void EventCallback(IEvent payload);
}
