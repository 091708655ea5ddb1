/*
 * Player context wiring: PlayerStartSignal, the player signal manager, PlayerModel and
 * PlayerStartCommand are mapped through the shared MapBindings helper, and PlayerRoot creates the
 * context in Awake.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// Empty signal type used as the context's start signal.
    /// </summary>
    public class PlayerStartSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class PlayerContext : SignalMVCSContext<PlayerStartSignal>
    {
        public PlayerContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<PlayerSignalManager, PlayerModel, PlayerStartCommand>(Singleton<PlayerSignalManager>.Instance, Singleton<PlayerModel>.Instance);
        }
    }

    public class PlayerRoot : ContextRoot<PlayerRoot, PlayerContext>
    {
        private void Awake()
        {
            Context = new PlayerContext(this);
        }
    }
}
