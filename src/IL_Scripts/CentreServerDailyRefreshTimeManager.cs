/*
 * Runs callbacks once each time a configured time of day passes on the centre server clock, and
 * keeps for each callback the time it last ran. AddObserver parses a time string, stamps the
 * callback with a start time and stores it under a newly generated key that it returns for later
 * queries. Tick walks every group, asks ManagerMediator.CentreServerSystemTimeManager whether a
 * reset has passed since each callback's LastRefreshTime, then runs and restamps the callback. The
 * two query methods read the same stamps, and OnHumanLogout empties every callback list but keeps
 * the groups. Registration needs the server time to be set, so it must happen after login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace com.bribevex.Common
{
    public class CentreServerDailyRefreshTimeManager
    {
        /// <summary>
        /// One observer group: a reset schedule plus the callbacks that share it, each with its own
        /// last-run stamp.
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
            /// Tick and both query methods skip a group that fails this check. A group whose list
            /// was emptied still counts as valid.
            /// </summary>
            public bool Valid
            {
                get { return (TimeSpans != null && ActionPairs != null); }
            }

            /// <summary>
            /// Only the callbacks are dropped and TimeSpans stays, so the group remains Valid but
            /// Tick has nothing left to run for it.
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
            // The key is generated before the clock check, so a call that is rejected still uses
            // up one GUID.
            var nodeGUID = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.Observer).ToString();
            // ServerTime equal to int.MaxValue is treated as not yet initialised; the call then
            // logs and returns null, so callers must handle a null key.
            if (int.MaxValue == ManagerMediator.CentreServerSystemTimeManager.ServerTime)
            {
                LogManager.LogError("服务器时间未初始化，说明还未登陆，那你不能在这个时刻注册，改到OnHumanLogin去注册");
                return null;
            }
            
            // int.MaxValue means no start stamp was given, so the current server time is used
            // instead; any other value, for example 0, is stored as given.
            long lastRefreshTime = int.MaxValue != initialLastRefreshTime
                ? initialLastRefreshTime
                : ManagerMediator.CentreServerSystemTimeManager.ServerTime;
            // TimeSpan.Parse throws FormatException on a malformed string; for example, "05:00"
            // parses to five hours.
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
            // If the key already exists, the group's schedule is replaced by this single time and
            // the callback is added to the existing ones.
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
                _observers[nodeGUID].TimeSpans = new WeekTimeSpanOfDayArray(timeSpanOfDayArray);
                    

                _observers[nodeGUID].ActionPairs.Add(action);
            }
            return nodeGUID;
        }

        public string AddZeroObserver(Action refreshAction, long initialLastRefreshTime = int.MaxValue)
        {
            return AddObserver(SystemTimeManager.ZeroRefreshTime, refreshAction, initialLastRefreshTime);
        }

        public void Tick()
        {
            foreach (var pair in _observers)
            {
                if (!pair.Value.Valid) continue;
                foreach (var timeSpan in pair.Value.TimeSpans.Elements)
                {
                    // The filter applies the weekday check to week elements only; non-week
                    // elements pass here and are tested by the day-only NeedReset on the next
                    // line.
                    foreach (var refreshAction in pair.Value.ActionPairs.Where(refreshAction =>
                        !timeSpan.IsWeek || ManagerMediator.CentreServerSystemTimeManager.NeedReset(timeSpan.WeekDay, 
                            timeSpan.TimeSpan, refreshAction.LastRefreshTime)))
                    {
                        if (!timeSpan.IsWeek && !ManagerMediator.CentreServerSystemTimeManager.NeedReset(timeSpan.TimeSpan, refreshAction.LastRefreshTime)) continue;
                        // The action runs before its stamp is updated, so an exception leaves
                        // LastRefreshTime unchanged and leaves Tick. It runs while _observers and
                        // ActionPairs are being enumerated, so it must not add observers.
                        refreshAction.Action();
                        refreshAction.LastRefreshTime = ManagerMediator.CentreServerSystemTimeManager.ServerTime;
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by the string that AddObserver returns.
        /// </summary>
        readonly Dictionary<string, RefreshData> _observers = new Dictionary<string, RefreshData>();


        /// <summary>
        /// 获得某个观察组的下一个重置时间
        /// </summary>
        public long GetNextRefreshTime(string observerName)
        {
            RefreshData refreshData;
            // An unknown name and an invalid group both give int.MaxValue, the same value that
            // means nothing is pending.
            if (!_observers.TryGetValue(observerName, out refreshData) || !refreshData.Valid)
                return int.MaxValue;

            foreach (var timeSpan in refreshData.TimeSpans.Elements)
            {
                var lastResetTime = ManagerMediator.CentreServerSystemTimeManager.GetLastResetTime(timeSpan.TimeSpan);

                foreach (var refreshAction in refreshData.ActionPairs)
                {
                    // A reset time that one callback last ran before, and that is earlier than the
                    // current server time, is one that callback has not handled yet. It is
                    // returned without conversion.
                    if (lastResetTime > refreshAction.LastRefreshTime && lastResetTime < ManagerMediator.CentreServerSystemTimeManager.ServerTime)
                        return lastResetTime;
                }
            }

            return int.MaxValue;
        }

        public long GetNextRefreshIntervalTime(string observerName)
        {
            RefreshData refreshData;
            if (!_observers.TryGetValue(observerName, out refreshData) || !refreshData.Valid)
                return int.MaxValue;

            foreach (var timeSpan in refreshData.TimeSpans.Elements)
            {
                long lastResetTime;
                // Only reset times that TryGetTodayResetTime reports are checked. A pending one is
                // divided by MilliSecondsPerSecond, unlike the raw value that GetNextRefreshTime
                // returns.
                if (ManagerMediator.CentreServerSystemTimeManager.TryGetTodayResetTime(timeSpan.TimeSpan, out lastResetTime))
                {
                    foreach (var refreshAction in refreshData.ActionPairs)
                    {
                        if (lastResetTime > refreshAction.LastRefreshTime && lastResetTime < ManagerMediator.CentreServerSystemTimeManager.ServerTime)
                            return lastResetTime / SystemTimeManager.MilliSecondsPerSecond;
                    }   
                }
            }

            // With nothing pending, this returns GetCurrentTimeToTargerTime for the first schedule
            // element's time. A group emptied by OnHumanLogout always ends up here.
            return ManagerMediator.CentreServerSystemTimeManager.GetCurrentTimeToTargerTime(ContainerUtils.First<WeekTimeSpanOfDayArrayElement>(refreshData.TimeSpans.Elements).TimeSpan);
        }
    }
}
