/*
 * A single key, COMMAND_POOL, which takes the implicit value 0.
 */
namespace strange.extensions.command.api
{
	public enum CommandKeys
	{
		COMMAND_POOL
	}
}
