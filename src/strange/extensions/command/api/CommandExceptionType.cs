namespace strange.extensions.command.api
{
	/// Collection of statically stored Command error messages
	public enum CommandExceptionType
	{
		/// <summary>
		/// Values are implicit and start at 0, so EXECUTE_OVERRIDE is the default.
		/// </summary>
		EXECUTE_OVERRIDE,
		NULL_BINDING,
		BAD_CONSTRUCTOR
	}
}
