/*
 * Fetches a URL into a file on a thread-pool task and reports the outcome through flags that the
 * caller polls. Load starts Download without awaiting it and returns the loader at once. Download
 * repeats the whole request up to retryCount + 1 times, writes the bytes, and sets IsSuccess on
 * the first success and IsError and IsCompleted after the loop.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 下载文件到本地路径，失败时重试；进度回调(总长度, 已下载)
    /// </summary>
    public class RHttpDownloader : AbstractResourceLoader, IDisposable
    {
        /// <summary>
        /// One client shared by every downloader instance; Dispose leaves it alone.
        /// </summary>
        private static readonly HttpClient s_Client = new HttpClient();

        public bool IsError { get; private set; }

        public static RHttpDownloader Load(string url, string savePath, Action<long, long> progress, bool isAppend, int retryCount)
        {
            RHttpDownloader loader = new RHttpDownloader();
            Task.Run(() => loader.Download(url, savePath, progress, isAppend, retryCount));
            return loader;
        }

        private async Task Download(string url, string savePath, Action<long, long> progress, bool isAppend, int retryCount)
        {
            // The bound is inclusive: retryCount 2 allows three attempts, and a success breaks out
            // early.
            for (int i = 0; i <= retryCount; i++)
            {
                try
                {
                    byte[] bytes = await s_Client.GetByteArrayAsync(url).ConfigureAwait(false);
                    // The body is already read in full here, so progress fires once per success
                    // with the total equal to the downloaded amount.
                    progress?.Invoke(bytes.Length, bytes.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                    if (isAppend)
                    {
                        File.AppendAllBytes(savePath, bytes);
                    }
                    else
                    {
                        File.WriteAllBytes(savePath, bytes);
                    }
                    IsSuccess = true;
                    break;
                }
                catch (Exception e)
                {
                    // An exception from the fetch, the directory creation or the write is logged,
                    // and the next attempt starts.
                    LogManager.LogWarning("download failed ", url, " ", e.Message);
                }
            }
            IsError = !IsSuccess;
            IsCompleted = true;
        }

        public void Dispose()
        {
        }
    }
}
