/*
 * Base for loaders exposing completion and success flags, a coroutine that waits for completion,
 * and a release hook.
 */
using System.Collections;
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 资源加载器基类（资源在Resources下，路径可带扩展名）
    /// </summary>
    public abstract class AbstractResourceLoader
    {
        public bool IsCompleted { get; protected set; }
        public bool IsSuccess { get; protected set; }

        public IEnumerator WaitForCompleteAsync()
        {
            // Checks once per frame; a loader already complete ends without yielding.
            while (!IsCompleted)
            {
                yield return null;
            }
        }

        protected virtual void OnRelease()
        {
        }

        public static void Release<T>(ref T loader) where T : AbstractResourceLoader
        {
            if (null != loader)
            {
                // The caller's variable is cleared after OnRelease, so the same loader is not
                // released twice through it; null is a no-op.
                loader.OnRelease();
                loader = null;
            }
        }

        protected static string ResourcePath(string path)
        {
            // Resources.Load takes paths without file extensions.
            return PathUtils.GetPathWithoutExtension(path);
        }
    }
}
