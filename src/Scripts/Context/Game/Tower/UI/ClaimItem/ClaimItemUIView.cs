/*
 * Popup that shows a claimable item and offers claim options that depend on a claim state passed
 * in when the popup opens. InitAfterShow reads the item type, amount, state and a callback from
 * ShowParams, then lays out buttons, tip labels, sprite and amount text. The multiplied options
 * show a video first and claim only in the completion callback. The plain option claims at once,
 * and the already-claimed option just runs the callback. Model.ShowNative is called on show and
 * Model.CleanNative on hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{

    public class ClaimItemUIView : TowerBaseUIView
    {
        [AutoUIInject("ContentPanel/TitlePanel/CloseBtn")]
        public EventTriggerListener CloseBtn;
        
        [AutoUIInject("ContentPanel/TitlePanel/ItemTitleTxt")]
        public LinkImageText ItemTitleTxt;
        [AutoUIInject("ContentPanel/ItemPanel/ItemImg")]
        public Image ItemImg;
        [AutoUIInject("ContentPanel/ItemPanel/ItemNumImg/ItemNumTxt")]
        public LinkImageText ItemNumTxt;
        [AutoUIInject("ContentPanel/BottomPanel/ClaimBtnContainer/DoubleClaimBtn")]
        public EventTriggerListener DoubleClaimBtn;
        [AutoUIInject("ContentPanel/BottomPanel/ClaimBtnContainer/SingleClaimBtn")]
        public EventTriggerListener SingleClaimBtn;
        [AutoUIInject("ContentPanel/BottomPanel/ClaimBtnContainer/HasClaimedBtn")]
        public EventTriggerListener HasClaimedBtn;
        [AutoUIInject("ContentPanel/BottomPanel/ClaimBtnContainer/FiveClaimBtn")]
        public EventTriggerListener FiveClaimBtn;
        [AutoUIInject("ContentPanel/BottomPanel/ClaimBtnContainer/TenClaimBtn")]
        public EventTriggerListener TenClaimBtn;
        
        [AutoUIInject("ContentPanel/ItemPanel/FiveRateTipTextContainer")]
        public GameObject FiveRateTipTextContainer;
        [AutoUIInject("ContentPanel/ItemPanel/TenRateTipTextContainer")]
        public GameObject TenRateTipTextContainer;
        [AutoUIInject("ContentPanel/ItemPanel/DoubleRateTipTextContainer")]
        public GameObject DoubleRateTipTextContainer;
        
        [AutoUIInject("ContentPanel/ItemPanel/ItemBackground")]
        public Spine.Unity.SkeletonGraphic ItemSpine;
        
        [AutoUIInject("ContentPanel/ItemPanel/ItemBackgroundImg")]
        public Image ItemBackgroundImg;

        private ItemType itemType;
        private double itemNum;


        /// <summary>
        /// Parameter order is fixed. Index 0 is the item type (default GOLD), 1 is the amount
        /// (default 1), 2 is the claim state (default HasClaimed, which shows only the
        /// already-claimed button), and 3 is the callback (default null).
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            itemType = ShowParams.GetParam(0, ItemType.GOLD);
            itemNum = ShowParams.GetParam(1, 1d);
            rewardClaimState = ShowParams.GetParam(2, ClaimState.HasClaimed);
            onClaim = ShowParams.GetParam(3, (System.Action) null);

            InitializeView();

            Model.ShowNative(200);
        }

        private ClaimState rewardClaimState;
        private System.Action onClaim;

        /// <summary>
        /// In the HasClaimed state only HasClaimedBtn shows. Any other state shows SingleClaimBtn
        /// plus at most one multiplied button. For example, FiveRate shows the single and five
        /// buttons and the five-rate tip. The double tip appears only for AirDropDouble, not
        /// DoubleRate.
        /// </summary>
        private void InitializeView()
        {
            LanguageManager.SetText(ItemTitleTxt, itemType.ToString());
            HasClaimedBtn.gameObject.SetActiveSilent(rewardClaimState == ClaimState.HasClaimed);
            SingleClaimBtn.gameObject.SetActiveSilent(rewardClaimState != ClaimState.HasClaimed);
            DoubleClaimBtn.gameObject.SetActiveSilent(rewardClaimState == ClaimState.DoubleRate || rewardClaimState == ClaimState.AirDropDouble);
            FiveClaimBtn.gameObject.SetActiveSilent(rewardClaimState == ClaimState.FiveRate);
            TenClaimBtn.gameObject.SetActiveSilent(rewardClaimState == ClaimState.TenRate);

            FiveRateTipTextContainer.gameObject.SetActiveSilent(rewardClaimState == ClaimState.FiveRate);
            TenRateTipTextContainer.gameObject.SetActiveSilent(rewardClaimState == ClaimState.TenRate);
            DoubleRateTipTextContainer.gameObject.SetActiveSilent(rewardClaimState == ClaimState.AirDropDouble);

            ItemImg.gameObject.SetActiveSilent(true);
            
            // A new rotation coroutine starts on every show.
            StartCoroutine(RotateLight());

            // Item types without a case here, such as REDPACKET, leave the item image and amount
            // text as they were.
            switch (itemType)
            {
                case ItemType.GOLD:
                    RSpriteLoader.SetSprite(ItemImg, SpriteId.Image_ZhuanPan_JinBi);
                    LanguageManager.SetText(ItemNumTxt, string.Format(ManagerMediator.TextDict.GetString(TextDictType.ClaimGold), StringUtils.ToLargeNum(itemNum)));
                    break;

                case ItemType.FREETANK:
                    RSpriteLoader.SetSprite(ItemImg, SpriteId.Image_ZhuanPan_JianZhuChui);
                    LanguageManager.SetText(ItemNumTxt, string.Format(ManagerMediator.TextDict.GetString(TextDictType.ClaimFreeTank), StringUtils.ToLargeNum(itemNum)));
                    break;
                case ItemType.PHONE_CHIP:
                    RSpriteLoader.SetSprite(ItemImg, SpriteId.Image_Chip_Phone);
                    LanguageManager.SetText(ItemNumTxt, string.Format(ManagerMediator.TextDict.GetString(TextDictType.ClaimPhoneChip), StringUtils.ToLargeNum(itemNum)));
                    break;
                case ItemType.RED_PACK_CHIP:
                    RSpriteLoader.SetSprite(ItemImg, SpriteId.Image_Chip_Red);
                    LanguageManager.SetText(ItemNumTxt, string.Format(ManagerMediator.TextDict.GetString(TextDictType.ClaimRedpacketChip), StringUtils.ToLargeNum(itemNum)));
                    break;
                
            }
        }

        /// <summary>
        /// Turns the background 1 degree per frame with no end condition, so the speed depends on
        /// frame rate and the loop runs until Unity stops the coroutine.
        /// </summary>
        IEnumerator RotateLight()
        {
            while (true)
            {
                ItemBackgroundImg.transform.Rotate(0f,0f,1);
                yield return null;
            }
        }

        /// <summary>
        /// x2
        /// </summary>
        public void DoubleClaimClick()
        {
            // The reward and the closing happen only inside the video's completion callback. If
            // the other callback runs, nothing happens and the popup stays open.
            IdiomSDKManager.ShowVideo(() =>
                {
                    ClaimReward(2);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                }, () =>
                {/*广告没有看完*/}, "DoubleClaim",itemType.ToString());
        }
        public void FiveClaimClick()
        {
            IdiomSDKManager.ShowVideo(() =>
                {
                    var rate = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateAirDrop>(1).rate;
                    ClaimReward(rate);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                }, () =>
                {/*广告没有看完*/}, "FiveClaim",itemType.ToString());
        }
        public void TenClaimClick()
        {
            IdiomSDKManager.ShowVideo(() =>
                {
                    var rate = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateAirDrop>(2).rate;
                    ClaimReward(rate);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                }, () =>
                {/*广告没有看完*/}, "TenClaim",itemType.ToString());
        }
        /// <summary>
        /// No video is shown; it claims once at rate 1 and closes.
        /// </summary>
        public void SingleClaimClick()
        {
            ClaimReward();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        /// <summary>
        /// Grants nothing here; it only runs the caller's callback and closes.
        /// </summary>
        public void HasClaimedClick()
        {
            onClaim?.Invoke();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        /// <summary>
        /// Only GOLD has an effect here. Other types fall through to the callback, which runs for
        /// every type. For example, 500 gold at rate 2 sends 1000 with the item image's world
        /// position for the coin display, and "+" plus ToLargeNum(1000) for the text.
        /// </summary>
        private void ClaimReward(int rate = 1)
        {
            switch (itemType)
            {
                case ItemType.GOLD:
                    SignalManager.ViewSignalManager.GetCoinShowSignal.Dispatch(itemNum * rate, ItemImg.transform.position);
                    SignalManager.ViewSignalManager.ShowClaimGoldSignal.Dispatch("+" + StringUtils.ToLargeNum(itemNum * rate));
                    break;
                case ItemType.REDPACKET:
                    break;
                case ItemType.FREETANK:
                    break;
                case ItemType.RED_PACK_CHIP:
                    break;
                case ItemType.PHONE_CHIP:
                    break;
            }
            onClaim?.Invoke();
        }

        /// <summary>
        /// Scans every item table row, so the last row with a matching type wins. If no row
        /// matches, it returns Activity_Button_Close.
        /// </summary>
        private SpriteId GetSpriteId(ItemType itemType)
        {
            SpriteId spriteId = SpriteId.Activity_Button_Close ;
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateItem>(tableRow=>
            {
                if(tableRow.ItemType == itemType)
                {
                    spriteId = tableRow.BigSpriteId;
                }
            });
            return spriteId;
        }
        protected override void OnHide()
        {
            base.OnHide();
            // Pairs with the ShowNative call made in InitAfterShow.
            Model.CleanNative();
        }
    }
}
