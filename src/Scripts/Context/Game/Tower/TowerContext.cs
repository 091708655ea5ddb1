/*
 * Strange IoC context for the tower scene. It maps the shared signal manager and model singletons
 * together with the start command, then pairs each tower UI view with its mediator.
 */
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    public class TowerContext : SignalMVCSContext<TowerStartSignal>
    {
        public TowerContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // Binds the existing singletons rather than new instances, so injected Model and
            // SignalManager properties share state with code that reads TowerModel.Instance or
            // TowerSignalManager.Instance.
            MapBindings<TowerSignalManager, TowerModel, TowerStartCommand>(TowerSignalManager.Instance, TowerModel.Instance);

            // Each view type is bound to exactly one mediator type. A new tower screen needs its
            // own line here for its mediator to be attached.
            BindUIView<TowerMainUIView, TowerMainUIMediator>();
            BindUIView<PassLevelUIView, PassLevelUIMediator>();
            BindUIView<TankShopUIView, TankShopUIMediator>();
            BindUIView<SettingUIView, SettingUIMediator>();
            BindUIView<SupplyUIView, SupplyUIMediator>();
            BindUIView<UnlockUIView, UnlockUIMediator>();
            BindUIView<GuideUIView, GuideUIMediator>();
            BindUIView<ClaimItemUIView, ClaimItemUIMediator>();
            BindUIView<TurnTableUIView, TurnTableUIMediator>();
            BindUIView<SkillUIView, SkillUIMediator>();
            BindUIView<GetRedPacketUIView, GetRedPacketUIMediator>();
            BindUIView<MoreGoldUIView,MoreGoldUIMediator>();
            BindUIView<GMUIView,GMUIMediator>();
        }
    }
}
