/*
 * Sets up the activity context, which ActivityStartSignal starts. MapBindings registers the
 * singleton ActivitySignalManager and ActivityModel together with ActivityStartCommand, then pairs
 * each of the five activity UI views with its mediator.
 */
using UnityEngine;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
namespace com.bribevex.Context.Game.Activity
{
    public class ActivityContext : SignalMVCSContext<ActivityStartSignal>
    {
        public ActivityContext(MonoBehaviour view) : base(view)
        {
        }
        
        protected override void MapBindings()
        {
            MapBindings<ActivitySignalManager, ActivityModel, ActivityStartCommand>(
                Singleton<ActivitySignalManager>.Instance,
                Singleton<ActivityModel>.Instance);

            BindUIView<ChipMainUIView, ChipMainUIMediator>();
            BindUIView<NewerAwardRecordUIView, NewerAwardRecordUIMediator>();
            BindUIView<NewerAwardUIView, NewerAwardUIMediator>();
            BindUIView<ServerGiftUIView, ServerGiftUIMediator>();
            BindUIView<MoneyMainUIView, MoneyMainUIMediator>();
        }
    }
}
