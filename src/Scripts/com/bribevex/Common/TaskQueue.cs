namespace com.bribevex.Common
{
    /// <summary>
    /// 加载任务队列的进度
    /// </summary>
    public class TaskQueue
    {
        public float ProcessedPercent { get; set; }
    }
}
