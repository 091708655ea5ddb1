/*
 * Tracks the newbie guide's current group and step, and opens or closes the Guide UI for them.
 * Views register GuideStep entries per group with AddGuideData. Game events call the numbered
 * triggers, which open the guide only when their group is the current one and no guide is showing.
 * This class only reads curGroupIndex and curGroupStep; it sets isGuideShowing itself. SaveGuide
 * stores the group index through TowerModel.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 新手引导：5组，1点锤子造塔 2拖动合成 3再点锤子 4商店买塔 5快速购买；进度按组存于TowerPlayerInfo
    /// </summary>
    public class GuideManager : Singleton<GuideManager>
    {
        /// <summary>当前引导组，全部完成后为6</summary>
        public int curGroupIndex = 1;
        /// <summary>
        /// Step within curGroupIndex; DoGuide looks up the GuideStep by this pair.
        /// </summary>
        public int curGroupStep = 1;
        /// <summary>
        /// True between DoGuide and CloseGuideView; TryGuide checks it so a guide already on screen
        /// is not reopened.
        /// </summary>
        public bool isGuideShowing;

        /// <summary>
        /// Maps a group number to its registered steps, holding at most one GuideStep per step
        /// number.
        /// </summary>
        private readonly Dictionary<int, List<GuideStep>> guideGroups = new Dictionary<int, List<GuideStep>>();

        /// <summary>
        /// 登记引导步骤，同组同步骤的替换旧的（界面每次打开都会重新登记）
        /// </summary>
        public void AddGuideData(int group, GuideStep guideStep)
        {
            List<GuideStep> steps;
            if (!guideGroups.TryGetValue(group, out steps))
            {
                guideGroups[group] = steps = new List<GuideStep>();
            }
            // Any step with the same number is removed first, so registering again replaces the
            // older GuideStep instead of adding a duplicate.
            steps.RemoveAll(s => s.step == guideStep.step);
            steps.Add(guideStep);
        }

        public GuideStep GetGuideStepByIndexAndStep(int group, int step)
        {
            List<GuideStep> steps;
            // Returns null when the group is not registered or has no such step, because List.Find
            // returns null when nothing matches.
            return guideGroups.TryGetValue(group, out steps) ? steps.Find(s => s.step == step) : null;
        }

        public bool IsContainsGuideGroup(int group, GuideStep guideStep)
        {
            return null != GetGuideStepByIndexAndStep(group, guideStep.step);
        }

        /// <summary>
        /// 打开（或刷新）引导界面显示当前步骤
        /// </summary>
        public void DoGuide()
        {
            // With no registered step for the current pair, nothing opens and isGuideShowing stays
            // unchanged.
            if (null == GetGuideStepByIndexAndStep(curGroupIndex, curGroupStep))
            {
                return;
            }
            isGuideShowing = true;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.Guide });
        }

        public void CloseGuideView()
        {
            isGuideShowing = false;
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.Guide);
        }

        /// <summary>
        /// 保存已完成的引导组（中断的组下次从第一步开始）
        /// </summary>
        public void SaveGuide()
        {
            TowerModel model = Singleton<TowerModel>.Instance;
            // curGroupStep is not saved, so a group that was interrupted restarts at step 1.
            model.playerInfo.guideGroupIndex = curGroupIndex;
            model.SaveData();
        }

        private void TryGuide(int group)
        {
            if (curGroupIndex == group && !isGuideShowing)
            {
                DoGuide();
            }
        }

        /// <summary>开局：点锤子造塔</summary>
        public void FirstGuideTrigger()
        {
            TryGuide(1);
        }

        /// <summary>怪物出完：拖动合成</summary>
        public void SecondGuideTrigger()
        {
            TryGuide(2);
        }

        /// <summary>怪物出完1.5秒后：再点锤子</summary>
        public void ThirdGuideTrigger()
        {
            TryGuide(3);
        }

        /// <summary>
        /// 怪物出完：点商店；商店打开后购买按钮替换第2步，需刷新正在显示的引导
        /// </summary>
        public void ForthGuideTrigger()
        {
            // Unlike TryGuide, this also runs while a guide is showing if the current step is 2,
            // so the open guide is refreshed once the shop's buy button has replaced that step.
            if (curGroupIndex == 4 && (!isGuideShowing || curGroupStep == 2))
            {
                DoGuide();
            }
        }

        /// <summary>等待塔用完且有空位：快速购买</summary>
        public void FivthGuideTrigger()
        {
            TryGuide(5);
        }
    }
}
