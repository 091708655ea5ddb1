/*
 * Holds timed, conditional and repeating callbacks that fire only when Tick is called with elapsed
 * seconds. The DelayAction overloads and LoopAction each add a Task record, and Tick counts it
 * down or polls it, invokes its action, then reschedules or drops it. Tasks can carry a group so
 * StopGroup removes them together before they fire.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 延时任务队列：延时、条件满足时、循环执行，可按组停止
    /// </summary>
    public class TaskQueueManager
    {
        /// <summary>
        /// A pending callback; a set Condition replaces the timer, and Interval is only used when
        /// RemainCount starts above one.
        /// </summary>
        private class Task
        {
            public Action Action;
            public float WaitTime;
            public Func<bool> Condition;
            public Func<float> Interval;
            /// <summary>
            /// Defaults to a single run, so one-shot and conditional tasks are removed the first
            /// time they fire.
            /// </summary>
            public int RemainCount = 1;
            public string Group;
        }

        private readonly List<Task> _tasks = new List<Task>();

        private void Add(Task task)
        {
            _tasks.Add(task);
        }

        /// <summary>
        /// delayTime秒后执行action
        /// </summary>
        public void DelayAction(Action action, float delayTime, string group = null)
        {
            Add(new Task { Action = action, WaitTime = delayTime, Group = group });
        }

        /// <summary>
        /// 立即执行startAction，delayTime秒后执行endAction
        /// </summary>
        public void DelayAction(Action startAction, Action endAction, float delayTime, string group = null)
        {
            startAction?.Invoke();
            DelayAction(endAction, delayTime, group);
        }

        /// <summary>
        /// condition成立时执行action
        /// </summary>
        public void DelayAction(Action action, Func<bool> condition, string group = null)
        {
            Add(new Task { Action = action, Condition = condition, Group = group });
        }

        /// <summary>
        /// 每隔interval()秒执行一次action，共count次
        /// </summary>
        public void LoopAction(Action action, Func<float> interval, bool isExecuteImmediately, string group, int count)
        {
            if (isExecuteImmediately)
            {
                action();
                // A count of 1 with immediate execution leaves 0, so nothing is queued; a count of
                // 0 or less without it runs nothing.
                count--;
            }
            if (count > 0)
            {
                // The first wait is read from interval now; later waits call it again each time
                // the task fires.
                Add(new Task { Action = action, WaitTime = interval(), Interval = interval, RemainCount = count, Group = group });
            }
        }

        public void StopGroup(string group)
        {
            // Tasks added without a group have a null Group, so passing null removes all of them.
            _tasks.RemoveAll(task => task.Group == group);
        }

        public void Tick(float deltaTimeInSecond)
        {
            // Iterates a copy so actions may add or stop tasks during the loop.
            foreach (Task task in _tasks.ToArray())
            {
                // Skips tasks that an earlier action in this same Tick removed, for example
                // through StopGroup.
                if (!_tasks.Contains(task))
                {
                    continue;
                }
                if (null != task.Condition)
                {
                    if (!task.Condition())
                    {
                        continue;
                    }
                }
                else
                {
                    task.WaitTime -= deltaTimeInSecond;
                    if (task.WaitTime > 0f)
                    {
                        continue;
                    }
                }
                if (--task.RemainCount > 0)
                {
                    // Adding keeps the overshoot: with interval 1, WaitTime -0.2 becomes 0.8. A
                    // 3.5 second tick from 1 gives -1.5 after adding, so the task fires again next
                    // Tick; it fires at most once per Tick.
                    task.WaitTime += task.Interval();
                }
                else
                {
                    // Removed before the action runs, so a throwing action is still dropped.
                    _tasks.Remove(task);
                }
                try
                {
                    task.Action?.Invoke();
                }
                catch (Exception e)
                {
                    // Failures are logged and the loop goes on with the remaining tasks.
                    LogManager.LogException(e);
                }
            }
        }
    }
}
