/*
 * Three states, Stand, Victory and Failure; Stand is 0 and so the default.
 */
namespace com.bribevex.Context.Game.Tower
{
    public enum JidiState
    {
        Stand,
        Victory,
        Failure
    }
}
