/*
 * Sets the shared SystemTimeManager's ServerTime to fixed local times built by Utc and checks its
 * day, week and reset helpers against them. Dispose restores the server time the test found, so
 * the running game continues on its own clock.
 */
using System;
using com.bribevex;
using com.bribevex.Common;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class SystemTimeManagerTests : IDisposable
    {
        // the running game's server time, put back after each test
        private readonly long serverTime = ManagerMediator.SystemTimeManager.ServerTime;

        public void Dispose()
        {
            ManagerMediator.SystemTimeManager.ServerTime = serverTime;
        }

        private static long Utc(int year, int month, int day, int hour, int minute = 0, int second = 0)
        {
            return SystemTimeManager.ConvertDateTimeToUTC(new DateTime(year, month, day, hour, minute, second));
        }

        [Fact]
        public void DayHelpersFollowTheServerTime()
        {
            SystemTimeManager time = ManagerMediator.SystemTimeManager;
            time.ServerTime = Utc(2026, 12, 6, 15, 30);

            Assert.Equal(Utc(2026, 12, 6, 0), time.GetStartTimeOfToday());
            Assert.True(time.IsToday(Utc(2026, 12, 6, 0, 0, 1)));
            Assert.True(time.IsYesterdayOrEarlier(Utc(2026, 12, 5, 23, 59, 59)));
            Assert.True(time.IsTomorrowOrLater(Utc(2026, 12, 7, 0)));
            // With the server day numbered 7 and the week starting six days before it, days run
            // from 1 to 7 counted from the week start.
            Assert.Equal(7, time.GetTodayOfWeek());
            Assert.Equal(Utc(2026, 11, 30, 0), time.GetStartTimeOfThisWeek(time.ServerTime));
            // Counts calendar days: a time late on a day five days back gives 5, although fewer
            // than five full 24-hour periods have passed.
            Assert.Equal(5, time.GetDaysBetween1And2(Utc(2026, 12, 1, 23)));
        }

        [Fact]
        public void ResetTimesRollBackADayUntilReached()
        {
            SystemTimeManager time = ManagerMediator.SystemTimeManager;
            time.ServerTime = Utc(2026, 12, 6, 0, 0, 1);

            // Just after midnight, today's ZeroRefreshTime reset has not come yet, so the last
            // reset is the day before, expected at 0:00:03.
            Assert.Equal(Utc(2026, 12, 5, 0, 0, 3), time.GetLastResetTime(SystemTimeManager.ZeroRefreshTime));
            // The previous check, at 22:00 the day before, falls before today's ZeroTime, so a
            // reset is due. It falls after the last ZeroRefreshTime reset, so none is due for
            // that.
            Assert.True(time.NeedReset(TimeSpan.Parse(SystemTimeManager.ZeroTime), Utc(2026, 12, 5, 22)));
            Assert.False(time.NeedReset(TimeSpan.Parse(SystemTimeManager.ZeroRefreshTime), Utc(2026, 12, 5, 22)));
            time.ServerTime = Utc(2026, 12, 6, 23);
            // At 23:00 the next 0:00:03 is 3603 seconds away; the range allows one second of
            // drift.
            Assert.InRange(time.GetCurrentTimeToTargerTime(SystemTimeManager.ZeroRefreshTime), 3602, 3603);
        }

        [Fact]
        public void NearestTimeIsTheNextToComeTodayElseTheFirstTomorrow()
        {
            SystemTimeManager time = ManagerMediator.SystemTimeManager;
            time.ServerTime = Utc(2026, 12, 6, 12);
            var times = new System.Collections.Generic.List<TimeSpan> { TimeSpan.FromHours(20), TimeSpan.FromHours(8), TimeSpan.FromHours(14) };

            // At noon, 14:00 is the next time still to come. At 21:00 all have passed, so the
            // earliest in the list, 8:00, is returned even though it is listed second.
            Assert.Equal(TimeSpan.FromHours(14), time.GetNearestTime(times));
            time.ServerTime = Utc(2026, 12, 6, 21);
            Assert.Equal(TimeSpan.FromHours(8), time.GetNearestTime(times));
        }
    }
}
