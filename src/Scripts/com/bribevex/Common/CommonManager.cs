/*
 * Creates and holds the shared common services, starts them in order and advances them each frame.
 * The constructor takes some services from singletons and builds the rest directly. Any exception
 * is logged rather than rethrown, so the assignments after the failing one are skipped. InitAsync
 * waits for resource setup, then initializes GUIDs, then waits for data registration. Tick hands
 * elapsed seconds to the time-based managers and then lets both daily-refresh managers run without
 * a delta.
 */
using System;
using System.Collections;
using UnityEngine;

namespace com.bribevex.Common
{
    public class CommonManager : Singleton<CommonManager>
    {
        public DataManager DataManager { get; private set; }
        public GuidGenerator GuidGenerator { get; private set; }
        public SystemTimeManager SystemTimeManager { get; private set; }
        public CentreServerSystemTimeManager CentreServerSystemTimeManager { get; private set; }
        public HttpManager HttpManager { get; private set; }
        public TaskQueueManager TaskQueueManager { get; private set; }
        public DailyRefreshTimeManager DailyRefreshTimeManager { get; private set; }
        public CentreServerDailyRefreshTimeManager CentreServerDailyRefreshTimeManager { get; private set; }
        public CountDownTimeManager CountDownTimeManager { get; private set; }
        public TimerTimeManager TimerTimeManager { get; private set; }

        public CommonManager()
        {
            try
            {
                DataManager = Singleton<DataManager>.Instance;
                GuidGenerator = new GuidGenerator();
                SystemTimeManager = new SystemTimeManager();
                CentreServerDailyRefreshTimeManager = new CentreServerDailyRefreshTimeManager();
                CentreServerSystemTimeManager = new CentreServerSystemTimeManager();
                HttpManager = new HttpManager();
                TaskQueueManager = new TaskQueueManager();
                DailyRefreshTimeManager = new DailyRefreshTimeManager();
                CountDownTimeManager = Singleton<CountDownTimeManager>.Instance;
                TimerTimeManager = Singleton<TimerTimeManager>.Instance;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public IEnumerator InitAsync()
        {
            // In a Unity coroutine, yield return on the nested enumerator waits for resource setup
            // to finish before GuidGenerator.Init and DataManager registration run.
            yield return Singleton<com.bribevex.SDK.ResourceManager>.Instance.InitAsync();
            GuidGenerator.Init();
            yield return DataManager.RegisterAsync();
        }

        /// <summary>
        /// Only the two daily-refresh managers are told about logout. The clocks, timers and task
        /// queue are left as they are.
        /// </summary>
        public void OnHumanLogout()
        {
            DailyRefreshTimeManager.OnHumanLogout();
            CentreServerDailyRefreshTimeManager.OnHumanLogout();
        }

        public void Tick(float deltaTimeInSecond)
        {
            SystemTimeManager.Tick(deltaTimeInSecond);
            CentreServerSystemTimeManager.Tick(deltaTimeInSecond);
            CountDownTimeManager.Tick(deltaTimeInSecond);
            TimerTimeManager.Tick(deltaTimeInSecond);
            TaskQueueManager.Tick(deltaTimeInSecond);
            // The daily-refresh managers are ticked last, after every clock and timer above has
            // been advanced for this frame.
            DailyRefreshTimeManager.Tick();
            CentreServerDailyRefreshTimeManager.Tick();
        }
    }
}
