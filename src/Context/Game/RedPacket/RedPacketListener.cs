/*
 * Red-packet callbacks: onOpen and onInitSuccess, both taking no arguments and returning nothing.
 */
namespace com.bribevex.Context.Game.RedPacket
{
    public interface RedPacketListener
    {
        void onOpen();
        void onInitSuccess();
    }
}
