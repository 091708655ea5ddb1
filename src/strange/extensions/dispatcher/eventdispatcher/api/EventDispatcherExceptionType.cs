using System;

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// Values are implicit and start at 0, so EVENT_KEY_NULL is the default exception type.
	/// </summary>
	public enum EventDispatcherExceptionType
	{
		//You shouldn't have null or empty types
		EVENT_KEY_NULL,
		//Calling EventDispatcher.Dispatch should always pass an IEvent
		EVENT_TYPE_MISMATCH,
		//This probably means the callback handler threw a NullReferenceException
		TARGET_INVOCATION//Problem invoking a method invocation on a target in EventDispatcher
	}
}
