/*
 * Runs registered callbacks once per passing of a configured time of day on
 * ManagerMediator.SystemTimeManager's clock, keeping a last-run stamp for each callback.
 * AddObserver builds a one-time schedule from a time string and returns a generated key. Tick
 * compares each callback's stamp against that schedule, runs the callbacks that are due and
 * restamps them. GetNextRefreshIntervalTime reads the same stamps, and OnHumanLogout empties every
 * group's callbacks. Registering before the server time is known returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace com.bribevex.Common
{
    public class DailyRefreshTimeManager
    {
        /// <summary>
        /// A schedule together with the callbacks it drives; each RefreshAction records when it
        /// last ran.
        /// </summary>
        public class RefreshData
        {
            public class RefreshAction
            {
                public long LastRefreshTime;
                public Action Action;
            }

            public List<RefreshAction> ActionPairs;

            public bool IsDaily;

            public WeekTimeSpanOfDayArray TimeSpans;

            /// <summary>
            /// The check is true only when both the schedule and the list exist. An empty list
            /// still passes.
            /// </summary>
            public bool Valid
            {
                get { return (TimeSpans != null && ActionPairs != null); }
            }

            /// <summary>
            /// The group stays in _observers and stays Valid, so it is kept but fires nothing.
            /// </summary>
            public void OnHumanLogout()
            {
                ActionPairs.Clear();
            }
        }

        public void OnLoadTable()
        {
        }

        public void OnHumanLogout()
        {
            foreach (var pair in _observers)
            {
                pair.Value.OnHumanLogout();
            }
        }

        /// <returns>观察组的名字，用来查询下一个重置时间</returns>
        public string AddObserver(string timeString, Action refreshAction, long initialLastRefreshTime = int.MaxValue)
        {
            var nodeGUID = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.Observer).ToString();
            // ServerTime still at int.MaxValue is read as uninitialised; the call logs and returns
            // null instead of a key.
            if (int.MaxValue == ManagerMediator.SystemTimeManager.ServerTime)
            {
                LogManager.LogError("服务器时间未初始化，说明还未登陆，那你不能在这个时刻注册，改到OnHumanLogin去注册");
                return null;
            }
            
            // The default int.MaxValue selects the current server time as the starting stamp,
            // while an explicit value such as 0 is kept as is.
            long lastRefreshTime = int.MaxValue != initialLastRefreshTime
                ? initialLastRefreshTime
                : ManagerMediator.SystemTimeManager.ServerTime;
            // A string that TimeSpan.Parse cannot read throws FormatException before anything is
            // stored.
            var timeSpan = TimeSpan.Parse(timeString);
            List<TimeSpanOfDayArrayElement> spanOfDayArrayElements = new List<TimeSpanOfDayArrayElement>();
            spanOfDayArrayElements.Add(new TimeSpanOfDayArrayElement()
            {
                TimeSpan = timeSpan,
                Valid = true
            });
            var timeSpanOfDayArray = new TimeSpanOfDayArray(spanOfDayArrayElements);
            var action = new RefreshData.RefreshAction
            {
                LastRefreshTime = lastRefreshTime,
                Action = refreshAction
            };
            if (!_observers.ContainsKey(nodeGUID))
            {
                _observers.Add(nodeGUID,
                    new RefreshData()
                    {
                        TimeSpans = new WeekTimeSpanOfDayArray(timeSpanOfDayArray),
                        ActionPairs = new List<RefreshData.RefreshAction>()
                        {
                            action
                        }
                    });
            }
            else
            {
                // For a key that already exists, the old schedule is overwritten and the new
                // callback joins the list.
                _observers[nodeGUID].TimeSpans = new WeekTimeSpanOfDayArray(timeSpanOfDayArray);
                    

                _observers[nodeGUID].ActionPairs.Add(action);
            }
            return nodeGUID;
        }

        public string AddZeroObserver(Action refreshAction, long initialLastRefreshTime = int.MaxValue)
        {
            // Registers at the time string SystemTimeManager.ZeroTime.
            return AddObserver(SystemTimeManager.ZeroTime, refreshAction, initialLastRefreshTime);
        }

        public void Tick()
        {
            foreach (var pair in _observers)
            {
                if (!pair.Value.Valid) continue;
                foreach (var timeSpan in pair.Value.TimeSpans.Elements)
                {
                    // Week elements need the weekday form of NeedReset to pass this filter; other
                    // elements pass unchecked and are tested by the time-only form below.
                    foreach (var refreshAction in pair.Value.ActionPairs.Where(refreshAction =>
                        !timeSpan.IsWeek || ManagerMediator.SystemTimeManager.NeedReset(timeSpan.WeekDay, 
                            timeSpan.TimeSpan, refreshAction.LastRefreshTime)))
                    {
                        if (!timeSpan.IsWeek && !ManagerMediator.SystemTimeManager.NeedReset(timeSpan.TimeSpan, refreshAction.LastRefreshTime)) continue;
                        refreshAction.Action();
                        // The stamp is written only after the action returns, so a throwing action
                        // keeps its old stamp. Actions must not add observers, because the
                        // collections are still being enumerated.
                        refreshAction.LastRefreshTime = ManagerMediator.SystemTimeManager.ServerTime;
                    }
                }
            }
        }

        public long GetNextRefreshIntervalTime(string observerName)
        {
            RefreshData refreshData;
            // Unknown or invalid groups return int.MaxValue.
            if (!_observers.TryGetValue(observerName, out refreshData) || !refreshData.Valid)
                return int.MaxValue;

            foreach (var timeSpan in refreshData.TimeSpans.Elements)
            {
                long lastResetTime;
                if (ManagerMediator.SystemTimeManager.TryGetTodayResetTime(timeSpan.TimeSpan, out lastResetTime))
                {
                    foreach (var refreshAction in refreshData.ActionPairs)
                    {
                        // A reset from today that a callback has not reached yet and that lies
                        // before the current server time is returned divided by
                        // MilliSecondsPerSecond.
                        if (lastResetTime > refreshAction.LastRefreshTime && lastResetTime < ManagerMediator.SystemTimeManager.ServerTime)
                            return lastResetTime / SystemTimeManager.MilliSecondsPerSecond;
                    }   
                }
            }

            // Otherwise this returns the time until the first schedule element's time of day,
            // which is also the only result for a group emptied at logout.
            return ManagerMediator.SystemTimeManager.GetCurrentTimeToTargerTime(ContainerUtils.First<WeekTimeSpanOfDayArrayElement>(refreshData.TimeSpans.Elements).TimeSpan);
        }

        readonly Dictionary<string, RefreshData> _observers = new Dictionary<string, RefreshData>();
    }
}
