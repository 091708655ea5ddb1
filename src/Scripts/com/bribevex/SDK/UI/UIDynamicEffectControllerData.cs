/*
 * One effect entry as read into UIDynamicEffectConfig. The manager passes LifeTime on to the
 * controller whenever Open gets a negative lifetime.
 */
using System;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 一种动效的配置：名字、预设、生命周期（0为一直存在）
    /// </summary>
    [Serializable]
    public class UIDynamicEffectControllerData
    {
        public string Name;
        public string PrefabPath;
        public float LifeTime;
    }
}
