/*
 * Static slots for the entry type and root behaviour, letting static code start and stop
 * coroutines on that root.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex
{
    /// <summary>
    /// 游戏入口：入口类型与根节点，协程挂在根节点上运行
    /// </summary>
    public static class ContextEntranceUtils
    {
        public static Entrance Entrance;
        public static MonoBehaviour EntranceRoot;

        /// <summary>
        /// 壳（启动界面）可以销毁了
        /// </summary>
        public static bool CanShellDestory;

        public static Coroutine StaticStartCoroutine(IEnumerator routine)
        {
            // EntranceRoot must be assigned first; coroutines end when the root object is
            // deactivated or destroyed.
            return EntranceRoot.StartCoroutine(routine);
        }

        public static void StaticStopCoroutine(Coroutine routine)
        {
            // A null routine or root is ignored.
            if (null != routine && null != EntranceRoot)
            {
                EntranceRoot.StopCoroutine(routine);
            }
        }
    }
}
