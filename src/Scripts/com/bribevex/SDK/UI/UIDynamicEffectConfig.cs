/*
 * Serializable list of effect entries looked up by name. Find returns the first entry whose Name
 * matches exactly, or null when none does.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 动效配置
    /// </summary>
    [Serializable]
    public class UIDynamicEffectConfig : JsonData
    {
        public List<UIDynamicEffectControllerData> Effects = new List<UIDynamicEffectControllerData>();

        public UIDynamicEffectControllerData Find(string name)
        {
            return Effects.Find(data => data.Name == name);
        }
    }
}
