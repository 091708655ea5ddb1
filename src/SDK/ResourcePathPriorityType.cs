namespace com.bribevex.SDK
{
    // 下载一些外部资源（当前只资源）时，资源存储路径优先级策略
    public enum ResourcePathPriorityType
    {
        Invalid = 0,
        /// <summary>
        /// The values are the single bits 1 and 2, so both priorities can be combined; 0 is
        /// Invalid.
        /// </summary>
        InAppPathPriority = 1 << 0,     // 优先 IntAppPath
        PersistentDataPathPriority = 1 << 1,    // 优先 PersistentDataPath
    }
}
