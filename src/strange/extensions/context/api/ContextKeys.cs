/*
 * Four keys with fixed integer values from 0 to 3.
 */
namespace strange.extensions.context.api
{
	public enum ContextKeys
	{
		CONTEXT = 0,
		CONTEXT_VIEW = 1,
		CONTEXT_DISPATCHER = 2,
		CROSS_CONTEXT_DISPATCHER = 3
	}
}
