namespace com.bribevex.SDK
{
    // 加载方式
    public enum LoaderMode
    {
        /// <summary>
        /// Async is 0, so an unset loader mode means asynchronous loading.
        /// </summary>
        Async,      // 异步加载
        Sync,       // 同步加载
    }
}
