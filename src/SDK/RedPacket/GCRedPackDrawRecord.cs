/*
 * Server reply describing a draw record: whether it exists, its creation time, amount, order id
 * and completion.
 */
namespace com.bribevex.SDK.RedPacket
{
    public class GCRedPackDrawRecord : GCBase
    {
        public bool recordExist;
        public long createTime;
        public int amount;
        public string orderId;
        public bool completed;    //是否已审核
    }
}
