/*
 * Popup for the current top tank level. After it is shown, it loads the tower table row for the
 * model's top tank level and fills the tank image, the base image and a "Lv" name label. The close
 * and receive buttons both dispatch the same wait-tower signal with 10 and close the popup; they
 * differ only in the sound played. The native display started with ShowNative on show is cleaned
 * up in OnHide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game;
using com.bribevex.Context.Game.RedPacket;
using DataPacker;
using Common = com.bribevex.Common;
using Object = System.Object;

namespace com.bribevex.Context.Game.Tower
{
    public class UnlockUIView : TowerBaseUIView
    {
        [AutoUIInject("Bg/CloseBtn")] public EventTriggerListener CloseBtn;
        [AutoUIInject("Bg/Content/RecBtn")] public EventTriggerListener RecBtn;
        [AutoUIInject("Bg/Content/Tank")] public Image Tank;
        [AutoUIInject("Bg/Content/DiZuo")] public Image DiZuo;
        [AutoUIInject("Bg/Content/Name/NameText")] public LinkImageText NameText;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Init();
        }

        private void Init()
        {
            Model.ShowNative(100);
            var tableTemplateTower = ManagerMediator.DataManager.GetTableData<TableTemplateTower>(Model.GetTopLevelTank());
            RSpriteLoader.SetSprite(Tank, tableTemplateTower.towerSprite);
            RSpriteLoader.SetSprite(DiZuo, tableTemplateTower.bgSprite);
            // TankDataList is zero-based while levels start at 1, so level 5 reads element 4.
            NameText.text = $"Lv{Model.GetTopLevelTank()} {Model.TankDataList[Model.GetTopLevelTank() -1].name}";
        }
        
        
        
        public void ReceiveEvent(){
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Same signal and argument as CloseEvent, so receiving and closing lead into the same
            // tower flow.
            Singleton<TowerSignalManager>.Instance.ViewSignalManager.GetWaitTowerShowSignal.Dispatch(10);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        public void CloseEvent(){
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            Singleton<TowerSignalManager>.Instance.ViewSignalManager.GetWaitTowerShowSignal.Dispatch(10);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.CleanNative();
        }
    }
}
