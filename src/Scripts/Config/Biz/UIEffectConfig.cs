using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 界面特效配置（游戏中没有读取的字段）
    /// </summary>
    [Serializable]
    public class UIEffectConfig : JsonData
    {
    }
}
