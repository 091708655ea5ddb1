/*
 * Base for red packet mediators, giving subclasses the model and signal manager through property
 * injection.
 */
using strange.extensions.mediation.impl;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.RedPacket
{
    public abstract class RedPacketBaseUIMediator : UIMediator
    {
        [Inject]
        public RedPacketModel Model { get; set; }

        [Inject]
        public RedPacketSignalManager SignalManager { get; set; }
    }
}
