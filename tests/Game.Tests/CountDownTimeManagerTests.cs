using System.Collections.Generic;
using com.bribevex.Common;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class CountDownTimeManagerTests
    {
        // frames of 0.1 s of the running game, whose CommonManager ticks the manager
        private static void Run(float seconds)
        {
            // Truncates to whole 0.1 s frames: Run(2.5f) is 25 frames, and Run(0.25f) is only 2.
            UnityEngine.EngineHost.Step((int)(seconds * 10), 0.1f);
        }

        [Fact]
        public void CountsDownOncePerSecondThenStops()
        {
            // The keyed overload returns a bool, which CountsDownThenStops asserts is true.
            CountsDownThenStops((counted) => Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("test-3s", 3f, x => counted.Add(x)));
        }

        [Fact]
        public void TimerCountsDownOncePerSecondThenStops()
        {
            CountsDownThenStops((counted) => Singleton<TimerTimeManager>.Instance.AddEveryDelegateToTimeCalc("timer-3s", 3f, x => counted.Add(x)));
        }

        // a 3 s countdown added by add: counted once at once, then about once a second down to 0, then no more
        private static void CountsDownThenStops(System.Func<List<int>, bool> add)
        {
            var counted = new List<int>();
            Assert.True(add(counted));
            Assert.Equal(new[] { 3 }, counted);

            // 5 s is enough for the 3 s countdown to reach 0. The 3 s after it must add no calls
            // at all.
            Run(5f);
            int calls = counted.Count;
            Run(3f);

            Assert.Equal(calls, counted.Count);
            // the game ticks it about once a second, at its own phase: a step may be skipped
            Assert.True(counted[calls - 1] <= 0);
            Assert.True(calls >= 3);
            for (int i = 1; i < calls; i++)
            {
                // Values never rise from one call to the next, though a step may be skipped.
                Assert.True(counted[i] <= counted[i - 1]);
            }
        }

        [Fact]
        public void RemovedCountDownCallsNoMore()
        {
            var counted = new List<int>();
            // The unkeyed overload returns the key it made, and that key is the only way to remove
            // it.
            string key = Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(10f, x => counted.Add(x));
            Run(2.5f);
            int calls = counted.Count;

            Assert.True(Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(key));
            Run(3f);

            Assert.Equal(calls, counted.Count);
            // A removed key reads -1, and removing it a second time gives false.
            Assert.Equal(-1f, Singleton<CountDownTimeManager>.Instance.GetCalcTime(key));
            Assert.False(Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(key));
        }
    }
}
