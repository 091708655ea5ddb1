/*
 * Three states, Stand, Guanbi and Dakai; Stand is 0 and so the default.
 */
namespace com.bribevex.Context.Game.Tower
{
    public enum ChushengdianState
    {
        Stand,
        Guanbi,
        Dakai
    }
}
