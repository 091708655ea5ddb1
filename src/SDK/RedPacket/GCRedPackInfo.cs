/*
 * Server reply with red-pack info: the id, whether a pack exists and the balance.
 */
namespace com.bribevex.SDK.RedPacket
{
    public class GCRedPackInfo : GCBase
    {
        public string id;
        public bool redPackExist;
        public int redPackTotal;    //余额(分)
    }
}
