/*
 * Loads a hot-fix patch into IFix's PatchManager when the file at PathUtils.InjectFixCodePath
 * exists, and only logs when it does not.
 */
using System.IO;
using com.bribevex.Common;
using IFix.Core;

namespace IFix
{
    /// <summary>
    /// 热更新补丁：有补丁文件时加载
    /// </summary>
    public class InjectFix
    {
        public void Inject()
        {
            if (!File.Exists(PathUtils.InjectFixCodePath))
            {
                LogManager.Log("no patch ", PathUtils.InjectFixCodePath);
                return;
            }
            // The using block closes the file once PatchManager.Load returns.
            using (FileStream stream = File.OpenRead(PathUtils.InjectFixCodePath))
            {
                PatchManager.Load(stream);
            }
        }
    }
}
