/*
 * A single event, START, which takes the implicit value 0.
 */
namespace strange.extensions.context.api
{
	public enum ContextEvent
	{
		START
	}
}
