using System;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 配置里的一个场景点位
    /// </summary>
    [Serializable]
    public class PointData
    {
    }
}
