/*
 * Shows the newcomer prize list for the current round and counts down to today's and tomorrow's
 * draw hour. InitAfterShow caches the server's newer-award state and calls RefreshAwardView. That
 * method works out the draw times, pairs each table row of the current round group with its draw
 * count, rebuilds the element views once the element prefab loads, and checks the countdown. A
 * coroutine then rewrites both countdown strings and invokes RefreshCountDownTime each second.
 * When the relevant draw time passes, it dispatches NewerAwardSignal and stops.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 新人转盘UI界面
    /// </summary>
    public class NewerAwardUIView : ActivityBaseUIView
    {
        // 关闭
        [AutoUIInject("Close")]
        public EventTriggerListener Quit;

        // 收货地址按钮
        [AutoUIInject("ShouHuoDiZhi")]
        public EventTriggerListener AddressBtn;

        // 中奖记录按钮
        [AutoUIInject("ChouJiangJiLu")]
        public EventTriggerListener RecordBtn;

        // 奖励生成滑动框
        [AutoUIInject("ScrollView")]
        public ScrollRect AwardScrollRect;

        // 奖励滑动框元素内容生成
        [AutoUIInject("ScrollView/Viewport/Content")]
        public Transform AwardContent;

        /// <summary>
        /// Invoked by CountDownTimer once per second, after both countdown strings have been
        /// updated.
        /// </summary>
        public Action RefreshCountDownTime;

        /// <summary>
        /// 此时是当日开奖时间前，抽奖
        /// </summary>
        public bool isTodayTurn;
        /// <summary>
        /// 奖励结束时间_格式化形式
        /// </summary>
        public DateTime endTimeFormat;

        /// <summary>
        /// 该局剩余时间
        /// </summary>
        public string thisRoundCountDownString;

        /// <summary>
        /// 下局剩余时间
        /// </summary>
        public string nextRoundCountDownString;

        /// <summary>
        /// 此轮抽奖配置组标识符
        /// </summary>
        public int thisRound;
        /// <summary>
        /// 下轮抽奖配置组标识符
        /// </summary>
        public int nextRound;

        /// <summary>
        /// 倒计时协程
        /// </summary>
        Coroutine countDownCoroutine;

        /// <summary>
        /// Cached on every show; it supplies the round ids and the per-template draw counts.
        /// </summary>
        GCNewerAward newerAwardState;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            newerAwardState = Singleton<ActivityModel>.Instance.serverActivityData.gcNewerAward;
            RefreshAwardView();
        }

        /// <summary>
        /// 刷新奖品列表
        /// </summary>
        public void RefreshAwardView()
        {
            LoadAwardsList();
            GenerateAwardView();
            CheckCountDownState();
        }

        /// <summary>
        /// Rebuilt by InitNewerAwardWraps, then turned into one element view per entry.
        /// </summary>
        List<NewerAwardWrap> awards = new List<NewerAwardWrap>();
        SystemTimeManager timeManager = ManagerMediator.SystemTimeManager;

        /// <summary>
        /// Both draw times stay -1 until LoadAwardsList runs, so CheckCountDownState is only
        /// meaningful after it.
        /// </summary>
        long openAwardTime = -1;
        long openNextAwardTime = -1;

        void LoadAwardsList()
        {
            // 获取当日开奖时间
            int dayHour = ActivityModel.NEWER_AWARD_KAI_JIANG_TIME;
            // If the hour constant were 20, this is midnight of the server day plus 20 hours; at
            // 15:00 that is 5 hours away.
            long todayTime = timeManager.GetStartTimeOfThisDay(timeManager.ServerTime) + dayHour * SystemTimeManager.MilliSecondsPerHour;
            endTimeFormat = SystemTimeManager.ConvertUTCDateTime(todayTime);

            // Computed only here, so the flag keeps its value for the running countdown until the
            // view is refreshed again.
            isTodayTurn = timeManager.ServerTime < (todayTime); // 判断当前时间是否超过了今天的开奖时间

            // 获取奖励开奖时间
            openAwardTime = timeManager.GetStartTimeOfThisDay(timeManager.ServerTime) + dayHour * SystemTimeManager.MilliSecondsPerHour;
            // The next draw is the same hour one day later, so the next-round countdown runs up to
            // 24 hours past today's draw.
            openNextAwardTime = timeManager.GetStartTimeOfThisDay(timeManager.ServerTime) + SystemTimeManager.MilliSecondsPerDay + dayHour * SystemTimeManager.MilliSecondsPerHour;

            // 编配奖励信息
            InitNewerAwardWraps();
        }

        private void InitNewerAwardWraps()
        {
            thisRound = newerAwardState.round;
            nextRound = newerAwardState.nextRound;

            // The table is copied into a new dictionary before it is enumerated, and only rows
            // whose Group equals the current round are kept.
            var rouletteWraps = new Dictionary<int, IData>(ManagerMediator.DataManager.GetTable<TableTemplateNewerAward>());
            awards.Clear();

            foreach (var item in rouletteWraps)
            {
                if (((TableTemplateNewerAward)item.Value).Group == thisRound)
                {
                    int progress = 0;
                    // If drawData holds several entries with this template id, the last one wins;
                    // with no match the progress stays 0.
                    foreach (var progressItem in newerAwardState.drawData)
                    {
                        if (progressItem.id == ((TableTemplateNewerAward)item.Value).TemplateId)
                        {
                            progress = progressItem.count;
                        }
                    }

                    awards.Add(new NewerAwardWrap(((TableTemplateNewerAward)item.Value), progress));
                }
            }

        }

        /// <summary>
        /// 生成奖品元素
        /// </summary>
        void GenerateAwardView()
        {
            // 先清除
            if (AwardContent.childCount != 0)
            {
                // Unity's Destroy is deferred to the end of the frame, so childCount does not
                // shrink while this loop runs.
                for (int i = 0; i < AwardContent.childCount; i++)
                {
                    GameObject.Destroy(AwardContent.GetChild(i).gameObject);
                }
            }

            GameObject targetAsset = null;
            // The load is asynchronous: the elements and the countdown coroutine appear only in
            // the callback, and nothing is built if isOK is false.
            RInstancePrefabLoader.Load(ActivityModel.NewComerAwardElementViewResourcesPath, true, null, (isOK, resultObject) =>
            {
                if (isOK)
                {
                    targetAsset = resultObject as GameObject;

                    foreach (NewerAwardWrap item in awards)
                    {
                        AwardElementView awardElement = GameObjectHelper.Instantiate(targetAsset, AwardContent).TouchAutoInjectUI<AwardElementView>();

                        awardElement.Initialize(this, item);
                    }

                    // Stopping the old coroutine first keeps repeated refreshes from running
                    // several timers at once.
                    if (countDownCoroutine != null)
                    {
                        StopCoroutine(countDownCoroutine);
                    }
                    countDownCoroutine = StartCoroutine(CountDownTimer());
                }
            });
        }

        IEnumerator CountDownTimer()
        {
            while (true)
            {
                // The check runs before the wait, so the first tick is immediate and the loop ends
                // on the first failing check.
                if (!CheckCountDownState()) break; // 条件不满足则结束

                RefreshCountDownTime?.Invoke();
                yield return new WaitForSeconds(1f);
            }

            yield break;
        }

        bool CheckCountDownState()
        {

            long time = openAwardTime - timeManager.ServerTime;
            // Before today's draw, reaching zero ends the countdown and signals the view to
            // refresh.
            if (time <= 0
                && isTodayTurn)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.NewerAwardSignal.Dispatch();
                return false;
            }
            // Milliseconds are divided by 1000 to give seconds, so 18,000,000 ms gives 18000
            // seconds, which is 5 hours.
            thisRoundCountDownString = SystemTimeManager.GetTimeHourMinuteSecondFormat(time / 1000);

            long nextTime = openNextAwardTime - timeManager.ServerTime;
            // After today's draw has passed, only tomorrow's draw time can end the countdown.
            if (nextTime <= 0 && !isTodayTurn)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.NewerAwardSignal.Dispatch();
                return false;
            }
            nextRoundCountDownString = SystemTimeManager.GetTimeHourMinuteSecondFormat(nextTime / 1000);

            return true;
        }
    }
}
