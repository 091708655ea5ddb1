using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.api
{
	/// <summary>
	/// Base dispatcher common to both EventDispatchers and CommandDispatchers
	/// </summary>
	public interface IDispatcher
	{
		/// <summary>
		/// This form sends no data; the two-argument form attaches a payload.
		/// </summary>
		void Dispatch(object eventType);
		void Dispatch (object eventType, object data);
	}
}
