namespace com.bribevex.Common
{
    /// <summary>
    /// 主线程节点：MessageManager.Init时在主线程上创建（Http回包由NetworkManager缓存、MessageManager.Update取出）
    /// </summary>
    public class UnityMainThreadDispatcher : SingletonMonoBehaviour<UnityMainThreadDispatcher>
    {
    }
}
