/*
 * Backs the GM panel with three text inputs and one button. Pressing the button parses each input
 * on its own, applies every value that parses and passes its range check, then always closes the
 * panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class GMUIView : TowerBaseUIView
    {

        [AutoUIInject("Panel/ipAddTower")]
        public InputField ipAddTower;
        [AutoUIInject("Panel/ipAddCoin")]
        public InputField ipAddCoin;
        [AutoUIInject("Panel/ipJumpLevel")]
        public InputField ipJumpLevel;
        [AutoUIInject("Panel/btnAdd")]
        public EventTriggerListener btnAdd;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }

        public void AddEvent()
        {
            int tower;
            // The tower level must parse and lie in 1..TowerMaxLevel; an empty or non-numeric
            // field is skipped and the other inputs still apply.
            if (int.TryParse(ipAddTower.text, out tower)&&tower<=Model.TowerMaxLevel&&tower>0)
            {
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.BuyTankSignal.Dispatch(tower, CreatTowerType.Wait);
            }
            double coin;
            if (double.TryParse(ipAddCoin.text, out coin))
            {
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.ChangeCoinSignal.Dispatch(coin);
            }
            int level;
            if (int.TryParse(ipJumpLevel.text, out level)&&level>0)
            {
                // Entering 5 stores passId 4, one below the typed value, before the next-level
                // signal is sent.
                Model.playerInfo.passId = level-1;
                SignalManager.ViewSignalManager.NextLevelSignal.Dispatch(true,true);
            }
            Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.GM);
        }
    }
}
