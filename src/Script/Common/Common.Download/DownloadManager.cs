/*
 * Runs the shell's startup downloads: it fetches an app info file and an announcement file from
 * remote URLs, and it defines a staged patch pipeline. That pipeline downloads a patch version
 * list, picks the patch files that come after the current resource version, downloads them to a
 * temp folder, then decompresses and unpacks them into the archive. Each stage is a dispatcher
 * object keyed by DownloadState, and stages pass data to each other through fields of the owning
 * DownloadManager: _tempPatchVersion, then _tempPatchNameDownloadList, then _tempPatchDownloaded.
 * Dispatchers report their outcome through IsFinished and IsFailed, which OnSucceed and OnFail
 * set. The manager also decides on a forced reinstall, deletes archive folders of other app
 * versions and maps project paths to library file names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;
using com.bribevex.nativecode;
using com.bribevex.ChannelSDK;
using Version = com.bribevex.Common.Version;

namespace com.bribevex.shell
{
	public class DownloadManager : UnitySingletonPersistent<DownloadManager>
	{
		/// <summary>
		/// Declaration order is also the stage order, since Enum.GetValues returns the values in
		/// ascending numeric order.
		/// </summary>
		public enum DownloadState
		{
			DownLoadingAppInfo,
			DownloadingPatchVersion,
			HandlingPatchVersion,
			DownloadingPatch,
			HandlingPatch,
			DownloadingServerList,
			DownloadingAffiche
		}
		
		/// <summary>
		/// Maps each stage to the dispatcher that runs it; Awake builds it, and the public entry
		/// points look stages up here by key.
		/// </summary>
		private Dictionary<DownloadState,IDownloadStateDispatcher> _dispatcheres;

		/// <summary>
		/// Set by HandlingPatchVersionStateDispatcher when any patch still to apply has its
		/// ContainBytes flag set.
		/// </summary>
		public bool _isNeedRestart;
		

		#region PatchVersion

		private PatchVersion _currentPatchVersion;
		/// <summary>
		/// Parsed from the freshly downloaded patchversion.json in the temp folder; it stays null
		/// until that download succeeds.
		/// </summary>
		private PatchVersion _tempPatchVersion;
		private const string PatchVersionFileName = "patchversion.json";
		private string _patchVersionFilePath;
		private string _tempPatchVersionPath;

		#endregion
		
		#region Patches

		/// <summary>
		/// Patch file names still to fetch, in the order given by PatchFiles; the list is cleared
		/// and refilled each time patch versions are handled.
		/// </summary>
		private readonly List<string> _tempPatchNameDownloadList = new List<string>();
		private string _tempPatchBasePath;
		/// <summary>
		/// Full local paths of patches that downloaded without error, in download order; the
		/// decompress stage reads them back.
		/// </summary>
		private readonly List<string> _tempPatchDownloaded = new List<string>();

		#endregion
		
		/// <summary>
		/// Appends a query value from local time to the millisecond (17 digits), so each request
		/// URL differs from the last.
		/// </summary>
		private string _nowTime => "?t=" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
		/// <summary>
		/// Uses the CDN base from the loaded app info config when both that config and its URL are
		/// non-null; otherwise it falls back to the client config's URL.
		/// </summary>
		private string _cdnServerBaseURL => (ConfigManager.AppInfoConfig != null && ConfigManager.AppInfoConfig.CDNServerBaseURL != null)
			? ConfigManager.AppInfoConfig.CDNServerBaseURL
			: Singleton<DataManager>.Instance.ConfigManager.ClientConfig.CDNServerBaseURL;
		private string _downloadServerBaseURL => "";
		
		/// <summary>
		/// Builds the path &lt;cdn&gt;/patch/&lt;platform&gt;/&lt;app version&gt;, so each platform
		/// and app version reads its own patch tree.
		/// </summary>
		private string _patchBaseUrl => PathUtils.CombinePath(_cdnServerBaseURL, "patch", UnitySingletonPersistent<PlatformDevice>.Instance.Platform, Version.GetAndroidAppVersion());
		private string _patchVersionUrl => PathUtils.CombinePath(_patchBaseUrl, PatchVersionFileName);
		private string _patchFileBaseUrl => PathUtils.CombinePath(_patchBaseUrl, "patches");

		private string _configUrl => PathUtils.CombinePath(_downloadServerBaseURL, "idiom", "config", "Android");
		
		/// <summary>
		/// The server list URL and the announcement URL both get the time query so they change on
		/// every read.
		/// </summary>
		private string _serverListUrl => PathUtils.CombinePath(_configUrl, PathUtils.ServerListFileName) + _nowTime;
		private string _afficheUrl => PathUtils.CombinePath(_configUrl, PathUtils.AfficheFileName) + _nowTime;
		
		
		private string _appInfoUrl => PathUtils.CombinePath(_cdnServerBaseURL, "appinfo.json") + _nowTime;

		private bool _isUpdatePatchSuccessfully;

		/// <summary>
		/// Loads config first, because the URL properties read ConfigManager. The table is then
		/// built with the app info and announcement dispatchers, and the file paths are fixed: the
		/// archive copy of patchversion.json, its temp download copy and the temp patch folder.
		/// </summary>
		private void Awake()
		{
			ConfigManager.LoadPriority();
			_dispatcheres = new Dictionary<DownloadState,IDownloadStateDispatcher>
			{
				{DownloadState.DownLoadingAppInfo, new DownloadingAppInfoStateDispatcher(this)},
				{DownloadState.DownloadingAffiche, new DownloadingAfficheStateDispatcher(this)}
			};

			_patchVersionFilePath = PathUtils.CombinePath(PathUtils.ArchivePath, PatchVersionFileName);
			_tempPatchVersionPath = PathUtils.CombinePath(PathUtils.TempPath, PatchVersionFileName);
			_tempPatchBasePath = PathUtils.TempPath;
		}

		/// <summary>
		/// Exposes the entrance root MonoBehaviour as the host for coroutines.
		/// </summary>
		public MonoBehaviour CoroutineBehaviour => ContextEntranceUtils.EntranceRoot;

		/// <summary>
		/// Shows the loading UI before the app info download so the user sees progress while the
		/// request runs.
		/// </summary>
		public IEnumerator StartToDownloadAsync()
		{
			Singleton<UIManager>.Instance.ShellLoadingUiView.Show();
			yield return DownloadAppInfo();
		}

		private IEnumerator CheckBytesPatch()
		{
			if (!_isUpdatePatchSuccessfully || !_isNeedRestart)
			{
				yield break;
			}
			Singleton<UIManager>.Instance.ShellMessageBoxUiView.Show(ShellTextDictType.BytesPatch,
                isConfirm =>
                {
                    if (isConfirm)
                        UnitySingletonPersistent<PlatformDevice>.Instance.RestartApp();
                    else
                        UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
                });
			yield return new WaitWhile(() => true);
		}

		/// <summary>
		/// Runs the app info dispatcher to completion. It then calls LoadPriority again, after the
		/// file at PathUtils.AppInfoFilePath has been rewritten.
		/// </summary>
		private IEnumerator DownloadAppInfo()
		{
			var dispatcher = _dispatcheres[DownloadState.DownLoadingAppInfo];
			yield return dispatcher.ProcessAsync();
			ConfigManager.LoadPriority();
		}

		/// <summary>
		/// Public entry for the announcement download, which runs as its own step outside the
		/// staged order.
		/// </summary>
		public IEnumerator DownloadAffiche()
		{
			var dispatcher = _dispatcheres[DownloadState.DownloadingAffiche];
			yield return dispatcher.ProcessAsync();
		}

		private IEnumerator DispatchStateOneByOneAsync()
		{
			Singleton<UIManager>.Instance.ShellLoadingUiView.HideProgress();
			
			bool isSkip = false;
			foreach (DownloadState state in Enum.GetValues(typeof(DownloadState)))
			{
				if (state.Equals(DownloadState.DownLoadingAppInfo) || state.Equals(DownloadState.DownloadingAffiche))
				{
					continue;
				}
				LogManager.LogFormat("DownloadManager {0}!", state);
				if (!_dispatcheres.TryGetValue(state, out var dispatcher)) 
				{
					isSkip = true;
					LogManager.LogError("无效的状态", state);
					continue;
				}
                if (dispatcher == null) 
				{
					isSkip = true;
					LogManager.LogError("未注册的状态", state);
					continue;
				}
                if (isSkip && dispatcher.IsSkipAfterFailure)
				{
					LogManager.LogError(state, "的上一个状态处理失败了");
					continue;
				}
				yield return dispatcher.ProcessAsync();
				isSkip = dispatcher.IsFailed;
			}
			Singleton<UIManager>.Instance.ShellLoadingUiView.HideProgress();
		}

		/// <summary>
		/// Returns true and shows a blocking message box when IsRenewInstall reports a forced
		/// update. Declining quits the app. Confirming opens the app download URL in the browser
		/// when the config asks for a browser update; it quits instead if that URL is null or
		/// empty. Otherwise it hands off to the native update call.
		/// </summary>
		public bool CheckRenewInstall()
		{
			if (IsRenewInstall())
			{
				
				Singleton<UIManager>.Instance.ShellLoadingUiView.HideProgress();
				Singleton<UIManager>.Instance.ShellMessageBoxUiView.Show(ConfigManager.AppInfoConfig.GetAppDownloadInfo(),
					isConfirm =>
					{
						
						if (!isConfirm) UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
						else
						{
							{
								if (ConfigManager.AppInfoConfig.IsUpdateByBrowser())
								{
									var url = ConfigManager.AppInfoConfig.GetAppDownloadUrl();
									if (string.IsNullOrEmpty(url))
									{
										UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
									}
									else
										NativeCodeGlobalInterface.UpdateByBrowser(url);
								}
								else
									NativeCodeGlobalInterface.ToUpdate();
							}
						}
					});
				return true;
			}
			return false;
		}

		/// <summary>
		/// Requires three things together: the installed version number is below the app info
		/// version, the force flag is set, and the build is not a debug build. Example: installed
		/// 3, remote 4, forced, release build gives true; the same numbers in a debug build give
		/// false.
		/// </summary>
		public static bool IsRenewInstall()
		{
			var versionNum = Version.GetVersionNum();
			var version = ConfigManager.AppInfoConfig.GetAppVersion();
			var forceUpdate = ConfigManager.AppInfoConfig.IsForceUpdate();
			LogManager.LogWarning(versionNum + "  " + version + "   " + forceUpdate );
			return versionNum < version && forceUpdate && !Debug.isDebugBuild;
		}

		/// <summary>
		/// Deletes every child folder of the archive root whose name differs from the current app
		/// version string, so only the current version's resources stay. If the root folder does
		/// not exist, it returns at once.
		/// </summary>
		public void DeleteOldResource()
		{
			if (!Directory.Exists(PathUtils.ArchivePath)) return;
			var dirs = PathUtils.GetChildDirectorys(PathUtils.ArchivePath);
			foreach (var dir in dirs)
			{
				if (!dir.Name.Equals(Version.GetAndroidAppVersion()))
				{
					PathUtils.DirectoryDelete(dir.FullName, true);
				}
			}
		}

		public static readonly string[] ManagedLibrary = new[]
		{
			"Assembly-CSharp"
		};

		public static readonly string[] UnmanagedLibrary = new[]
		{
			""
		};
		
		/// <summary>
		/// Compares the file name without its extension, ignoring case, against the managed names
		/// first and then the unmanaged ones. Example: "Scripts/Assembly-CSharp.csproj" matches and
		/// becomes "Scripts/Assembly-CSharp.dll", since ChangeExtension adds the dot itself. A path
		/// with no match is returned unchanged.
		/// </summary>
		public static string GetLibraryNameFromProjectPath(string projectPath)
		{
			string fileName = Path.GetFileNameWithoutExtension(projectPath);

			foreach (string possibleLibName in ManagedLibrary)
			{
				if (string.Compare(fileName, possibleLibName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return Path.ChangeExtension(projectPath, "dll");
				}
			}

			foreach (string possibleLibName in UnmanagedLibrary)
			{
				if (string.Compare(fileName, possibleLibName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return Path.ChangeExtension(projectPath, ".so");
				}
			}

			return projectPath;
		}

		#region DownloadStateDispatcher
		/// <summary>
		/// Contract for one download stage: ProcessAsync does the work as a coroutine, and the
		/// flags report progress. IsSkipAfterFailure marks a stage that may be passed over when the
		/// stage before it failed.
		/// </summary>
		public interface IDownloadStateDispatcher
		{
			DownloadManager Manager { get; }
			DownloadState State { get; }
			bool IsStarted { get; }
			bool IsFinished { get; }
			bool IsFailed { get; }
			bool IsSkipAfterFailure { get; }
			IEnumerator ProcessAsync();
		}

		public abstract class AbstractDownloadStateDispatcher : IDownloadStateDispatcher
		{
			public DownloadManager Manager { get; private set; }

			public DownloadState State { get; private set; }

			public bool IsStarted { get; protected set; }
			public bool IsFinished { get; protected set; }
			public bool IsFailed { get; protected set; }
			public bool IsSkipAfterFailure { get; protected set; }

			/// <summary>
			/// IsFailed starts true, so a dispatcher that has not run yet, or was never started,
			/// reads as failed until OnSucceed clears it.
			/// </summary>
			protected AbstractDownloadStateDispatcher(DownloadManager manager, DownloadState state)
			{
				Manager = manager;
				State = state;
				IsStarted = false;
				IsFinished = false;
				IsFailed = true;
			}
			
			/// <summary>
			/// The base does nothing except wait one frame; each concrete stage overrides it.
			/// </summary>
			public virtual IEnumerator ProcessAsync()
			{
				yield return null;
			}

			protected virtual void OnSucceed()
			{
				IsFinished = true;
				IsFailed = false;
			}

			protected virtual void OnFail()
			{
				IsFinished = true;
				IsFailed = true;
				LogManager.LogError("Fail to ", State);
			}

			protected virtual void RefreshTip()
			{
				// The default tip is the invalid value of ShellTextDictType; stages with their own
				// text override this.
				Singleton<UIManager>.Instance.ShellLoadingUiView.ShowTip(TypeUtils.GetEnumInvalid<ShellTextDictType>());
			}

			protected virtual void RefreshProgress(params object[] param)
			{
			}
		}

		public class DownloadingAppInfoStateDispatcher : AbstractDownloadStateDispatcher
		{
			public DownloadingAppInfoStateDispatcher(DownloadManager manager) : base(manager,
				DownloadState.DownLoadingAppInfo)
			{
				IsSkipAfterFailure = false;
			}

			/// <summary>
			/// On a download error it marks itself failed and offers a prompt. Confirming starts
			/// the shell's InitNext coroutine again and hides the box. Declining exits through the
			/// channel SDK.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				RefreshTip();
				// The loader is disposed when the using block ends. The last argument, 5, is
				// passed through to RHttpDownloader.Load unchanged.
				using (var appInfoLoader =
					RHttpDownloader.Load(Manager._appInfoUrl, PathUtils.AppInfoFilePath, null, false, 5))
				{
					yield return appInfoLoader.WaitForCompleteAsync();
					if (appInfoLoader.IsError)
					{
						OnFail();
						Singleton<UIManager>.Instance.ShellMessageBoxUiView.Show("",
							isConfirm =>
							{
								LogManager.LogWarning("isconfirm ",isConfirm);
								if (isConfirm)
								{
									ContextEntranceUtils.StaticStartCoroutine(UnitySingletonPersistent<Shell>.Instance.InitNext());
									Singleton<UIManager>.Instance.ShellMessageBoxUiView.Hide();
								}
								else
								{
									ChannelSDKInterfaceGlobal.Exit();
								}
							});
						yield return new WaitUntil(() => !IsFailed);
					}
				}
				OnSucceed();
			}
		}

		public class DownloadingPatchVersionStateDispatcher : AbstractDownloadStateDispatcher
		{
			public DownloadingPatchVersionStateDispatcher(DownloadManager manager) : base(manager,
				DownloadState.DownloadingPatchVersion)
			{
				IsSkipAfterFailure = true;
			}

			/// <summary>
			/// Downloads patchversion.json to the temp path rather than the archive path. The
			/// archive copy is only replaced once patches have been applied.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				RefreshTip();
				
				using (var patchVersionLoader =
					RHttpDownloader.Load(Manager._patchVersionUrl, Manager._tempPatchVersionPath, null, false, 5))
				{
					yield return patchVersionLoader.WaitForCompleteAsync();
					if (patchVersionLoader.IsError)
					{
						OnFail();
						yield break;
					}
				}
				// A null parse result counts as failure, the same as a download error. Later
				// stages must not run on a missing version list.
				Manager._tempPatchVersion = JsonUtility.FromJson<PatchVersion>(FileUtils.ReadAllText(Manager._tempPatchVersionPath));
				if (Manager._tempPatchVersion != null)
				{
					OnSucceed();
				}
				else
				{
					OnFail();
				}
			}

			protected  override void RefreshTip()
			{
				Singleton<UIManager>.Instance.ShellLoadingUiView.ShowTip(ShellTextDictType.DownloadPatchVersion);
			}
		}

		public class HandlingPatchVersionStateDispatcher : AbstractDownloadStateDispatcher
		{
			public HandlingPatchVersionStateDispatcher(DownloadManager manager) : base(manager,
				DownloadState.HandlingPatchVersion)
			{
				IsSkipAfterFailure = false;
			}

			/// <summary>
			/// Finds which patches to fetch. If the remote ResourceVersion equals the current one,
			/// there is nothing to do. Otherwise it resumes after the current version's entry in
			/// PatchFiles. Example: PatchFiles ["a","b","c"] with current "a" gives FindIndex 0, so
			/// fromIndex is 1 and "b" and "c" are queued. If the current version is empty or absent
			/// from the list, fromIndex is 0 and all files are queued.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				RefreshTip();
				Manager._tempPatchNameDownloadList.Clear();
				if (Manager._tempPatchVersion == null)
				{
					OnFail();
					yield break;
				}
				// A missing current patch version compares as the empty string, so any non-empty
				// remote version counts as new.
				string currentResourceVersion = Manager._currentPatchVersion != null ? Manager._currentPatchVersion.ResourceVersion : string.Empty;
				if (string.CompareOrdinal(Manager._tempPatchVersion.ResourceVersion, currentResourceVersion) == 0)
				{
					// Finishes the stage but leaves IsFailed true, signalling that no patch
					// download is needed, distinct from an error.
					OnSucceed();
					IsFailed = true;
					yield break;
				}
				int fromIndex = !string.IsNullOrEmpty(currentResourceVersion)
					? Manager._tempPatchVersion.PatchFiles.FindIndex(str => string.CompareOrdinal(currentResourceVersion, str) == 0) + 1
					: 0;
				// When the current version is the last entry, fromIndex equals Count: there is
				// nothing newer to fetch, and the stage ends the same way as for equal versions.
				if (fromIndex < 0 || fromIndex >= Manager._tempPatchVersion.PatchFiles.Count)
				{
					OnSucceed();
					IsFailed = true;
					yield break;
				}
				Manager._tempPatchNameDownloadList.AddRange(Manager._tempPatchVersion.PatchFiles.GetRange(fromIndex, Manager._tempPatchVersion.PatchFiles.Count - fromIndex));
				OnSucceed();
				
				// ContainBytes is indexed in parallel with PatchFiles. The restart flag becomes
				// true if any queued patch has a true entry. Example: [false,true,false] with
				// fromIndex 1 sets true at index 1 and stops. If fromIndex is at or past Count,
				// the flag is left unchanged.
				for (int i = fromIndex; i < Manager._tempPatchVersion.ContainBytes.Count; i++)
				{
					if (Manager._tempPatchVersion.ContainBytes[i])
					{
						Manager._isNeedRestart = true;
						break;
					}

					Manager._isNeedRestart = false;
				}
			}

			protected override void RefreshTip()
			{
				Singleton<UIManager>.Instance.ShellLoadingUiView.ShowTip(ShellTextDictType.HandlePatchVersion);
			}
		}

		public class DownloadingPatchStateDispatcher : AbstractDownloadStateDispatcher
		{
			public DownloadingPatchStateDispatcher(DownloadManager manager) : base(manager, DownloadState.DownloadingPatch)
			{
				IsSkipAfterFailure = false;
			}

			/// <summary>
			/// Runs the download loop as a separately started coroutine and waits for it to end.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				RefreshTip();
				
				yield return ContextEntranceUtils.StaticStartCoroutine(DownloadPatchesAsync());
			}
			
			/// <summary>
			/// The arguments are the patch name, total bytes and bytes downloaded. Sizes are shown
			/// in MiB: 5242880 bytes becomes 5.0. The ratio uses SafeDivideFloat, so a zero content
			/// length does not divide directly.
			/// </summary>
			protected override void RefreshProgress(params object[] param)
			{
				var tempPatchName = param[0] as string;
				var contentLength = (long) param[1];
				var downloadedLength = (long) param[2];
				
				Singleton<UIManager>.Instance.ShellLoadingUiView.ShowProgress(
						MathUtils.SafeDivideFloat(downloadedLength , contentLength),
						ShellTextDictType.DownloadPatch,
						tempPatchName, downloadedLength * (1f / (1024 * 1024)), contentLength * (1f / (1024 * 1024)));
			}

			private void ContinueDownloadPatches(bool isConfirm)
			{
				Singleton<UIManager>.Instance.ShellMessageBoxUiView.Hide();
				if (!isConfirm)
				{
					UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
				}
				else
				{
					ContextEntranceUtils.StaticStartCoroutine(DownloadPatchesAsync());
				}
			}
			
			/// <summary>
			/// Downloads queued patches one at a time, in order, into the temp folder. It stops at
			/// the first error with OnFail, so later patches are not fetched. Paths of patches
			/// already finished stay in _tempPatchDownloaded.
			/// </summary>
			private IEnumerator DownloadPatchesAsync()
			{
				foreach (string tempPatchNameDownload in Manager._tempPatchNameDownloadList)
				{
					string patchUrl = PathUtils.CombinePath(Manager._patchFileBaseUrl, tempPatchNameDownload);
					string patchPath = PathUtils.CombinePath(Manager._tempPatchBasePath, tempPatchNameDownload);
					// A local copy of the name is captured by the progress callback for this
					// patch.
					string tempPatchName = tempPatchNameDownload;
					using (var patchLoader =
						RHttpDownloader.Load(patchUrl, patchPath, (contentLength, downloadedLength)=>
						{
							RefreshProgress(tempPatchName, contentLength, downloadedLength);
						},false, 5))
					{
						yield return patchLoader.WaitForCompleteAsync();
						if (patchLoader.IsError)
						{
							OnFail();
							yield break;
						}
						Manager._tempPatchDownloaded.Add(patchPath);
					}
				}
				OnSucceed();
			}
		}

		public class HandlingPatchStateDispatcher : AbstractDownloadStateDispatcher
		{
			public HandlingPatchStateDispatcher(DownloadManager manager) : base(manager, DownloadState.HandlingPatch)
			{
				IsSkipAfterFailure = true;
			}
			
			/// <summary>
			/// Each downloaded patch is LZMA-decompressed into a sibling file with the .temp
			/// extension. That file is then unpacked into the download archive path. Patches are
			/// applied in download order, one fully before the next.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				RefreshTip();
				foreach (string tempPatchDownloaded in Manager._tempPatchDownloaded)
				{
					string patchName = Path.GetFileName(tempPatchDownloaded);
					string tempPath = Path.ChangeExtension(tempPatchDownloaded, ".temp");
				
					yield return LZMAFile.DeCompressAsync(tempPatchDownloaded, tempPath, (processSize, size) =>
					{
						// The callback gives processed size before total size, so the arguments
						// are swapped here to match RefreshProgress's order of total, then done.
						RefreshProgress(ShellTextDictType.DecompressPatch, patchName, size, processSize);
					});
					yield return UPKFolder.UnPackFolderAsync(tempPath, PathUtils.DownloadArchivePath, (processSize, size) =>
					{
						RefreshProgress(ShellTextDictType.UnpackPatch, patchName, size, processSize);
					});
				}
				OnSucceed();
			}

			/// <summary>
			/// Only after every patch is unpacked does the temp patchversion.json move into the
			/// archive, and the update is flagged as successful.
			/// </summary>
			protected override void OnSucceed()
			{
				base.OnSucceed();
				FileUtils.FileMove(Manager._tempPatchVersionPath, Manager._patchVersionFilePath);
				Manager._isUpdatePatchSuccessfully = true;
			}
			/// <summary>
			/// Same progress display as the download stage, but the first argument picks the tip
			/// text, so decompression and unpacking show different labels.
			/// </summary>
			protected override void RefreshProgress(params object[] param)
			{
				var tipType = (ShellTextDictType)param[0];
				string patchName = param[1] as string;
				var contentLength = (long) param[2];
				var downloadedLength = (long) param[3];
				
				Singleton<UIManager>.Instance.ShellLoadingUiView.ShowProgress(
						MathUtils.SafeDivideFloat(downloadedLength , contentLength),
						tipType,
						patchName, downloadedLength * (1f / (1024 * 1024)), contentLength * (1f / (1024 * 1024)));
			}
		}

		public class DownloadingServerListStateDispatcher : AbstractDownloadStateDispatcher
		{
			public DownloadingServerListStateDispatcher(DownloadManager manager) : base(manager, DownloadState.DownloadingServerList)
			{
				IsSkipAfterFailure = false;
			}
			
			/// <summary>
			/// Writes the server list to its local file path; a download error fails the stage
			/// without any prompt.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				RefreshTip();
				using (var serverListLoader =
					RHttpDownloader.Load(Manager._serverListUrl, PathUtils.ServerListFilePath, null, false, 5))
				{
					yield return serverListLoader.WaitForCompleteAsync();
					if (serverListLoader.IsError)
					{
						OnFail();
						yield break;
					}
				}

				OnSucceed();
			}
		}

		public class DownloadingAfficheStateDispatcher : AbstractDownloadStateDispatcher
		{
			public DownloadingAfficheStateDispatcher(DownloadManager manager) : base(manager, DownloadState.DownloadingAffiche)
			{
				IsSkipAfterFailure = false;
			}

			/// <summary>
			/// Sets no loading tip, unlike the other stages, and fails quietly on error, so no
			/// message box is shown.
			/// </summary>
			public override IEnumerator ProcessAsync()
			{
				IsStarted = true;
				using (var afficheLoader =
					RHttpDownloader.Load(Manager._afficheUrl, PathUtils.AfficheFilePath, null, false, 5))
				{
					yield return afficheLoader.WaitForCompleteAsync();
					if (afficheLoader.IsError)
					{
						OnFail();
						yield break;
					}
				}

				OnSucceed();
			}
		}
		#endregion
	}

	/// <summary>
	/// Serializable so JsonUtility can fill its public fields from patchversion.json. ContainBytes
	/// and PatchFiles are read by index together, one entry for each patch.
	/// </summary>
	[Serializable]
	public class PatchVersion
	{
		public string AppVersion;
		public int UpdateDataVersion;
		public int UpdateCodeVersion;
		public string ResourceVersion;
		public List<bool> ContainBytes = new List<bool>();
		public List<string> PatchFiles = new List<string>();
	}
}
