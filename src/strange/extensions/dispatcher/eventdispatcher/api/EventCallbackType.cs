namespace strange.extensions.dispatcher.eventdispatcher.api
{
	/// <summary>
	/// Simple enum to indicate the callback signature.
	/// </summary>
	public enum EventCallbackType
	{
		NO_ARGUMENTS,
		ONE_ARGUMENT,
		/// <summary>
		/// NOT_FOUND is 2, kept apart from the two real signatures at 0 and 1.
		/// </summary>
		NOT_FOUND
	}
}
