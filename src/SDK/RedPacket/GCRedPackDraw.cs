/*
 * Server reply to a red-pack draw: a success flag, the order id and the pack total.
 */
namespace com.bribevex.SDK.RedPacket
{
    public class GCRedPackDraw : GCBase
    {
        public bool success;
        public string orderId;
        public int redPackTotal;
    }
}
