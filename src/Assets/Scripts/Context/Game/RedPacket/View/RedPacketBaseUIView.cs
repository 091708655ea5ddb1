/*
 * Base for red packet views, giving subclasses the injected model and signal manager.
 */
using UnityEngine;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.RedPacket
{
    public abstract class RedPacketBaseUIView : UIView
    {
        [Inject]
        public RedPacketModel Model { get; set; }

        [Inject]
        public RedPacketSignalManager SignalManager { get; set; }
    }
}
