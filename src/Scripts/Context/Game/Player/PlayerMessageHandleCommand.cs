/*
 * Abstract bases for player commands. The first gets the player model, signal manager and service
 * by injection. The second adds an injected message payload for commands that handle messages.
 */
using UnityEngine;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    public abstract class PlayerBaseCommand : CommandBase
    {
        [Inject]
        public PlayerModel Model { get; set; }

        [Inject]
        public PlayerSignalManager SignalManager { get; set; }

        [Inject]
        public IGSService Service { get; set; }
    }

    public abstract class PlayerBaseMessageHandleCommand : PlayerBaseCommand, IMessageHandleCommand
    {
        [Inject]
        public object MessageContent { get; set; }
    }
}
