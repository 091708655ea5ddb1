using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 副本地图配置（游戏中没有读取的字段）
    /// </summary>
    [Serializable]
    public class FuBenStageMapToolsData : JsonData
    {
    }
}
