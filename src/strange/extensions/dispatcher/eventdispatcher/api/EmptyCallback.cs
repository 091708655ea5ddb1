namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// Marker for an EmptyCallback.
	/// 
	/// Register for a dispatch without an IEvent argument.
	/// 
	/// A listener of EventDispatcher is never guaranteed an IEvent argument. This
	/// marker creates a second callback signature for those cases where we
	/// just want to trigger our action and not bother processing the payload.
	
	public delegate void EmptyCallback();
}
