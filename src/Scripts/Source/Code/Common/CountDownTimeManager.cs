/*
 * A singleton that keeps named countdowns and, about once a second, passes each callback the whole
 * seconds left on its countdown. Entries live in the static list of the nested TimeCalc class, so
 * they are shared rather than held per instance. Callers add an entry with
 * AddEveryDelegateToTimeCalc by enum, string or generated key, and drop it with
 * RemoveFromTimeCalc. Nothing advances by itself: Tick must be called regularly, and only Tick
 * fires the callback after its first, immediate call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 倒计时事件管理
/// </summary>
public class CountDownTimeManager : com.bribevex.Common.Singleton<CountDownTimeManager>
{
    public delegate void TimeCalcIntDelegate(int x);


    /// <summary>
    /// Real time of the last Tick that did work. It starts at 0, so the first Tick after more than
    /// one second of runtime goes ahead.
    /// </summary>
    private float _timeCalcLastTime;

    #region CountDown


    private void StopCalc(string key)
    {
        if (!TimeCalc.ContainsKey(key))
            return;

        TimeCalc.GetTimeCalc(key).IsOverTime = true;
        // A negative StartTime is the stopped marker: GetCalcTime then returns -1, and Tick skips
        // the entry.
        TimeCalc.GetTimeCalc(key).StartTime = -1f;
    }

    /// <summary>
    /// 获取倒计时时间
    /// </summary>
    /// <returns>-1 表示关键字不存在或当前计时已停止</returns>
    public float GetCalcTime(string key)
    {
        if (!TimeCalc.ContainsKey(key))
        {
            return -1f;
        }

        // Returns seconds elapsed since the start, not seconds left. For example, an entry started
        // at 10.0 and read at 13.5 gives 3.5.
        return TimeCalc.GetTimeCalc(key).StartTime < 0 ? -1f : (Time.realtimeSinceStartup - TimeCalc.GetTimeCalc(key).StartTime);
    }

    /// <summary>
    /// 是否存在该Key
    /// </summary>
    private bool IsTimeCalcKeyExist(string key)
    {
        return TimeCalc.ContainsKey(key);
    }

    public bool AddEveryDelegateToTimeCalc(CountDownTimeDefine.CountDownType key, float duration, TimeCalcIntDelegate intDelegate = null)
    {
        return AddEveryDelegateToTimeCalc(key.ToString(), duration, intDelegate);
    }

    /// <summary>
    /// 每秒执行一次
    /// </summary>
    /// <param name="intDelegate">请在方法内调用 UpdateLabel();</param>
    public bool AddEveryDelegateToTimeCalc(string key, float duration, TimeCalcIntDelegate intDelegate = null)
    {
        //已存在则先删除
        if (IsTimeCalcKeyExist(key))
            RemoveFromTimeCalc(key);

        if (TimeCalc.ContainsKey(key))
            return false;

        //添加后立即执行一次该代理
        if (intDelegate != null)
        {
            // The callback receives the duration truncated to whole seconds (9.8 gives 9). It runs
            // before the duration check, so it still runs once when no entry ends up being added.
            intDelegate((int)duration);
        }

        // Zero or negative durations stop here. Any old entry with this key was already removed
        // above, so the key is left with no entry.
        if (duration <= 0)
        {
            return false;
        }

        // Entries are created stopped, and StartCalc starts them at once. DelegateMode 1 is the
        // only mode Tick picks up.
        TimeCalc.TimeCalcList.Add(new TimeCalc
        {
            key = key,
            IsOverTime = true,
            StartTime = -1,
            OverTimeDuration = duration,
            TimeCalcInt_Delegate = intDelegate,
            DelegateMode = 1
        });

        StartCalc(key);

        return true;
    }

    /// <summary>
    /// 每秒执行一次
    /// </summary>
    /// <param name="intDelegate">请在方法内调用 UpdateLabel();</param>
    public string AddEveryDelegateToTimeCalc(float duration, TimeCalcIntDelegate intDelegate = null)
    {
        var key =
            com.bribevex.ManagerMediator.GuidGenerator.GenerateGUID(com.bribevex.Common.ObjectType.CountDown)
                .ToString();

        // The result of the inner call is ignored, so the generated key is returned even when no
        // entry was added.
        AddEveryDelegateToTimeCalc(key, duration, intDelegate);

        return key;
    }

    /// <summary>
    /// 计时开始
    /// </summary>
    private void StartCalc(string key)
    {
        if (!TimeCalc.ContainsKey(key))
            return;

        TimeCalc.GetTimeCalc(key).IsOverTime = false;
        TimeCalc.GetTimeCalc(key).StartTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 移除key
    /// </summary>
    public bool RemoveFromTimeCalc(CountDownTimeDefine.CountDownType key)
    {
        return RemoveFromTimeCalc(key.ToString());
    }

    /// <summary>
    /// 移除key
    /// </summary>
    public bool RemoveFromTimeCalc(string key)
    {
        // Returns false when the key is absent. The enum overload uses the member name as the key.
        StopCalc(key);

        if (!TimeCalc.ContainsKey(key))
            return false;

        TimeCalc.TimeCalcList.Remove(TimeCalc.GetTimeCalc(key));

        return true;
    }

    /// <summary>
    /// 每次Update都会调用该方法
    /// </summary>
    public void Tick(float deltaTimeInSecond)
    {
        // Runs only when more than one real second has passed since the last pass. Because it uses
        // Time.realtimeSinceStartup, Time.timeScale has no effect on it.
        if ((Time.realtimeSinceStartup - _timeCalcLastTime) <= 1f)
            return;

        // Running entries are copied out before any callback runs, so a callback can add or remove
        // entries without breaking the loop over the shared list.
        var runningCalcs = new List<TimeCalc>();

        foreach (var item in TimeCalc.TimeCalcList)
        {
            if (item.DelegateMode == 1 && (item.StartTime >= 0) && !item.IsOverTime)
                runningCalcs.Add(item);
        }

        for (var i = 0; i < runningCalcs.Count; i++)
        {
            // An entry past its duration is marked over but still gets this last callback,
            // receiving 0 after the Max clamp. Later passes skip it, but it stays in the list
            // until it is removed.
            if (Time.realtimeSinceStartup - runningCalcs[i].StartTime > runningCalcs[i].OverTimeDuration)
            {
                runningCalcs[i].IsOverTime = true;
            }

            if (runningCalcs[i].TimeCalcInt_Delegate != null)
            {
                // Both values are truncated before subtracting. For example, duration 10 with 3.7
                // seconds elapsed gives 10 - 3 = 7, and 10.4 seconds elapsed gives 0.
                runningCalcs[i].TimeCalcInt_Delegate.Invoke(Mathf.Max(0, (int)runningCalcs[i].OverTimeDuration - (int)GetCalcTime(runningCalcs[i].key)));
            }
        }

        // The time is stamped after the pass, so with Tick called every frame, callbacks land
        // slightly more than a second apart.
        _timeCalcLastTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// One countdown entry. Lookups scan the static TimeCalcList by key, and the first match wins.
    /// </summary>
    private class TimeCalc
    {
        public static readonly List<TimeCalc> TimeCalcList = new List<TimeCalc>();

        public string key;
        public bool IsOverTime;
        public float StartTime;
        public float OverTimeDuration;
        public int DelegateMode;//0--每轮结束执行一次 ， 1 -- 每Tick 执行一次 
        public TimeCalcIntDelegate TimeCalcInt_Delegate;

        public TimeCalc(string key)
        {
            this.key = key;
        }

        public static bool ContainsKey(string key)
        {
            for (var i = 0; i < TimeCalcList.Count; i++)
                if (TimeCalcList[i].key == key)
                    return true;
            return false;
        }

        public static TimeCalc GetTimeCalc(string key)
        {
            // Returns null for an unknown key; the manager's callers check ContainsKey before
            // using the result.
            if (!ContainsKey(key))
                return null;

            for (var i = 0; i < TimeCalcList.Count; i++)
            {
                var task = TimeCalcList[i];

                if (task.key == key)
                    return task;
            }

            return null;
        }

        public TimeCalc()
        {
        }
    }


    #endregion
}
