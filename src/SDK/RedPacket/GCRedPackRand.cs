/*
 * Server reply to a red-pack rand request, holding only whether a red pack exists.
 */
namespace com.bribevex.SDK.RedPacket
{
    public class GCRedPackRand : GCBase
    {
        public bool redPackExist;
    }
}
