/*
 * Server reply for a red-pack gain: whether one exists, its amount and the new total.
 */
namespace com.bribevex.SDK.RedPacket
{
    public class GCRedPackGain : GCBase
    {
        public bool redPackExist;
        public int amount;    //本次红包(分)
        public int redPackTotal;
    }
}
