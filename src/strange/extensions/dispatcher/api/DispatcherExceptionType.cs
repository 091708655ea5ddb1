namespace strange.extensions.dispatcher.api
{
	public enum DispatcherExceptionType
	{
		//null factory (internal exception)
		NULL_FACTORY,
		/// <summary>
		/// ILLEGAL_CALLBACK_HANDLER is 1; NULL_FACTORY, at 0, is the default.
		/// </summary>
		ILLEGAL_CALLBACK_HANDLER
	}
}
