/*
 * Keeps a millisecond clock that follows the server: ServerTime adds the local time that has
 * passed since the server value was last set, so it keeps advancing between updates. Timestamps
 * are milliseconds since the Unix epoch. They convert to and from DateTime through EpochTime,
 * which is in local time, so the day, week, month and year boundaries found by the GetStartTimeOf
 * methods follow local wall-clock fields. Those boundary methods feed the comparison, daily and
 * weekly target, reset and time-window helpers, which measure against ServerTime. Separate
 * counters track run time summed by Tick and real ticks since construction, and static helpers
 * format durations and dates as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
namespace com.bribevex.Common
{
    /// <summary>
    /// Instance methods read ServerTime, so a value set through its setter shifts every target,
    /// reset and comparison result. Static helpers depend only on their arguments and EpochTime,
    /// except GetTimeDistanceAfterTimestampBySeconds, which reads the instance held by
    /// ManagerMediator.
    /// </summary>
    public class SystemTimeManager
    {

        /// <summary>
        /// The Unix epoch is taken as UTC and converted to local time. Subtracting it from
        /// DateTime.Now gives epoch milliseconds, and adding milliseconds back to it yields a local
        /// DateTime whose Hour and Day fields the boundary methods read.
        /// </summary>
        public static readonly DateTime EpochTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        /// <summary>
        /// Time-of-day strings such as these are in the form TimeSpan.Parse accepts, as used by
        /// GetLastResetTime(string) and IsInTimQuantumSystemTime(string, string).
        /// </summary>
        public const string ZeroTime = "00:00:00";

        public const string ZeroRefreshTime = "00:00:03";

        /// <summary>
        /// The long constants below are compile-time products, so their textual order does not
        /// matter. For example, MilliSecondsPerWeek works out to 1000 * 604,800 = 604,800,000.
        /// </summary>
        public const long MaxDaysPerMonth = 31;
        public const long SecondsPerMinute = 60;
        public const long MinutesPerHour = 60;
        public const long HoursPerDay = 24;
        public const long DaysPerWeek = 7;
        /// <summary>
        /// The millisecond spans are used to step back a day or a week, for example in
        /// GetLastResetTime and GetCurrentTimeToTargerTime.
        /// </summary>
        public const long MilliSecondsPerWeek = MilliSecondsPerSecond * SecondsPerWeek;
        public const long MilliSecondsPerDay = MilliSecondsPerSecond * SecondsPerDay;
        public const long MilliSecondsPerHour = MilliSecondsPerSecond * SecondsPerHour;
        public const long SecondsPerHour = MinutesPerHour * SecondsPerMinute;
        public const long SecondsPerDay = HoursPerDay * SecondsPerHour;
        public const long SecondsPerWeek = DaysPerWeek * SecondsPerDay;


        /// <summary>
        /// Float reciprocals are used to convert by multiplying instead of dividing, as in
        /// GetRoughTime. The trailing comments give the decimal values.
        /// </summary>
        public const float MinutesPerSecond = 1.0f / SecondsPerMinute; //1/60=0.016666667
        public const float HoursPerMinute = 1.0f / MinutesPerHour; //1/60=0.016666667
        public const float DaysPerHour = 1.0f / HoursPerDay; //1/24=0.041666668
        public const float WeeksPerDay = 1.0f / DaysPerWeek; //1/7=0.1428571
        /// <summary>
        /// These four are written as literals rather than as 1.0f divided by a long constant. The
        /// trailing comments show the exact ratios they approximate.
        /// </summary>
        public const float HoursPerSecond = 0.0002777778f; //1/3600=0.000277777
        public const float HoursPerMilliSecond = 2.7777781e-07f;//1/3600000=0.000000278
        public const float DaysPerSecond = 1.1574076e-05f; //1/86400=0.0000115741
        public const float WeeksPerSecond = 1.6534395e-06f; //1/604800=0.000001653

        //以下内容来自system.timespan
        public const long MilliSecondsPerSecond = 1000;
        /// <summary>
        /// 1000 * 60 = 60,000 ms per minute, used when GetTimeMinuteSecondFormat splits elapsed
        /// milliseconds into minutes.
        /// </summary>
        public const long MilliSecondsPerMinute = MilliSecondsPerSecond * SecondsPerMinute;
        public const long MicroSecondsPerSecond = 1000000;
        public const float SecondsPerMilliSecond = 1.0f / MilliSecondsPerSecond; //0.001 
        public const float SecondsPerMicroSecond = 1.0000001e-06f; //0.000001
        /// <summary>
        /// A DateTime tick is 100 ns. GetMilliSeconds divides by 10,000,000 / 1000 = 10,000 ticks,
        /// and GetMicroSeconds divides by 10,000,000 / 1,000,000 = 10 ticks.
        /// </summary>
        public const long TicksPerSecond = 10000000; //10,000,000
        public const float SecondsPerTicks = 1.0000001e-07f; //0.0000001 
        //end

        public const long InvalidTime = int.MaxValue;
        /// <summary>
        /// This is the default upper clamp for GetRoughTimeAgo: 86,400 * 3 = 259,200 s. Longer
        /// spans are shown as three days.
        /// </summary>
        public const float MaxRoughTimeAgo = SecondsPerDay * 3.0f;
        /// <summary>
        /// Default lower clamp for GetRoughTimeAgo. It also marks where GetRoughTime switches from
        /// seconds to minutes.
        /// </summary>
        public const float MinRoughTimeAgo = 60.0f;//小于该时间，不再显示“几秒前、几分钟前、几小时前、几天前”，显示“几分钟前”

        /// <summary>
        /// The epoch-millisecond reading of the local clock at construction. Later ServerTime
        /// updates do not change it.
        /// </summary>
        public long StartTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Server time in epoch milliseconds. The getter adds the local milliseconds elapsed since
        /// _clientTime to the stored server value. For example, if the server sent 1,000,000 and
        /// 2,500 local ms have passed since then, the getter returns 1,002,500.
        /// </summary>
        public long ServerTime
        {
            get
            {
                return _serverTime + ConvertDateTimeToUTC(DateTime.Now) - _clientTime; 
            }
            set
            {
                // The setter must also move the client baseline to now; otherwise local time
                // elapsed before the update would be added on top of the fresh server value.
                _serverTime = value;
                ResetClientTime();
            }
        }

        /// <summary>
        /// The initializer is overwritten in the constructor, which sets both fields to the current
        /// local epoch time. Until a server value arrives, ServerTime therefore equals the local
        /// clock.
        /// </summary>
        private long _serverTime = InvalidTime;
        private long _clientTime;

        /// <summary>
        /// Reference point for GetSeconds, GetMilliSeconds and GetMicroSeconds, set in ResetTime.
        /// </summary>
        private DateTime _beginTime;
        /// <summary>
        /// Milliseconds summed from Tick calls. It advances only as fast as Tick is called, not
        /// with the wall clock.
        /// </summary>
        private long _currentRunTime = 0;

        /// <summary>
        /// Static scratch fields written by GetUniformedTimeString. They are shared by every call.
        /// </summary>
        private static int _temptimemin;
        private static int _temptimesec = 0;
        private static int _temptimehour = 0;

        public SystemTimeManager()
        {
            // ResetTime zeroes the fields and records _beginTime before the lines below set the
            // clock baselines, so StartTime, _clientTime and _serverTime all take the same value.
            ResetTime();
            _clientTime = ConvertDateTimeToUTC(DateTime.Now);
            _serverTime = _clientTime;
            StartTime = _clientTime;
        }
        
        public void Tick(float deltaTimeInSecond)
        {
            // Each call truncates to whole milliseconds. For example, a 0.0166 s frame adds 16 ms,
            // not 16.6 ms, so fractions are lost per call.
            _currentRunTime = _currentRunTime + (long)(deltaTimeInSecond * MilliSecondsPerSecond);
        }

        private void ResetTime()
        {
            _serverTime = 0;
            _clientTime = 0;
            _beginTime = DateTime.Now;
            _currentRunTime = 0;
        }

        private void ResetClientTime()
        {
            _clientTime = ConvertDateTimeToUTC(DateTime.Now);
        }

        /// <summary>
        /// Returns milliseconds accumulated by Tick since construction.
        /// </summary>
        public long GetCurrentRunTime()
        {
            return _currentRunTime;
        }

        public float GetCurrentRunTimeBySeconds()
        {
            // Converts the Tick total to seconds by multiplying by 0.001.
            return _currentRunTime * SecondsPerMilliSecond;
        }

        public float GetSeconds()
        {
            // Wall-clock seconds since construction, measured in DateTime ticks and therefore
            // independent of Tick and of ServerTime.
            return (DateTime.Now.Ticks - _beginTime.Ticks) * SecondsPerTicks;
        }

        public long GetMilliSeconds()
        {
            // Integer division truncates. For example, 25,000 ticks give 2 ms.
            return (DateTime.Now.Ticks - _beginTime.Ticks) / (TicksPerSecond / MilliSecondsPerSecond);
        }

        public long GetMicroSeconds()
        {
            return (DateTime.Now.Ticks - _beginTime.Ticks) / (TicksPerSecond / MicroSecondsPerSecond);
        }

        /// <summary>
        /// Seconds from timeStamp to server now, read from the instance held by ManagerMediator.
        /// The result is negative when the timestamp is in the future.
        /// </summary>
        public static float GetTimeDistanceAfterTimestampBySeconds(long timeStamp)
        {
            return (ManagerMediator.SystemTimeManager.ServerTime - timeStamp) * SecondsPerMilliSecond;
        }

        public static long GetTimeStampBeforeGetServerTime()
        {
            // Epoch seconds, not milliseconds, taken from the local clock only. Use it when no
            // server time is available.
            return ConvertDateTimeToUTC(DateTime.Now) / MilliSecondsPerSecond;
        }

        public long GetStartTimeOfToday()
        {
            return GetStartTimeOfThisDay(ServerTime);
        }

        /// <summary>
        /// Subtracts the local hour, minute, second and millisecond fields to reach local midnight.
        /// For example, 13:45:30.250 loses 46,800,000 + 2,700,000 + 30,000 + 250 ms.
        /// </summary>
        public long GetStartTimeOfThisDay(long utc)
        {
            DateTime now = ConvertUTCDateTime(utc);
            utc -= now.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= now.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= now.Second * MilliSecondsPerSecond;
            utc -= now.Millisecond;
            return utc;
        }

        public long GetStartTimeOfThisWeek(long utc)
        {
            DateTime now = ConvertUTCDateTime(utc);
            // GetDayOfWeek counts Monday as 1 and Sunday as 7, so weeks start on Monday. On a
            // Wednesday (3), two days are removed before the time of day.
            utc -= (GetDayOfWeek(utc) - 1) * SecondsPerDay * MilliSecondsPerSecond;
            utc -= now.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= now.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= now.Second * MilliSecondsPerSecond;
            utc -= now.Millisecond;
            return utc;
        }

        //得到当月第一天的零时零点隐式结果
        public long GetStartTimeOfThisMonth(long utc)
        {
            DateTime now = ConvertUTCDateTime(utc);
            // The day of the month is one-based, so the 1st removes zero days. Months of any
            // length work because only elapsed days are subtracted.
            utc -= (now.Day - 1) * SecondsPerDay * MilliSecondsPerSecond;
            utc -= now.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= now.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= now.Second * MilliSecondsPerSecond;
            utc -= now.Millisecond;
            return utc;
        }

        public long GetStartTimeOfThisYear(long utc)
        {
            DateTime now = ConvertUTCDateTime(utc);
            // DayOfYear is one-based, so January 1 removes zero days, and leap years need no
            // special case.
            utc -= (now.DayOfYear - 1) * SecondsPerDay * MilliSecondsPerSecond;
            utc -= now.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= now.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= now.Second * MilliSecondsPerSecond;
            utc -= now.Millisecond;
            return utc;
        }

        /// <summary>
        /// Both timestamps are shifted by delay before their days are found, which moves the
        /// rollover point. With delay = -3,600,000, 00:30 counts as the previous day, so days
        /// change at 01:00. The result follows CompareTo: negative, zero or positive.
        /// </summary>
        public int CompareToDay(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisDay(left + delay).CompareTo(GetStartTimeOfThisDay(right + delay));
        }

        public int CompareToWeek(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisWeek(left + delay).CompareTo(GetStartTimeOfThisWeek(right + delay));
        }

        public int CompareToMonth(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisMonth(left + delay).CompareTo(GetStartTimeOfThisMonth(right + delay));
        }

        public int CompareToYear(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisYear(left + delay).CompareTo(GetStartTimeOfThisYear(right + delay));
        }

        /// <summary>
        /// Only the Hours, Minutes and Seconds of the TimeSpan are used. Days and Milliseconds are
        /// ignored, so "1.02:00:00" gives 02:00 today.
        /// </summary>
        public long GetTodayTargerTime(TimeSpan timeSpan)
        {
            return GetStartTimeOfThisDay(ServerTime) +
                    timeSpan.Hours * SecondsPerHour * MilliSecondsPerSecond +
                    timeSpan.Minutes * SecondsPerMinute * MilliSecondsPerSecond +
                    timeSpan.Seconds * MilliSecondsPerSecond;
        }

        /// <summary>
        /// weekDay uses the same 1 = Monday to 7 = Sunday numbering as GetDayOfWeek. The result can
        /// lie before or after ServerTime.
        /// </summary>
        public long GetThisWeekTargerTime(int weekDay, TimeSpan timeSpan)
        {
            return GetStartTimeOfThisWeek(ServerTime) +
                    (weekDay - 1) * SecondsPerDay * MilliSecondsPerSecond +
                    timeSpan.Hours * SecondsPerHour * MilliSecondsPerSecond +
                    timeSpan.Minutes * SecondsPerMinute * MilliSecondsPerSecond +
                    timeSpan.Seconds * MilliSecondsPerSecond;
        }

        /// <summary>
        /// Returns -1 for a null or empty string. TimeSpan.Parse throws on text it cannot read.
        /// </summary>
        public int GetCurrentTimeToTargerTime(string timeSpanStr)
        {
            if (!string.IsNullOrEmpty(timeSpanStr))
            {
                return GetCurrentTimeToTargerTime(TimeSpan.Parse(timeSpanStr));
            }
            return -1;
        }
        /// <summary>
        /// Seconds until the next occurrence of this time of day, wrapping to tomorrow once today's
        /// has passed. For example, at 23:00 a target of 01:00 gives -22 h + 24 h = 7200 s. A
        /// target equal to now gives 0.
        /// </summary>
        public int GetCurrentTimeToTargerTime(TimeSpan timeSpan)
        {
            long time = GetTodayTargerTime(timeSpan) - ServerTime;
            if (time < 0)
            {
                time += MilliSecondsPerDay;
            }
            return (int)(time * SecondsPerMilliSecond);
        }
      
        /// <summary>
        /// Seconds until an absolute epoch-millisecond target, floored at 0 once the target has
        /// passed. The int cast truncates fractions.
        /// </summary>
        public int GetCurrentTimeToTargerTime(long targetTime)
        {
            long time = targetTime - ServerTime;
            if (time < 0)
            {
                return 0;
            }
            return (int)(time * SecondsPerMilliSecond);
        }

        /// <summary>
        /// Milliseconds elapsed since targetTime, or 0 while targetTime is still ahead.
        /// </summary>
        public long GetTargetTimeToCurrentTime(long targetTime)
        {
            long time = ServerTime - targetTime;
            if (time >= 0)
            {
                return time;
            }
            return 0;
        }

        /// <summary>
        /// Milliseconds by which today's timeSpan1 follows today's timeSpan2, or 0 if it does not
        /// follow. The current time only fixes which day is used.
        /// </summary>
        public long GetTargetTimeToCurrentTime(TimeSpan timeSpan1, TimeSpan timeSpan2)
        {
            long time1 = GetTodayTargerTime(timeSpan1);
            long time2 = GetTodayTargerTime(timeSpan2);
            long time = time1 - time2;
            if (time >= 0)
            {
                return time;
            }
            return 0;
        }

        /// <summary>
        /// Unlike the other overloads, this one returns seconds. It counts down to the weekly
        /// target and adds a week once this week's target has passed. For example, Sunday target
        /// 20:00 checked at Sunday 21:00 gives -3600 + 604,800 = 601,200 s.
        /// </summary>
        public long GetTargetTimeToCurrentTime(int weekDay, TimeSpan timeSpan)
        {
            long time = MathUtils.SafeDivideLong(GetThisWeekTargerTime(weekDay, timeSpan) - ServerTime, MilliSecondsPerSecond);
            if (time >= 0)
            {
                return time;
            }
            return time + SecondsPerWeek;
        }

        public bool IsArriveTargerTime(int weekDay, TimeSpan timeSpan)
        {
            // True from this week's target onward. After a week rollover it refers to the new
            // week, so it is false again until that week's target.
            long targetTime = GetThisWeekTargerTime(weekDay, timeSpan);
            return targetTime - ServerTime <= 0;
        }

        public bool IsArriveTargerTime(TimeSpan timeSpan)
        {
            long targetTime = GetTodayTargerTime(timeSpan);
            // True once today's occurrence has been reached, including the exact moment.
            return ServerTime >= targetTime;
        }

        /// <summary>
        /// 到达time
        /// </summary>
        public bool IsArriveTargerTime(TimeSpan targetSpan, long assignTime)
        {
            // Like the overload above, but tests a supplied timestamp instead of ServerTime
            // against today's target.
            long targetTime = GetTodayTargerTime(targetSpan);
            return assignTime >= targetTime;
        }

        public bool IsArriveSomeDayTargerTime(TimeSpan targetSpan, long assignTime, int days)
        {
            long targetTime = GetTodayTargerTime(targetSpan);
            // Moves today's target back by days. With days = 1, the test is whether assignTime is
            // at or after yesterday's occurrence.
            return assignTime >= targetTime - days * MilliSecondsPerDay;
        }

        /// <summary>
        /// Returns the most recent occurrence of the time of day at or before now. If reset is
        /// 05:00 and now is 03:00, yesterday's 05:00 is returned; at 06:00, today's is returned.
        /// </summary>
        public long GetLastResetTime(string resetTimeOfDay)
        {
            TimeSpan resetTimeSpan = TimeSpan.Parse(resetTimeOfDay);
            long lastResetDateTime = GetTodayTargerTime(resetTimeSpan);
            if (lastResetDateTime > ServerTime)
            {
                lastResetDateTime -= MilliSecondsPerDay;
            }
            return lastResetDateTime;
        }
       
        /// <summary>
        /// resetTime is always set to today's occurrence. The method returns true only while that
        /// moment is still ahead.
        /// </summary>
        public bool TryGetTodayResetTime(TimeSpan timeSpanOfDay, out long resetTime)
        {
            resetTime = GetTodayTargerTime(timeSpanOfDay);
            return resetTime > ServerTime;
        }

        public long GetLastResetTime(TimeSpan timeSpanOfDay)
        {
            long lastResetDateTime = GetTodayTargerTime(timeSpanOfDay);
            if (lastResetDateTime > ServerTime)
            {
                lastResetDateTime -= MilliSecondsPerDay;
            }
            return lastResetDateTime;
        }

        /// <summary>
        /// The weekly counterpart: this week's target, or last week's if this week's is still
        /// ahead.
        /// </summary>
        public long GetLastResetTime(int weekDay, TimeSpan timeSpanOfDay)
        {
            long lastResetDateTime = GetThisWeekTargerTime(weekDay, timeSpanOfDay);
            if (lastResetDateTime > ServerTime)
            {
                lastResetDateTime -= MilliSecondsPerWeek;
            }
            return lastResetDateTime;
        }

        /// <summary>
        /// True when the last recorded reset happened before the latest weekly reset point, meaning
        /// at least one reset point has passed since then.
        /// </summary>
        public bool NeedReset(int weekDay, TimeSpan resetTimeSpan, long lastResetTime)
        {
            return lastResetTime < GetLastResetTime(weekDay, resetTimeSpan);
        }

        /// <summary>
        /// Daily form. For example, with reset 05:00, a lastResetTime of yesterday 04:00 checked
        /// today at 06:00 is before today's 05:00, so a reset is due.
        /// </summary>
        public bool NeedReset(TimeSpan resetTimeSpan, long lastResetTime)
        {
            return lastResetTime < GetLastResetTime(resetTimeSpan);
        }

        public bool IsInTimQuantumSystemTime(TimeSpan startTimeSpan, TimeSpan sndTimeSpan)
        {
            // Windows that cross midnight are rejected: start after end is logged and returns
            // false.
            if (startTimeSpan > sndTimeSpan)
            {
                LogManager.LogError("开始时间大于结束时间", startTimeSpan, sndTimeSpan);
                return false;
            }
            // True for start <= now < end within today, so a window with equal start and end never
            // matches.
            return IsArriveTargerTime(startTimeSpan) && (!IsArriveTargerTime(sndTimeSpan));
        }

        public bool IsInTimQuantumSystemTime(string startTime, string endTime)
        {
            TimeSpan startTimeSpan = TimeSpan.Parse(startTime);
            TimeSpan endTimeSpan = TimeSpan.Parse(endTime);
            if (startTimeSpan > endTimeSpan)
            {
                LogManager.LogError("开始时间大于结束时间", startTimeSpan, endTimeSpan);
                return false;
            }
            // Parses both strings first. TimeSpan.Parse throws on bad text before the order check
            // runs.
            return IsArriveTargerTime(startTimeSpan) && (!IsArriveTargerTime(endTimeSpan));
        }

        public int GetRemainTimeSeconds(long startTimeMilliseconds, int existTimeMinutes)
        {
            // Elapsed milliseconds are taken from the instance held by ManagerMediator rather than
            // from this one. A start time in the future counts as 0 elapsed.
            long spendTimeMilliseconds = ManagerMediator.SystemTimeManager.GetTargetTimeToCurrentTime(startTimeMilliseconds);
            float spendTimeSeconds = existTimeMinutes * 60.0f - spendTimeMilliseconds * SecondsPerMilliSecond;
            // For a 10-minute life with 150,000 ms elapsed, this gives 600 - 150 = 450 s. Once the
            // life has run out, it never goes below 0.
            return (int) (Math.Max(0, spendTimeSeconds));
        }

        /// <summary>
        /// Returns the earliest time of day still ahead today. If all have passed, it returns the
        /// earliest in the list, meaning tomorrow's first. For {08:00, 12:00, 20:00}, 13:00 gives
        /// 20:00 and 21:00 gives 08:00. A null list gives MinValue, and an empty list gives
        /// MaxValue.
        /// </summary>
        public TimeSpan GetNearestTime(List<TimeSpan> timeSpans)
        {
            if(timeSpans == null)
            {
                return TimeSpan.MinValue;
            }

            TimeSpan targerTimeSpan = TimeSpan.MaxValue;
            TimeSpan firstTimeSpan = TimeSpan.MaxValue;
            foreach (TimeSpan beginTime in timeSpans)
            {
                // The minimum is tracked before the passed-time check, so times already reached
                // today still count as candidates for tomorrow.
                if (firstTimeSpan > beginTime)
                {
                    firstTimeSpan = beginTime;
                }
                if (IsArriveTargerTime(beginTime))
                {
                    continue;
                }

                if (targerTimeSpan > beginTime)
                {
                    targerTimeSpan = beginTime;
                }
            }

            //今天的都已过，取明天最早的
            return targerTimeSpan == TimeSpan.MaxValue ? firstTimeSpan : targerTimeSpan;
        }

        /// <summary>
        /// Same wrap-to-tomorrow result as GetCurrentTimeToTargerTime(TimeSpan), but it uses
        /// integer division instead of float multiplication, so no float rounding enters the
        /// result.
        /// </summary>
        public int GetCurrentTimeInSecondsToTargerTime(TimeSpan timeSpan)
        {
            long time = GetTodayTargerTime(timeSpan) - ServerTime;
            if (time < 0)
            {
                time += MilliSecondsPerDay;
            }
            return (int)(time / MilliSecondsPerSecond);
        }

        public int GetDayOfWeek(long utc)
        {
            // DayOfWeek numbers Sunday 0 to Saturday 6. Remapping Sunday gives Monday 1 through
            // Sunday 7, which the weekly methods rely on.
            DateTime now = ConvertUTCDateTime(utc);
            //rule: Sunday is seven
            if (now.DayOfWeek == DayOfWeek.Sunday)
            {
                return 7;
            }
            return (int)now.DayOfWeek;
        }

        public int GetTodayOfWeek()
        {
            return GetDayOfWeek(ServerTime);
        }

        public int DaysInMonth(long utc)
        {
            DateTime now = ConvertUTCDateTime(utc);
            // Uses the local year and month of the timestamp, so February gives 28 or 29 as
            // appropriate.
            return DateTime.DaysInMonth(now.Year, now.Month);
        }

        /// <summary>
        /// 两个时间之间相差的天数，返回相差的天数
        /// </summary>
        /// <param name="firstT">第一个时间戳</param>
        /// <param name="secondT">第二个时间戳</param>
        public int GetDaysBetween1And2(long firstT, long secondT)
        {
            // Counts calendar-day boundaries, not 24-hour spans: 23:59 and 00:01 on the next day
            // give 1. The order of the arguments does not matter because of Math.Abs.
            var firstTNoU = GetStartTimeOfThisDay(firstT);
            return Math.Abs((int)((GetStartTimeOfThisDay(secondT) - firstTNoU) / MilliSecondsPerDay));
        }

        /// <summary>
        /// 得到两个时间相差的天数，跟当前时间比较，返回相差天数
        /// </summary>
        public int GetDaysBetween1And2(long secondT)
        {
            // The same count as above, with today's midnight from ServerTime as the first time.
            var firstTNoU = GetStartTimeOfThisDay(ServerTime);
            return Math.Abs((int)MathUtils.SafeDivideLong(GetStartTimeOfThisDay(secondT) - firstTNoU, MilliSecondsPerDay));
        }

        public bool IsMaxSencondTime(long secondT)
        {
            var firstTNoU = GetStartTimeOfThisDay(ServerTime);
            var secondTNoU = GetStartTimeOfThisDay(secondT);
            // True when secondT falls on an earlier calendar day than today. Later in the same day
            // gives false.
            return firstTNoU > secondTNoU;
        }

        /// <summary>
        /// 获得过去和这个时间点相隔了多少天
        /// </summary>
        public int BetweenDaysWithCurrent(long utc)
        {
            // Counts whole 24-hour periods rather than calendar days, truncating toward zero. 36
            // hours ago gives 1, and a future utc gives 0 or a negative number.
            return (int)((ServerTime - utc) / MilliSecondsPerDay);
        }

        public string GetTimeByTimestamp(long timestamp)
        {
            return string.Empty;
        }

        public bool IsToday(long time)
        {
            // Same local calendar day as ServerTime, with no rollover delay.
            return CompareToDay(time, ServerTime) == 0;
        }

        public bool IsYesterdayOrEarlier(long time)
        {
            return CompareToDay(time, ServerTime) < 0;
        }

        public bool IsTomorrowOrLater(long time)
        {
            return CompareToDay(time, ServerTime) > 0;
        }

        public static DateTime ConvertUTCDateTime(long utc)
        {
            // The result is local time because EpochTime is local.
            return EpochTime.AddMilliseconds(utc);
        }

        public static long ConvertDateTimeToUTC(DateTime time)
        {
            // The cast drops fractional milliseconds.
            return (long)(time - EpochTime).TotalMilliseconds;
        }

        #region 字符串形式的时间  
        public static string GetTimeHourMinuteSecondFormat(long seconds)
        {
            // Shows hours only for an hour or more. For example, 3725 gives "01:02:05" and 125
            // gives "02:05". Hours are not wrapped at 24.
            if (seconds / SecondsPerHour > 0)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / SecondsPerHour, (seconds % SecondsPerHour) / SecondsPerMinute, (seconds % SecondsPerHour) % SecondsPerMinute);
            }
            return string.Format("{0:D2}:{1:D2}", (seconds % SecondsPerHour) / SecondsPerMinute, (seconds % SecondsPerHour) % SecondsPerMinute);
        }

        public static string GetTimeSecondFormat(long seconds)
        {
            return string.Format("{0:D2}秒", seconds);
        }

        public string GetTimeMinuteSecondFormat(long timestamp)
        {
            // Formats elapsed server time since timestamp as hours and minutes, and shows zeros
            // for a future timestamp. For example, 3,780,000 ms gives "01时03分". Hours are not
            // wrapped into days.
            long time = ServerTime - timestamp;
            if (time < 0)
            {
                return string.Format("{0}时{1}分", "00", "00");
            }
            return string.Format("{0:D2}时{1:D2}分", time / MilliSecondsPerHour, (time % MilliSecondsPerHour) / MilliSecondsPerMinute);
        }

        public static string GetTimeDayMinuteSecondFormat(long seconds)
        {
            // Picks the largest nonzero unit and shows every smaller one. For example, 90,061 s
            // gives "01天01时01分01秒" and 61 s gives "01分01秒".
            if (seconds < 60)
            {
                return string.Format("{0:D2}秒", seconds % 60);
            }
            else if (seconds < SecondsPerHour)
            {
                return string.Format("{0:D2}分{1:D2}秒", seconds / 60, seconds % 60);
            }
            else if (seconds < SecondsPerDay)
            {
                return string.Format("{0:D2}时{1:D2}分{2:D2}秒", seconds / SecondsPerHour, (seconds / 60) % 60, seconds % 60);
            }
            return string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", seconds / SecondsPerDay, (seconds / SecondsPerHour) % (HoursPerDay), (seconds / 60) % 60, seconds % 60);
        }


        public static string GetDayHourMinuteSecondFormat(long seconds)
        {
            // Always shows days, hours, minutes and seconds, even when they are zero.
            return string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", seconds / SecondsPerDay, (seconds / SecondsPerHour) % (HoursPerDay), (seconds / 60) % 60, seconds % 60);
        }

        public static string GetTimeDayHourMinuteSecondFormat(long seconds)
        {
            // Below an hour, seconds / 60 is under 60, so the modulo by SecondsPerHour leaves it
            // unchanged. From a day onward, the day count is printed unpadded before "HH:MM:SS".
            if (seconds < SecondsPerHour)
            {
                return string.Format("{0:D2}:{1:D2}", (seconds / 60) % SecondsPerHour, seconds % 60);
            }
            else if (seconds < SecondsPerDay)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / SecondsPerHour, (seconds / 60) % 60, seconds % 60);
            }
            return string.Format("{0}天{1:D2}:{2:D2}:{3:D2}", seconds / SecondsPerDay, (seconds / SecondsPerHour) % (HoursPerDay), (seconds / 60) % 60, seconds % 60);
        }

        public static string GetTimeMonthDayFormat(long timestamp)
        {
            // All the date formats below read local month, day and time fields via
            // ConvertUTCDateTime.
            DateTime date = ConvertUTCDateTime(timestamp);
            return string.Format("{0:D2}月{1:D2}日", date.Month, date.Day);
        }

        public static string GetTimeMonthDayHourMinuteFormat(long timestamp)
        {
            DateTime date = ConvertUTCDateTime(timestamp);
            return string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}", date.Month, date.Day, date.Hour, date.Minute);
        }

        public static string GetTimeMonthDayHourMinuteSecondFormat(long timestamp)
        {
            DateTime date = ConvertUTCDateTime(timestamp);
            return string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}:{4:D2}", date.Month, date.Day, date.Hour, date.Minute, date.Second);
        }

        public static string GetTimeYearMonthDayHourMinuteSecondFormat(long timestamp)
        {
            DateTime date = ConvertUTCDateTime(timestamp);
            return string.Format("{0:D4}年 {1:D2}月{2:D2}日{3:D2}时{4:D2}分{5:D2}秒", date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
        }

        public static string GetTimeFormat(long seconds, string format)
        {
            if (seconds < 0)
            {
                return string.Empty;
            }
            // A DateTime starting at year 1 is used as a duration holder, so a format such as
            // "HH:mm:ss" gives 3725 as "01:02:05". Spans of a day or more move into the Day field
            // and do not show in HH.
            DateTime time = new DateTime().AddSeconds(seconds);
            return time.ToString(format);
        }

        public string GetRoughTime(float timeInSeconds, 
            float minShowTime = int.MaxValue, float maxShowTime = int.MaxValue)
        {
            // int.MaxValue in either optional argument means no clamp on that side. Otherwise the
            // time is clamped between minShowTime and maxShowTime.
            float mTime = MathUtils.IsEqual(maxShowTime, int.MaxValue) ? timeInSeconds : Math.Min(timeInSeconds, maxShowTime);
            mTime = MathUtils.IsEqual(minShowTime, int.MaxValue) ? mTime : Math.Max(mTime, minShowTime);
            TextDictType type;
            // Chooses the largest unit the value reaches and converts the value to it. The number
            // is floored, so 5400 s becomes 1.5 hours and is shown as "1".
            if (mTime < MinRoughTimeAgo)
            {
                type = TextDictType.SecondsName;
            }
            else if (mTime < SecondsPerHour)
            {
                type = TextDictType.MinuteName;
                mTime = mTime * MinutesPerSecond;
            }
            else if (mTime < SecondsPerDay)
            {
                type = TextDictType.HourName;
                mTime = mTime * HoursPerSecond;
            }
            else if (mTime < SecondsPerWeek)
            {
                type = TextDictType.DayName;
                mTime = mTime * DaysPerSecond;
            }
            else
            {
                type = TextDictType.WeekName;
                mTime = mTime * WeeksPerSecond;
            }

            // The floored number is joined with the unit text from ManagerMediator.TextDict. The
            // invariant culture keeps the digits free of locale formatting.
            return StringUtils.LinkText(Math.Floor(mTime).ToString(CultureInfo.InvariantCulture), ManagerMediator.TextDict.GetString(type));
        }

        public string GetRoughTimeAgo(float timeInSeconds,
            float minShowTime = MinRoughTimeAgo, float maxShowTime = MaxRoughTimeAgo)
        {
            // The default clamps make 10 s show as 1 minute and 10 days show as 3 days. The rough
            // text is passed into the TimeAgo entry as an argument.
            return ManagerMediator.TextDict.GetString(TextDictType.TimeAgo, GetRoughTime(timeInSeconds, minShowTime, maxShowTime));
        }

        public static string GetUniformedTimeString(int mTime)
        {
            // Splits total seconds into hours, minutes and seconds. The parts are not zero-padded,
            // so 3725 gives "1:2:5" and 125 gives "2:5".
            _temptimesec = mTime % 60;
            _temptimemin = mTime / 60;
            _temptimehour = _temptimemin / 60;
            _temptimemin = _temptimemin % 60;
            if(_temptimehour > 0)
            {
                return StringUtils.LinkText(_temptimehour.ToString(), ":",_temptimemin.ToString(),":",_temptimesec.ToString());
            }
            
            return StringUtils.LinkText( _temptimemin.ToString() ,":",_temptimesec.ToString());
        }

        #endregion

        public static long GetSecendTimesByDays(int days)
        {
            // The int is promoted to long before multiplying, so large day counts do not overflow
            // int.
            return days * SecondsPerDay;
        }

        public long GetAfterTargetTime(long time)
        {
            // Adds a millisecond offset to server now, giving an epoch-millisecond time that far
            // ahead.
            return ServerTime + time;
        }

        /// <summary>
        /// 获取区服开服天数：基于0点开始算，0天
        /// </summary>
        public int GetServerKaiFuDays()
        {
            return 0;
        }

    }
}
