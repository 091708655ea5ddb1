/*
 * Distinguishes battle types, Pve as zero and Pvp as one.
 */
namespace com.bribevex.Common
{
    public enum StageBattleType
    {
        Pve,
        Pvp
    }
}
