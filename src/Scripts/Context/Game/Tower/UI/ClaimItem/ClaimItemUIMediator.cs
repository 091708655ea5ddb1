/*
 * Mediator for the item claim popup. It plays the close or button sound for each button and
 * forwards presses to the matching ClaimItemUIView method, which handles the claim.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class ClaimItemUIMediator : TowerBaseUIMediator
    {
        [Inject] public ClaimItemUIView View { get; set; }

        public override void OnRegister()
        {
            // Subscribes the inherited OnClick to the view's click signal. OnRemove unsubscribes
            // it so a removed mediator no longer reacts.
            View.OnClickSignal.AddListener(OnClick);
            // The button-to-action map is filled before base.OnRegister is called, so the base
            // registration runs with the map already set.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>
            {
                {View.CloseBtn, () =>
                {
                    // The close button only closes the popup by its UIName, without claiming or
                    // running the claim callback.
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                }},
                {View.DoubleClaimBtn, () =>
                {
                    View.DoubleClaimClick();
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                }},
                {View.SingleClaimBtn, () =>
                {
                    View.SingleClaimClick();
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                }},
                {View.FiveClaimBtn, () =>
                {
                    View.FiveClaimClick();
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                }},
                {View.TenClaimBtn, () =>
                {
                    View.TenClaimClick();
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                }},
                {View.HasClaimedBtn, () =>
                {
                    View.HasClaimedClick();
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                }},
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // The base removal runs first, while the map is still set; the map is cleared
            // afterwards.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
