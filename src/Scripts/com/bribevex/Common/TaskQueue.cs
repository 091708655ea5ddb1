/*
 * Runs registered completion checks one after another as a coroutine, waiting each frame until the
 * current check returns true and then updating ProcessedPercent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 加载任务队列：按顺序等每个任务完成，记录完成的比例
    /// </summary>
    public class TaskQueue
    {
        private readonly List<Func<bool>> _tasks = new List<Func<bool>>();

        public float ProcessedPercent { get; set; }

        public void Add(Func<bool> isDone)
        {
            _tasks.Add(isDone);
        }

        public IEnumerator ProcessAsync()
        {
            for (int i = 0; i < _tasks.Count; i++)
            {
                yield return new WaitUntil(_tasks[i]);
                // Four checks give 0.25, 0.5, 0.75 and 1; an empty queue leaves the value
                // untouched.
                ProcessedPercent = (i + 1f) / _tasks.Count;
            }
        }
    }
}
