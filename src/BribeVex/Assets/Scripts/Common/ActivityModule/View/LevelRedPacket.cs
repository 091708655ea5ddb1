/*
 * Shows the level red packet icon, which offers a red packet when the tank level reaches an entry
 * in RedPacketLevelList. Initialize loads the persisted claimed level and listens on
 * LevelRedpacketSignal. A click checks whether any listed level between the claimed level and the
 * tank level is open, then asks RedPacketModel for the ad flow. When the signal fires,
 * RedpacketClaimed moves the claimed level to the next list entry, saves it and refreshes.
 * RefreshUI hides the icon once the maximum level or the money cap is reached; otherwise it shows
 * either the level still to reach or a claimable state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.bribevex.Common;
using strange.extensions.context.impl;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.SDK;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.UI;
using TMPro;

namespace com.bribevex.Activity
{
    public class LevelRedPacket : ActivityIconBase
    {
        [SerializeField]
        private GameObject spine;
        [SerializeField]
        private TextMeshProUGUI tipWait;
        [SerializeField]
        private TextMeshProUGUI tipDone;
        [SerializeField]
        private GameObject redDot;

        private ActivityModel localModel;
        private LevelRedPacketData levelData;

        protected override void Awake()
        {
            base.Awake();
        }

        private void Start()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.LevelRedpacketSignal.RemoveListener(RedpacketClaimed);
        }


        protected override void Initialize()
        {
            // In this branch nothing is loaded, no listener is added and base.Initialize is
            // skipped.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }

            localModel = Singleton<ActivityModel>.Instance;
            levelData = localModel.localActivityData.levelRedPacketData;
            // The red dot starts hidden and is shown only when RefreshUI finds a claimable level.
            GameObjectHelper.SetActiveSilent(redDot.gameObject, false);

            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.LevelRedpacketSignal.AddListener(RedpacketClaimed);

            base.Initialize();

        }

        public override void OpenViewClick()
        {
            base.OpenViewClick();
            int claimedLevel = localModel.localActivityData.levelRedPacketData.claimedLevel;
            bool isHaveLevel = false;
            // Scans from the level after the claimed one up to and including the tank level. For
            // example, with claimedLevel 5, TankLevel 12 and list {5, 10, 20}, level 10 is found.
            for (int i = claimedLevel + 1; i <= localModel.gameDetailData.TankLevel; i++)
            {
                if (TableTemplateRedPacketLevel.RedPacketLevelList.Contains(i))
                {
                    isHaveLevel = true;
                    break;
                }
            }
            //查找是否有已经开启的等级红包
            if (isHaveLevel)
            {
                localModel.OpenRedPacketType = OpenRedPacketType.LevelRedPacket;
                // The open type is set before this check. Without red cash the player gets a wait
                // prompt and no ad is requested.
                if (!Singleton<RedPacketModel>.Instance.IsHaveRedCash)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.WaitRedPacket));
                    return;
                }
                Singleton<RedPacketModel>.Instance.GetADHandler(true);
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.RedPacketNotReceiveLevelTitle));
            }
        }

        protected override void RefreshUI()
        {
            base.RefreshUI();
            // Nothing below runs until the base class reports that initialization has finished.
            if (!isInitFinish)
            {
                return;
            }
            int redPacketAdPriceLimit = ActivityModel.ACT_RED_PACKET_CASH_MONEY_MAX;
            int maxLevel = ActivityModel.MAX_LEVEL_REDPACKET;
            // The money is scaled by 100 before the comparison. For example, RedpacketMoney 1.5
            // becomes 150, and the icon hides only when that is strictly above the cap.
            if (levelData.claimedLevel >= maxLevel ||
                localModel.gameDetailData.RedpacketMoney * 100f > redPacketAdPriceLimit)
            {
                GameObjectHelper.SetActiveSilent(this.gameObject, false);
                return;
            }
            
            // Returns the first list level above the claimed level, or -1 when none is left.
            int nextLevel = GetNextAttainableLevelRedPacket();
            // The next level is still above the tank level, so the wait tip shows that level
            // number and the animation and rotation stop.
            if(nextLevel > localModel.gameDetailData.TankLevel)
            {
                GameObjectHelper.SetActiveSilent(redDot, false);
                GameObjectHelper.SetActiveSilent(tipDone.gameObject, false);
                GameObjectHelper.SetActiveSilent(tipWait.gameObject, true);
                tipWait.text = StringUtils.TransformString(ManagerMediator.TextDict.GetString
                    (TextDictType.NumLayerCanReceiveTitle, nextLevel));
                GameObjectHelper.SetActiveSilent(spine, false);
                SetRotate(false);
                return;
            }
            else if (nextLevel == -1)
            {
                GameObjectHelper.SetActiveSilent(redDot.gameObject, false);
                GameObjectHelper.SetActiveSilent(tipWait.gameObject, false);
                GameObjectHelper.SetActiveSilent(tipDone.gameObject, false);
                GameObjectHelper.SetActiveSilent(spine, false);
                SetRotate(false);
                GameObjectHelper.SetActiveSilent(gameObject, false);
                return;
            }

            // Reaching this point means the next level is at or below the tank level, so the icon
            // shows the claimable tip, red dot, spine and rotation.
            GameObjectHelper.SetActiveSilent(tipDone.gameObject, true);
            GameObjectHelper.SetActiveSilent(tipWait.gameObject, false);
            tipDone.text = ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTitle);
            GameObjectHelper.SetActiveSilent(redDot, true);
            GameObjectHelper.SetActiveSilent(spine, true);
            SetRotate(true);

        }


        private void RedpacketClaimed()
        {
            // IndexOf returns -1 for a claimed level that is not in the list, so the first entry
            // is taken. For example, with list {5, 10, 20}, claimed 0 becomes 5 and claimed 5
            // becomes 10.
            int currentIndex = TableTemplateRedPacketLevel.RedPacketLevelList.IndexOf(levelData.claimedLevel);
            levelData.claimedLevel = TableTemplateRedPacketLevel.RedPacketLevelList[currentIndex + 1];
            localModel.SaveData();
            RefreshUI();
        }

        /// <summary>
        /// Static so other code can ask without an instance; it reads the claimed level straight
        /// from the ActivityModel singleton.
        /// </summary>
        public static int GetNextAttainableLevelRedPacket(bool skipCurrent = false)
        {
            int claimedLevel = Singleton<ActivityModel>.Instance.localActivityData.levelRedPacketData.claimedLevel;
            return GetNextLevelRedPacket(claimedLevel);
        }

        private static int GetNextLevelRedPacket(int preLevel)
        {
            List<int> levelList = TableTemplateRedPacketLevel.RedPacketLevelList;
            
            // Returns the first entry greater than preLevel in list order. For example, list {5,
            // 10, 20} with preLevel 10 gives 20, and preLevel 20 gives -1.
            for (int i = 0; i < levelList.Count; i++)
            {
                if (preLevel < levelList[i])
                {
                    return levelList[i];
                }
            }
            return -1;
        }
    }

}
