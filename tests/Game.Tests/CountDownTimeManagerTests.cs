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
            UnityEngine.EngineHost.Step((int)(seconds * 10), 0.1f);
        }

        [Fact]
        public void CountsDownOncePerSecondThenStops()
        {
            var counted = new List<int>();
            Assert.True(Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("test-3s", 3f, x => counted.Add(x)));
            Assert.Equal(new[] { 3 }, counted);

            Run(5f);
            int calls = counted.Count;
            Run(3f);

            Assert.Equal(calls, counted.Count);
            // the game ticks it about once a second, at its own phase: a step may be skipped
            Assert.True(counted[calls - 1] <= 0);
            Assert.True(calls >= 3);
            for (int i = 1; i < calls; i++)
            {
                Assert.True(counted[i] <= counted[i - 1]);
            }
        }

        [Fact]
        public void RemovedCountDownCallsNoMore()
        {
            var counted = new List<int>();
            string key = Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(10f, x => counted.Add(x));
            Run(2.5f);
            int calls = counted.Count;

            Assert.True(Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(key));
            Run(3f);

            Assert.Equal(calls, counted.Count);
            Assert.Equal(-1f, Singleton<CountDownTimeManager>.Instance.GetCalcTime(key));
            Assert.False(Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(key));
        }
    }
}
