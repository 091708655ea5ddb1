using UnityEngine;

namespace com.bribevex.SDK
{
    // 只是一个枚举 AssetBundle 文件后缀的参考
    // 实际加载后不区分 AssetBundle 的来源，只专注加载中资源中的预设
    public enum ResourceQuality
    {
        /// <summary>
        /// Members are declared out of bit order: Hd is 1, Sd is 2 and Ld is 4; no member is 0.
        /// </summary>
        Sd = 1 << 1,   // 标清 Standard definition
        Hd = 1 << 0,   // 高清 High definition
        Ld = 1 << 2,   // 流畅 Low definition
    }
}
