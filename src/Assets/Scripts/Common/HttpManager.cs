/*
 * Uploads compressed log archives and downloads remote text, both as coroutines started through
 * ContextEntranceUtils. UploadLogFiles sets _isUploading as a guard, then WWWUpload waits for
 * LogManager to compress the logs and posts up to UploadLogMaxNum zip files in one form. On
 * success it deletes what was sent and leaves the rest for a later call. DownloadFile fetches a
 * URL and hands the response text to a callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

namespace com.bribevex {
	namespace Common {
		public class HttpManager
		{
			/// <summary>
			/// Cap on zip files per request; any extra files wait on disk for the next upload.
			/// </summary>
			const int UploadLogMaxNum = 5;
			bool _isUploading;
			public void UploadLogFiles()
			{
				// one upload at a time: a second would send and delete the first's files
				if (_isUploading)
				{
					return;
				}
				_isUploading = true;
				ContextEntranceUtils.StaticStartCoroutine(WWWUpload());
			}

			IEnumerator WWWUpload()
			{
				yield return Singleton<LogManager>.Instance.CompressAllLogFiles();
				string[] files = Singleton<LogManager>.Instance.GetLogZipFiles();
				if (files != null && files.Length > 0)
				{
					WWWForm form = new WWWForm();
					// With 7 zips, files 0 to 4 are sent as fields file0 to file4, and files 5 and
					// 6 stay on disk.
					for (int i = 0; i < files.Length && i < UploadLogMaxNum; i++)
					{
						form.AddBinaryData("file" + i, File.ReadAllBytes(files[i]), Path.GetFileName(files[i]));
					}
					WWW www = new WWW(ManagerMediator.ConfigManager.ClientConfig.UploadServerBaseURL, form);
					yield return www;
					if (string.IsNullOrEmpty(www.error))
					{
						if (files.Length <= UploadLogMaxNum)
						{
							Singleton<LogManager>.Instance.DeleteLogZipFiles();
						}
						else
						{
							// 只删已上传的，其余的下次再传
							for (int i = 0; i < UploadLogMaxNum; i++)
							{
								File.Delete(files[i]);
							}
						}
					}
					else
					{
						LogManager.LogError(www.error);
					}
				}
				// Reached after a success, a failed request or an empty file list, so a later
				// UploadLogFiles can start again.
				_isUploading = false;
			}

			public void DownloadFile(string remoteConfigUrl, Action<string> action)
			{
				ContextEntranceUtils.StaticStartCoroutine(WWWDownload(remoteConfigUrl, action));
			}

			IEnumerator WWWDownload(string remoteConfigUrl, Action<string> action)
			{
				WWW www = new WWW(remoteConfigUrl);

		        yield return www;
		        
		        // An empty body counts as a failure, so the callback never receives an empty
		        // string.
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
