using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 场景配置（游戏中没有读取的字段）
    /// </summary>
    [Serializable]
    public class SceneConfig : JsonData
    {
    }
}
