namespace strange.extensions.context.api
{
	public enum ContextExceptionType
	{
		NO_CONTEXT_VIEW,//No context view
		/// <summary>
		/// NO_MEDIATION_BINDER is 1, following NO_CONTEXT_VIEW at 0.
		/// </summary>
		NO_MEDIATION_BINDER
	}
}
