/*
 * Drives the server gift activity screen: a scrollable row of day buttons, the task list for the
 * selected day, a countdown label and a progress bar. InitAfterShow hands this view to
 * DayButtonScrollView, whose created elements fill dayButtons. After a half-second delay the
 * entered day is selected, and every selection goes through SelectedDayButton, which reloads
 * DailyTaskScrollView and the progress bar via RefreshTasksView. Red dots come from
 * AttainableTaskCounter, which checks task rows against the shared ActivityModel stats and
 * received task IDs. TaskElementView rows call back into RefreshTasksView after a claim.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    public class ServerGiftUIView : ActivityBaseUIView
    {
        [AutoUIInject("ContentPanel/TopPanel/BackButton")]
        public EventTriggerListener BackBtn;

        [AutoUIInject("ContentPanel/TixianPanel/TitleImage/Text/TimeText")]
        public LinkImageText CountDownText;

        [AutoUIInject("ContentPanel/TixianPanel/TixianButton")]
        public EventTriggerListener WithdrawBtn;

        [AutoUIInject("ContentPanel/TixianPanel/ProgressBar/MaskPanel")]
        public RectTransform progressBarMask;

        [AutoUIInject("ContentPanel/TixianPanel/ProgressBar/ProgressText")]
        public LinkImageText WithdrawProgressText;

        [AutoUIInject("ContentPanel/DayListPanel/DayButtonScrollView")]
        public DayButtonScrollView DayButtonView;

        [AutoUIInject("ContentPanel/DayListPanel/DailyTargetScrollView")]
        public DailyTaskScrollView DailyTaskView;

        [AutoUIInject("ContentPanel")]
        public com.bribevex.SDK.Tween panelScaleTween;

        private List<DayButtonElementView> dayButtons;
        private float currentProgress;
        /// <summary>
        /// Setting does not assign directly: it tweens the backing field to the new value over 0.5
        /// seconds, and each step resizes the bar mask and rewrites the label. The value is read as
        /// a percentage, so 50 gives a mask width of 163.31 and a label formatted with 50 and 100.
        /// </summary>
        public float CurrentProgress
        {
            get => currentProgress;
            set
            {
                DOTween.To(() => currentProgress, (x) =>
                {
                    currentProgress = x;
                    var percent = currentProgress / 100;
                    progressBarMask.sizeDelta = new Vector2(percent * 326.62f, progressBarMask.sizeDelta.y);
                    WithdrawProgressText.text = string.Format(ManagerMediator.TextDict.GetString(TextDictType.WithdrawalSchedule), currentProgress.ToString("f0"), 100);
                }, value, 0.5f);
            }
        }

        private DayButtonElementView selectedDayButton;
        /// <summary>
        /// The old button is unhighlighted only when a different one is chosen. The new value must
        /// be non-null because Refresh is called on it unconditionally. Setting the same button
        /// again still reloads the task list.
        /// </summary>
        public DayButtonElementView SelectedDayButton
        {
            get => selectedDayButton;
            set
            {
                if ((selectedDayButton != value) && (selectedDayButton != null))
                {
                    selectedDayButton.Refresh(false);
                }
                selectedDayButton = value;
                selectedDayButton.Refresh(true);
                RefreshTasksView();
            }
        }

        /// <summary>
        /// dayButtons must exist before DayButtonView.Initialize, because element creation inside
        /// that call appends to it.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            CountDownText.gameObject.SetActiveSilent(false);
            dayButtons = new List<DayButtonElementView>();

            DayButtonView.Initialize(this);

            panelScaleTween.PerformActing();
        }

        string CalculateRemianTime()
        {
            return ActivityModel.GetTimeDayHourFormat(GetServerGiftRemainTime() / 1000);
        }

        /// <summary>
        /// Returns milliseconds left until the end of the activity's last day: move forward from
        /// the creation time by SERVER_GIFT_ACTIVITY_TIME minus one days, snap to that day's start,
        /// then add one day. With a three-day length and creation at 15:00 on day one, the end is
        /// midnight starting day four whatever the creation hour; the result goes negative once
        /// server time passes it.
        /// </summary>
        public static long GetServerGiftRemainTime()
        {

            var remainDay = ActivityModel.SERVER_GIFT_ACTIVITY_TIME - 1;
            var endTime = Singleton<ActivityModel>.Instance.gameDetailData.CreateTime + SystemTimeManager.MilliSecondsPerDay * remainDay;
            endTime = ManagerMediator.SystemTimeManager.GetStartTimeOfThisDay(endTime) + SystemTimeManager.MilliSecondsPerDay;
            return endTime - ManagerMediator.SystemTimeManager.ServerTime;
        }

        /// <summary>
        /// Scans a copy of the whole daily task table and keeps rows whose ItemDayIndex equals
        /// dayIndex, in the table's enumeration order; a day with no rows yields an empty list.
        /// </summary>
        public List<TableTemplateDailyTask> GetTasksByDay(int dayIndex)
        {
            var tasks = new List<TableTemplateDailyTask>();

            foreach (var item in new Dictionary<int, IData>(ManagerMediator.DataManager.GetTable<TableTemplateDailyTask>()))
            {
                var data = (TableTemplateDailyTask)item.Value;
                if (data.ItemDayIndex == dayIndex)
                {
                    tasks.Add(data);
                }
            }

            return tasks;
        }

        /// <summary>
        /// Counts tasks that are reached but not yet claimed. A row whose TemplateId is in
        /// receivedTaskIDs is skipped; otherwise its ItemValue is compared with the matching stat.
        /// A VIDEO_VIEW row with ItemValue 5 counts once TotalAdsWatched is 5 or more; types
        /// outside the four listed cases, such as INVITE_FRIEND, are never counted.
        /// </summary>
        public static int AttainableTaskCounter(List<TableTemplateDailyTask> tableTemplateDailyTasks)
        {
            var counter = 0;
            var claimed = false;
            foreach (var item in tableTemplateDailyTasks)
            {
                foreach (var id in Singleton<ActivityModel>.Instance.localActivityData.serverGiftState.receivedTaskIDs)
                {
                    if (item.TemplateId == id)
                    {
                        claimed = true;
                        break;
                    }
                }
                if(claimed)
                {
                    claimed = false;
                    continue;
                }

                switch (item.ItemType)
                {

                    case DailyTaskType.MAP_LEVEL:
                        // This continue moves to the next task in the foreach rather than leaving
                        // the switch, so an unmet target skips the increment.
                        if (item.ItemValue > Singleton<ActivityModel>.Instance.gameDetailData.GameLevel) continue;
                        counter++;
                        break;
                    case DailyTaskType.TANK_LEVEL:
                        if (item.ItemValue > Singleton<ActivityModel>.Instance.gameDetailData.TankLevel) continue;
                        counter++;
                        break;
                    case DailyTaskType.VIDEO_VIEW:
                        if (item.ItemValue > Singleton<ActivityModel>.Instance.gameDetailData.TotalAdsWatched) continue;
                        counter++;
                        break;
                    case DailyTaskType.COIN_TIME:
                        if (item.ItemValue > Singleton<ActivityModel>.Instance.gameDetailData.CoinTime) continue;
                        counter++;
                        break;
                    default:
                        break;

                }
            }

            return counter;
        }

        /// <summary>
        /// Needs a selected day button. Rebuilds that day's task list, starts the progress tween
        /// toward the saved completedProgress, and sets only the selected button's red dot.
        /// </summary>
        public void RefreshTasksView()
        {
            var tasks = GetTasksByDay(selectedDayButton.index);

            DailyTaskView.Refresh(this, tasks);

            CurrentProgress = Singleton<ActivityModel>.Instance.localActivityData.serverGiftState.completedProgress;

            var attainableTask = AttainableTaskCounter(tasks);
            var flag = attainableTask > 0;
            SelectedDayButton.SetRedDot(flag);
        }

        /// <summary>
        /// Read from the ActivityModel singleton when this view object is constructed; the day
        /// scroll view and UpdateRedDots take playerEnteredDay from it.
        /// </summary>
        public ServerGiftState serverGiftState = Singleton<ActivityModel>.Instance.localActivityData.serverGiftState;


        /// <summary>
        /// Only buttons at or before playerEnteredDay are updated; later days keep whatever dot
        /// state they had.
        /// </summary>
        public void UpdateRedDots()
        {
            foreach (var item in dayButtons)
            {
                if (item.index <= serverGiftState.playerEnteredDay)
                {
                    var tasks = GetTasksByDay(item.index);

                    var attainableTask = AttainableTaskCounter(tasks);
                    var flag = attainableTask > 0;
                    item.SetRedDot(flag);
                }

            }
        }

        /// <summary>
        /// Day button list whose count is the ItemDayIndex of the last daily task table row, so
        /// that row is expected to hold the highest day.
        /// </summary>
        public class DayButtonScrollView : UIScrollElementView
        {
            public DayButtonScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) :
                base(elementViewTransform, onClickDelegate)
            {

            }

            private ServerGiftUIView serverGiftUIView;
            /// <summary> 获取元素资源路径 </summary>
            public override string GetElementPrefabResourcePath()
            {
                return ActivityModel.DayButtonElementViewResourcesPath;
            }

            /// <summary>
            /// The view is stored before InitUIWrapContent because OnInitializeElement appends to
            /// its dayButtons. After 0.5 seconds the entered day is clamped to 1 through
            /// SERVER_GIFT_ACTIVITY_TIME, so day 0 selects dayButtons[0]. Entered days up to 4 set
            /// the scrollbar to 0, later ones to 1.
            /// </summary>
            public void Initialize(ServerGiftUIView serverGiftUIView)
            {
                this.serverGiftUIView = serverGiftUIView;

                InitUIWrapContent();

                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    var day = Mathf.Clamp(serverGiftUIView.serverGiftState.playerEnteredDay, 1, ActivityModel.SERVER_GIFT_ACTIVITY_TIME);  
                    serverGiftUIView.SelectedDayButton = serverGiftUIView.dayButtons[day - 1];
                    serverGiftUIView.UpdateRedDots();


                    if (serverGiftUIView.serverGiftState.playerEnteredDay <= 4)
                    {
                        UIWrapContent.SetScrollbarValue(0, 0);
                    }
                    else
                    {
                        UIWrapContent.SetScrollbarValue(1, 0);
                    }

                }, 0.5f);
            }

            /// <summary> 元素数量 </summary>
            public override int ElementCount()
            {
                return ManagerMediator.DataManager.GetTableLastData<TableTemplateDailyTask>().ItemDayIndex;
            }

            /// <summary>
            /// Buttons are appended in creation order, which is the order the delayed selection
            /// indexes into.
            /// </summary>
            public override void OnInitializeElement(GameObject go, int dataIndex)
            {
                var task = go.TouchAutoInjectUI<DayButtonElementView>();
                base.OnInitializeElement(go, dataIndex);

                serverGiftUIView.dayButtons.Add(task);

                task.Initialize(serverGiftUIView, dataIndex);
            }
        }


        /// <summary>
        /// Task list for the selected day; Refresh stores the rows before InitUIWrapContent because
        /// ElementCount and OnInitializeElement read targetTasks.
        /// </summary>
        public class DailyTaskScrollView : UIScrollElementView
        {
            private List<TableTemplateDailyTask> targetTasks;
            public DailyTaskScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) :
                base(elementViewTransform, onClickDelegate)
            {

            }

            private ServerGiftUIView serverGiftUIView;

            private int dayIndex;
            /// <summary> 获取元素资源路径 </summary>
            public override string GetElementPrefabResourcePath()
            {
                return ActivityModel.DailyTargetElementViewResourcesPath;
            }

            public void Refresh(ServerGiftUIView serverGiftUIView, List<TableTemplateDailyTask> targetTasks)
            {
                this.serverGiftUIView = serverGiftUIView;
                this.targetTasks = targetTasks;
                InitUIWrapContent();

            }

            /// <summary> 元素数量 </summary>
            public override int ElementCount()
            {
                return targetTasks.Count;
            }

            public override void OnInitializeElement(GameObject go, int dataIndex)
            {
                var task = go.TouchAutoInjectUI<TaskElementView>();
                base.OnInitializeElement(go, dataIndex);

                task.Refresh(serverGiftUIView, targetTasks[dataIndex]);
            }


        }

        public class TaskState
        {
            public bool isClaimed;
            public bool attainable;
            public TableTemplateDailyTask task;
        }
    }
}
