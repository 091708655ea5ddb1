using System.Collections;
using com.bribevex.Common;

namespace com.bribevex.shell
{
    /// <summary>
    /// 壳：进入游戏前下载应用信息和补丁（失败后重试时从这里重新开始）
    /// </summary>
    public class Shell : UnitySingletonPersistent<Shell>
    {
        public IEnumerator InitNext()
        {
            yield return DownloadManager.Instance.StartToDownloadAsync();
        }
    }
}
