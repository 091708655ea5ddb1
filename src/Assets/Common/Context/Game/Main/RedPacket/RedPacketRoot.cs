/*
 * Builds the red packet context: the root component creates it in Awake, and MapBindings wires the
 * shared RedPacketSignalManager and RedPacketModel singleton instances with RedPacketStartCommand,
 * then pairs the main UI view with its mediator. RedPacketStartSignal is the context's start
 * signal.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.RedPacket
{
    public class RedPacketContext : SignalMVCSContext<RedPacketStartSignal>
    {
        public RedPacketContext(MonoBehaviour view) : base(view)
        {

        }

        protected override void MapBindings()
        {
            MapBindings<RedPacketSignalManager, RedPacketModel, RedPacketStartCommand>(Singleton<RedPacketSignalManager>.Instance, Singleton<RedPacketModel>.Instance);
            BindUIView<RedPacketMainUIView, RedPacketMainUIMediator>();
        }
    }
    public class RedPacketRoot : ContextRoot<RedPacketRoot, RedPacketContext>
    {
        void Awake()
        {
            Context = new RedPacketContext(this);
        }
    }
    public class RedPacketStartSignal : Signal
    {
    }
}
