/*
 * Bit-flag UI data kinds, Invalid 0 and BattleTankView 2 (1 << 1).
 */
namespace com.bribevex.Common
{
    public enum UIDataType
    {
        Invalid = 0,
        BattleTankView = 1 << 1,
    }
}
