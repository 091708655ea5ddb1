/*
 * Holds the data for one guide step: group and step numbers, target Transform, offsets, tip text,
 * flags and an optional callback. GuideManager stores and looks up steps by group and step.
 */
using System;
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 新手引导的一步：group组第step步，指向obj（为null时为拖动合成引导），点击后执行callBack
    /// </summary>
    public class GuideStep
    {
        public int group;
        public int step;
        public int type;
        public bool isMask;
        public Transform obj;
        public bool isForce;
        public Vector3 offset;
        public Vector3 uiOffset;
        public string tip;
        public Action callBack;

        /// <summary>
        /// callBack defaults to null, so a step can be built without any action.
        /// </summary>
        public GuideStep(int group, int step, int type, bool isMask, Transform obj, bool isForce, Vector3 offset, Vector3 uiOffset, string tip, Action callBack = null)
        {
            this.group = group;
            this.step = step;
            this.type = type;
            this.isMask = isMask;
            this.obj = obj;
            this.isForce = isForce;
            this.offset = offset;
            this.uiOffset = uiOffset;
            this.tip = tip;
            this.callBack = callBack;
        }

        /// <summary>
        /// The other fields keep their defaults: obj, tip and callBack are null, the offsets are
        /// zero and the flags are false.
        /// </summary>
        public GuideStep(int group, int step)
        {
            this.group = group;
            this.step = step;
        }
    }
}
