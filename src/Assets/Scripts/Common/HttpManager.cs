using UnityEngine;
using System;
using System.Collections;

namespace com.bribevex {
	namespace Common {
		public class HttpManager
		{
			const int UploadLogMaxNum = 5;
			public void UploadLogFiles()
			{
				ContextEntranceUtils.StaticStartCoroutine(WWWUpload());
			}

			IEnumerator WWWUpload()
			{
				yield return Singleton<LogManager>.Instance.CompressAllLogFiles();
			}

			public void DownloadFile(string remoteConfigUrl, Action<string> action)
			{
				ContextEntranceUtils.StaticStartCoroutine(WWWDownload(remoteConfigUrl, action));
			}

			IEnumerator WWWDownload(string remoteConfigUrl, Action<string> action)
			{
				WWW www = new WWW(remoteConfigUrl);

		        yield return www;
		        
		        if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
		        {
		            LogManager.LogError(www.error);
                    yield break;
		        }
		        
		        try
		        {
		            if (action != null)
                    {
                        action(www.text);
                    }
		        }
		        catch (Exception e)
		        {
		            LogManager.LogError(e);
		        }
		        
			}
		}
	}
}
