/*
 * Routes the game client's logging and timing diagnostics through one shared LogManager instance.
 * The static Log, LogInfo, LogWarning, LogError and LogException entry points stamp each message
 * under a global lock and pass it to Unity's Debug output and to an optional console callback. A
 * Unity log hook appends every message to one file per log type under the persistent data folder,
 * and rotates a file once it grows past a megabyte. CompressAllLogFiles packs those files into an
 * LZMA archive. Stopwatches, gated by two print switches, feed per-UI timing reports that the
 * report methods write out as text, CSV and tab-separated files.
 */
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine.UI;
using System.Globalization;
using com.bribevex.Context.UI;
using IFix.Core;
using Debug = UnityEngine.Debug;

namespace com.bribevex.Common
{
    /// <summary>
    /// Reached through Singleton&lt;LogManager&gt;.Instance. The constructor subscribes to
    /// Application.logMessageReceived, so file logging starts as soon as the instance is created
    /// and lasts until OnDestroy runs.
    /// </summary>
    public class LogManager : Singleton<LogManager>
    {
        public const long Recvtime = 150L;
        /// <summary>
        /// When false, the private _Log* helpers drop messages before Debug and the console
        /// callback. These messages then also never reach the file hook, although Unity's own
        /// messages still do.
        /// </summary>
        public bool IsShowLog = true;

        public delegate void AddLogInConsoleDelegate(ConsoleLogData logData);

        /// <summary>
        /// When set to false, Log (the debug level only) is muted unless Debug.isDebugBuild is
        /// true. Info, warning, error and exception messages are not affected.
        /// </summary>
        public bool DebugLogInReleaseBuild = true;

        /// <summary>
        /// Its only use in the shown code is LogDataInfo, which checks that a value is defined.
        /// </summary>
        public enum DaDianDefine
        {
            InitAfterHotUpdate_1 = 1,
            Login_2 = 2,
            LoginSDK_3 = 3,
            LoginResult_4 = 4,
            Enter_5 = 5,
            PlayBattle0_6 = 6,
            PlayStory2_7 = 7
        }

        /// <summary>
        /// The per-type stopwatches exist only for UI, PreloadScene, PreloadSceneSingleDetail and
        /// Monitoring. Calls made with AssetBuildPipeLine find no entry and return early.
        /// </summary>
        public enum StopWatchType
        {
            UI,
            /// <summary>
            /// 加载场景预加载
            /// </summary>
            PreloadScene,
            /// <summary>
            /// 加载场景预加载赋值阶段
            /// </summary>
            PreloadSceneSingleDetail,
            /// <summary>
            /// 监控时间
            /// </summary>
            Monitoring,
            /// <summary>
            /// 资源构建
            /// </summary>
            AssetBuildPipeLine
        }

        /// <summary>
        /// 战斗是否开启
        /// </summary>
        private bool _PlayCombatStatus = false;

        /// <summary>
        /// Static and held by every static log entry point. Monitor locks are re-entrant, so a
        /// nested call on the same thread does not deadlock. Examples are LogFormat calling Log, or
        /// the hook's catch calling LogException.
        /// </summary>
        private static readonly object s_LogLock = new object();

        /// <summary>
        /// Invoked synchronously by AddLogInConsole with each message that passes the IsShowLog
        /// check.
        /// </summary>
        private AddLogInConsoleDelegate _addLogInConsoleDelegate;

        /// <summary>
        /// Ends with a separator, so later code can append file names with plain string
        /// concatenation.
        /// </summary>
        private readonly string _logStorePath;
        private readonly string _logZipStorePath;
        private string _lastUInameStr = string.Empty;
        /// <summary>
        /// Indexed by (int)LogType. The order Error, Assert, Warning, Log, Exception matches
        /// Unity's LogType values 0 to 4, so each type maps to its own file, such as Error.log.
        /// </summary>
        private readonly string[] _logFilePath;
        /// <summary>
        /// Per-type suffix counter for rotated files, sized LogType.Exception + 1, which gives five
        /// slots. It is reset to zero after a successful compression.
        /// </summary>
        private readonly int[] _logFileCount;
        /// <summary>
        /// Maps each live log file name, such as "Error.log", to its own lock object. Rotated names
        /// such as "Error_0.log" have no entry, so they are handled without a lock.
        /// </summary>
        private readonly Dictionary<string, object> _logFileLocker;

        public void SetAddLogInConsoleDelegate(AddLogInConsoleDelegate dele)
        {
            _addLogInConsoleDelegate = dele;
        }

        /// <summary>
        /// Keyed by the UIDefine.Name string. PrintWatch fills the timing fields and GetObjAtlas
        /// fills the atlas fields of the same entry.
        /// </summary>
        private readonly Dictionary<string, StopWatchPrefabPerReport> _reports;
        /// <summary>
        /// UI秒表开关
        /// </summary>
        public bool IsPrintUIStopWatch = false;
        /// <summary>
        /// 场景秒表开关，在场景切换时候会打印
        /// </summary>
        public bool IsPrintScneStopWatch = false;
        /// <summary>
        /// The same folder as _logStorePath. Report files written here get moved and deleted along
        /// with the logs by the next CompressAllLogFiles, but only *.log files go into the archive.
        /// </summary>
        private readonly string _watchLogPath;
        private string _watchLogName = "watchLog";
        /// <summary>
        /// Lines collected by PrintWatch and GetObjAtlas, written to watchLog.txt by
        /// outPutStopWatchLog.
        /// </summary>
        private readonly List<string> _watchLogList;
        /// <summary>
        /// Parallel to _palyComboatFpsTime: index i holds one FPS sample and its time offset since
        /// combat started.
        /// </summary>
        private readonly List<float> _playCombatFpsData;

        private readonly List<float> _palyComboatFpsTime;

        /// <summary>
        /// The single untyped stopwatch shared by the parameterless StartWatch, StopWatch,
        /// ResetWatch and PrintWatch overloads.
        /// </summary>
        private readonly Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// Maps a UIDefine.Name string to the GameObject name first seen for it. AddatlasObjList
        /// uses it so each UI is scanned only once.
        /// </summary>
        public Hashtable _atlasObjList = new Hashtable();
        private readonly Hashtable DrawCallList;

        /// <summary>
        /// Fixed set of typed stopwatches. StopAllWatch clears it, after which every typed call
        /// finds no entry and returns (PrintWatch returns -1).
        /// </summary>
        private readonly Dictionary<StopWatchType, Stopwatch> _stopwatchDict;
        /// <summary>
        /// 如果需要测试单个执行时间，比如switch里面判断打印不同ui，但是操作一样
        /// </summary>
        private readonly Dictionary<string, Stopwatch> _singleStepStopWatches;

        public LogManager()
        {
            // Array length comes from the enum's last value, so index (int)type is valid for every
            // LogType up to Exception.
            _logFileCount = new int[(int)LogType.Exception + 1];
            // Path.ChangeExtension("Error", "log") yields "Error.log", which is the exact key
            // GetLogLocker looks up from Path.GetFileName.
            _logFileLocker = new Dictionary<string, object>
            {
                [Path.ChangeExtension(LogType.Error.ToString(), "log")] = new object(),
                [Path.ChangeExtension(LogType.Assert.ToString(), "log")] = new object(),
                [Path.ChangeExtension(LogType.Warning.ToString(), "log")] = new object(),
                [Path.ChangeExtension(LogType.Log.ToString(), "log")] = new object(),
                [Path.ChangeExtension(LogType.Exception.ToString(), "log")] = new object()
            };

            _reports = new Dictionary<string, StopWatchPrefabPerReport>();

            // Every Debug message from Unity or this class now reaches OutPutLog. OnDestroy must
            // remove it, or the handler keeps the instance alive.
            Application.logMessageReceived += OutPutLog;
            _PlayCombatStatus = false;


            _logStorePath = Application.persistentDataPath + "/log/";

            _watchLogPath = Application.persistentDataPath + "/log/";
            _logZipStorePath = Application.persistentDataPath + "/logzip/";

            _watchLogList = new List<string>();
            _stopwatch = new Stopwatch();

            _atlasObjList = new Hashtable();
            _playCombatFpsData = new List<float>();
            _palyComboatFpsTime = new List<float>();
            DrawCallList = new Hashtable();


            // AssetBuildPipeLine is deliberately absent here, so typed calls with it return early.
            _stopwatchDict = new Dictionary<StopWatchType, Stopwatch> {
            {StopWatchType.UI, new Stopwatch()},
            {StopWatchType.PreloadScene, new Stopwatch()},
            {StopWatchType.PreloadSceneSingleDetail,new Stopwatch()},
            {StopWatchType.Monitoring,new Stopwatch()}
            };
            _singleStepStopWatches = new Dictionary<string, Stopwatch>();

            // Must stay in LogType numeric order, because OutPutLog indexes this array with
            // (int)type.
            _logFilePath = new[] {
                       Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Error.ToString()), "log"),
                       Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Assert.ToString()), "log"),
                       Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Warning.ToString()), "log"),
                       Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Log.ToString()), "log"),
                       Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Exception.ToString()), "log") };
        }

        /// <summary>
        /// Unhooks the file writer and empties the typed stopwatches and pending watch lines.
        /// Reports and FPS samples are kept.
        /// </summary>
        public void OnDestroy()
        {
            Application.logMessageReceived -= OutPutLog;

            _stopwatchDict.Clear();
            _watchLogList.Clear();
        }

        /// <summary>
        /// Builds "D/[ClientLog]:" plus a "dd HH:mm:ss fff" stamp, for example "07 14:03:21 045",
        /// plus the contents joined by StringUtils.LinkText. It logs the result through _Log while
        /// holding s_LogLock.
        /// </summary>
        public static void Log(params object[] contents)
        {
            lock (s_LogLock)
            {
                // The release-build check happens inside the lock, so a muted call costs one lock
                // and no string building.
                if (!Singleton<LogManager>.Instance.DebugLogInReleaseBuild)
                {
                    if (!Debug.isDebugBuild)
                    {
                        return;
                    }
                }

                string content =
                    "D/[ClientLog]:"
                    + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture)
                    + ":"
                    + StringUtils.LinkText(contents);
                Singleton<LogManager>.Instance._Log(content);
            }
        }

        /// <summary>
        /// With no arguments the format string is passed through as is, so a message holding
        /// literal braces does not throw FormatException. The formatted string then becomes a
        /// one-element params array for Log.
        /// </summary>
        public static void LogFormat(string format, params object[] contents)
        {
            Log(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Same stamping as Log but with an "I/" prefix and no release-build check. It also goes to
        /// the Log level in Unity.
        /// </summary>
        public static void LogInfo(params object[] contents)
        {
            lock (s_LogLock)
            {
                string logInfo = "I/[ClientLog]:"
                        + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture)
                        + ":"
                        + StringUtils.LinkText(contents);
                Singleton<LogManager>.Instance._Log(logInfo);
            }
        }

        public static void LogInfoFormat(string format, params object[] contents)
        {
            LogInfo(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Only validates the value. An undefined DaDianDefine logs an error, and a defined one
        /// produces no output.
        /// </summary>
        public static void LogDataInfo(DaDianDefine daDianDefine)
        {
            lock (s_LogLock)
            {
                if (!TypeUtils.IsEnumDefined(daDianDefine))
                {
                    LogError("not found DaDianDefineName");
                }
            }
        }
        /// <summary>
        /// "W/" prefix. It goes out through Debug.LogWarning, so the hook writes it to Warning.log.
        /// </summary>
        public static void LogWarning(params object[] contents)
        {
            lock (s_LogLock)
            {
                string logWarning = "W/[ClientLog]:"
                     + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture)
                     + ":"
                     + StringUtils.LinkText(contents);
                Singleton<LogManager>.Instance._LogWarning(logWarning);
            }
        }

        public static void LogWarningFormat(string format, params object[] contents)
        {
            LogWarning(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// "E/" prefix, sent through Debug.LogError into Error.log. Other methods here use it for
        /// lookup failures and for reporting the watch log path.
        /// </summary>
        public static void LogError(params object[] contents)
        {
            lock (s_LogLock)
            {
                string logError = "E/[ClientLog]:"
                    + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture)
                    + ":"
                    + StringUtils.LinkText(contents);
                Singleton<LogManager>.Instance._LogError(logError);
            }
        }

        public static void LogErrorFormat(string format, params object[] contents)
        {
            LogError(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// The stamp uses the invariant culture's general date-time format instead of the compact
        /// stamp the other levels use.
        /// </summary>
        public static void LogException(params object[] contents)
        {
            lock (s_LogLock)
            {
                // The text is wrapped in a new Exception by _LogException, so it shows in Unity as
                // an exception with this string as its message.
                string logException = "FAULT_[ClientLog]:" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + ":" + StringUtils.LinkText(contents);
                Singleton<LogManager>.Instance._LogException(logException);
            }
        }

        public static void LogExceptionFormat(string format, params object[] contents)
        {
            LogException(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Restarts the shared untyped stopwatch from zero. It is skipped unless at least one of
        /// the two print switches is on.
        /// </summary>
        [IDTag(1)]
        public void StartWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch)
                return;
            _stopwatch.Reset();
            _stopwatch.Start();            
        }

        /// <summary>
        /// UI and Monitoring need IsPrintUIStopWatch, and the two preload types need
        /// IsPrintScneStopWatch.
        /// </summary>
        [IDTag((int)LogManager.StopWatchType.UI)]
        public void StartWatch(StopWatchType stopWatchType)
        {

            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.UI))
                return;
            if (!IsPrintScneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                    return;
            }
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.Monitoring))
                return;
            Stopwatch stopwatch;
            // A type missing from the dictionary ends the call here. That covers
            // AssetBuildPipeLine, and every type once StopAllWatch has run.
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
                return;
            // Monitoring is resumed rather than reset, so it adds up across Start/Stop pairs. For
            // example, runs of 30 ms and 20 ms read as 50 ms. The other types restart from zero.
            if (stopWatchType == StopWatchType.Monitoring)
            {
                stopwatch.Start();
                return;
            }
            stopwatch.Reset();
            stopwatch.Start();
        }

        /// <summary>
        /// Same gating as StartWatch(type), but each type and subType pair gets its own stopwatch,
        /// created on first use.
        /// </summary>
        public void StartSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.UI))
                return;
            if (!IsPrintScneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                    return;
            }
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.Monitoring))
                return;

            // The key joins the type name and subType through StringUtils.LinkText, so the same
            // subType under two types stays separate.
            var key = StringUtils.LinkText(stopWatchType.ToString(), subType);
            Stopwatch stopwatch;
            if (!_singleStepStopWatches.TryGetValue(key, out stopwatch))
            {
                stopwatch = new Stopwatch();
                _singleStepStopWatches.Add(key, stopwatch);
            }
            if (stopWatchType == StopWatchType.Monitoring)
            {
                stopwatch.Start();
                return;
            }
            stopwatch.Reset();
            stopwatch.Start();
        }

        /// <summary>
        /// Pauses a typed stopwatch without clearing it, so a later PrintWatch reads the paused
        /// total.
        /// </summary>
        [IDTag((int)LogManager.StopWatchType.UI)]
        public void StopWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.UI))
                return;
            if (!IsPrintScneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                    return;
            }
            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
                return;
            stopwatch.Stop();
        }

        /// <summary>
        /// Stops and then removes every typed stopwatch. After this, every typed Start, Stop, Reset
        /// and Print call becomes a no-op until a new instance exists.
        /// </summary>
        public void StopAllWatch()
        {
            foreach (var item in _stopwatchDict)
            {
                if (item.Value != null)
                    item.Value.Stop();
            }
            _stopwatchDict.Clear();
        }

        /// <summary>
        /// Pauses the shared untyped stopwatch under the same two-switch gate as StartWatch().
        /// </summary>
        [IDTag(1)]
        public void StopWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch)
                return;
            _stopwatch.Stop();
        }

        /// <summary>
        /// Zeroes and stops the shared untyped stopwatch.
        /// </summary>
        [IDTag(1)]
        public void ResetWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch)
                return;
            _stopwatch.Reset();
        }


        /// <summary>
        /// Logs a lap and restarts at once, so successive calls measure consecutive intervals. For
        /// example, calls at 120 ms and 200 ms after StartWatch log 120 and then 80.
        /// </summary>
        [IDTag(1)]
        public void PrintWatch(string watchName)
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch)
                return;

            LogWarning(watchName, "运行时间：", _stopwatch.ElapsedMilliseconds, "毫秒");
            _stopwatch.Reset();
            _stopwatch.Start();
        }
        /// <summary>
        /// Returns the elapsed milliseconds, or -1 when the type is gated off or has no stopwatch.
        /// The time is read once up front, so the return value and the report use the same number.
        /// </summary>
        [IDTag((int)LogManager.StopWatchType.UI)]
        public long PrintWatch(StopWatchType stopWatchType, string watchName)
        {
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.UI))
                return -1;
            if (!IsPrintScneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                    return -1;
            }
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.Monitoring))
                return -1;
            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
                return -1;

            string showLog = string.Empty;
            long time = stopwatch.ElapsedMilliseconds;
            string content = "D/[StopWatchLog]:"
            + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture)
            + ":"
            + StringUtils.LinkText(showLog);
            // UI and the preload types log a lap and restart. Monitoring logs without resetting,
            // so it keeps its running total.
            switch (stopWatchType)
            {
                case StopWatchType.PreloadScene:
                case StopWatchType.PreloadSceneSingleDetail:
                    {
                        showLog = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                        LogWarning(showLog);
                        stopwatch.Reset();
                        stopwatch.Start();
                    }
                    break;
                case StopWatchType.UI:
                    {
                        showLog = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                        LogWarning(showLog);
                        stopwatch.Reset();
                        stopwatch.Start();
                    }
                    break;
                case StopWatchType.Monitoring:
                    {
                        showLog = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                        LogWarning(showLog);
                    }
                    break;
            }
            if (!string.IsNullOrEmpty(showLog))
                _watchLogList.Add(content + showLog);

            // Only step names carrying one of the four UI-creation prefixes feed a per-UI report.
            // Any other name just returns the time.
            if (!watchName.Contains("CreateUIView:") && !watchName.Contains("GetUIInject:") && !watchName.Contains("instantiate:") && !watchName.Contains("InitAfterShow:"))
                return time;

            // Step code: 1 CreateUIView, 2 GetUIInject, 3 instantiate, 4 InitAfterShow. If a name
            // contains several prefixes, the last matching check wins.
            int flag = 0;

            string uiName = string.Empty;
            if (watchName.Contains("CreateUIView:"))
            {
                flag = 1;
                uiName = watchName.Replace("CreateUIView:", "");
            }

            if (watchName.Contains("GetUIInject:"))
            {
                flag = 2;
                uiName = watchName.Replace("GetUIInject:", "");
            }
            if (watchName.Contains("instantiate:"))
            {
                flag = 3;
                uiName = watchName.Replace("instantiate:", "");
            }
            if (watchName.Contains("InitAfterShow:"))
            {
                flag = 4;
                uiName = watchName.Replace("InitAfterShow:", "");
            }
            if (flag == 0)
                return time;
            // For example, "CreateUIView:X" leaves "X", parsed into UIDefine.Name. A name that
            // fails to parse becomes the enum's invalid value and is then rejected by the
            // dictionary check below.
            UIDefine.Name uiNameDefine = StringUtils.ToEnum(uiName, TypeUtils.GetEnumInvalid<UIDefine.Name>());
            KeyValuePair<Type, GameObject> KeyValuesStruct;
            if (!UIDefine.NameDefineDict.TryGetValue(uiNameDefine, out KeyValuesStruct))
            {
                LogError(uiNameDefine, "没有定义类型");
                return time;
            }

            StopWatchPrefabPerReport value = null;

            // An existing report gets the one field for this step overwritten.
            if (_reports.TryGetValue(uiNameDefine.ToString(), out value))
            {
                switch (flag)
                {
                    case 1:
                        value.CreateUIviewTime = time;
                        break;
                    case 2:
                        value.UiInjectTime = time;
                        break;
                    case 3:
                        value.InstiateTime = time;
                        break;
                    // Only an existing report is marked IsFull and remembered in _lastUInameStr. A
                    // report first created by an InitAfterShow step stays IsFull false.
                    case 4:
                        {
                            value.InitAfterShowTime = time;
                            value.IsFull = true;
                            _lastUInameStr = uiNameDefine.ToString();
                        }
                        break;
                }
            }
            else
            {
                // The first step seen for a UI creates its report, with only that step's field
                // set.
                value = new StopWatchPrefabPerReport();
                value.IsFull = false;
                switch (flag)
                {
                    case 1:
                        value.CreateUIviewTime = time;
                        break;
                    case 2:
                        value.UiInjectTime = time;
                        break;
                    case 3:
                        value.InstiateTime = time;
                        break;
                    case 4:
                        value.InitAfterShowTime = time;
                        break;
                }
                _reports.Add(uiNameDefine.ToString(), value);
            }

            return time;
        }


        /// <summary>
        /// Logs the elapsed time of a single-step watch and then discards it. The next
        /// StartSingleStepWatch with the same key starts a fresh stopwatch, even for Monitoring.
        /// </summary>
        public void PrintSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.UI))
                return;
            if (!IsPrintScneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                    return;
            }
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.Monitoring))
                return;

            var key = StringUtils.LinkText(stopWatchType.ToString(), subType);
            Stopwatch stopwatch;
            if (!_singleStepStopWatches.TryGetValue(key, out stopwatch))
                return;
            LogWarning(subType, "运行时间：", stopwatch.ElapsedMilliseconds, "毫秒");
            _singleStepStopWatches.Remove(key);
        }

        /// <summary>
        /// Leaves the typed stopwatch at zero and stopped. A later StartWatch is needed before it
        /// measures again.
        /// </summary>
        [IDTag((int)LogManager.StopWatchType.UI)]
        public void ResetWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.UI))
                return;
            if (!IsPrintScneStopWatch)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                    return;
            }
            if (!IsPrintUIStopWatch && (stopWatchType == StopWatchType.Monitoring))
                return;
            Stopwatch stopwatch;
            if (!_stopwatchDict.TryGetValue(stopWatchType, out stopwatch))
                return;
            stopwatch.Reset();
            stopwatch.Stop();
        }

        /// <summary>
        /// Returns full paths of the archives in the logzip folder. It returns null if the folder
        /// does not exist yet or listing it throws IOException.
        /// </summary>
        public string[] GetLogZipFiles()
        {
            try
            {
                if (!Directory.Exists(_logZipStorePath))
                {
                    return null;
                }

                return Directory.GetFiles(_logZipStorePath);
            }
            catch (IOException ex)
            {
                LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Removes the archives and the logzip folder itself. FileMove recreates the folder on the
        /// next compression.
        /// </summary>
        public void DeleteLogZipFiles()
        {
            try
            {
                DirectoryDelete(_logZipStorePath);
            }
            catch (IOException ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Payload passed to the console callback: the Unity level plus the message object as
        /// logged.
        /// </summary>
        public struct ConsoleLogData
        {
            public LogType Type;
            public object ConsoleLog;
        }
        /// <summary>
        /// A coroutine, because compression is awaited through LZMAFile.CompressAsync. The caller
        /// has to run it with StartCoroutine or a similar runner.
        /// </summary>
        public IEnumerator CompressAllLogFiles()
        {
            // Moving the folder first means new messages written during compression start a fresh
            // log folder (OutPutLog recreates it) instead of mixing with the batch being packed.
            string tempDir = MoveLogDirectory();
            // If there was no log folder, no temp folder exists, this returns an empty string, and
            // the File.Exists check below ends the coroutine.
            string temFileName = MergeAllLogFileIntoOne(tempDir);

            if (!File.Exists(temFileName))
            {
                yield break;
            }

            // "<guid>.log" becomes "<guid>.log.lzma", written next to the merged file in the
            // temporary cache.
            string desFileName = Path.ChangeExtension(temFileName, "log.lzma");
            if (string.IsNullOrEmpty(desFileName))
            {
                yield break;
            }

            yield return LZMAFile.CompressAsync(temFileName, desFileName, null);

            // Runs only after compression finishes. It removes the merged file, moves the archive
            // into logzip, and deletes the temp copy of the log folder.
            try
            {
                FileDelete(temFileName);
                FileMove(desFileName, Path.Combine(_logZipStorePath, Path.GetFileName(desFileName)));
                DirectoryDelete(tempDir);

                // The live folder now holds no rotated files, so rotation suffixes can start again
                // from 0.
                for (int i = 0; i < _logFileCount.Length; i++)
                {
                    _logFileCount[i] = 0;
                }
            }
            catch (IOException ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Each message goes to Unity's Log level, which the hook writes to Log.log, and then to
        /// the console callback.
        /// </summary>
        private void _Log(object message)
        {
            if (!IsShowLog)
            {
                return;
            }

            Debug.Log(message);

            AddLogInConsole(LogType.Log, message);
        }

        private void _LogWarning(object message)
        {
            if (!IsShowLog)
            {
                return;
            }

            Debug.LogWarning(message);

            AddLogInConsole(LogType.Warning, message);
        }

        private void _LogError(object message)
        {
            if (!IsShowLog)
            {
                return;
            }

            Debug.LogError(message);

            AddLogInConsole(LogType.Error, message);
        }

        private void _LogException(string message)
        {
            if (!IsShowLog)
            {
                return;
            }

            // Debug.LogException takes an Exception, so the text is wrapped. Unity then reports
            // the type as Exception and the hook writes it to Exception.log.
            Debug.LogException(new Exception(message));

            AddLogInConsole(LogType.Exception, message);
        }

        /// <summary>
        /// Handler for Application.logMessageReceived. It runs for every Debug message in the
        /// process, not only this class's own.
        /// </summary>
        private void OutPutLog(string condition, string stackTrace, LogType type)
        {
            try
            {
                string timeStr = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                // Each entry is the time, the [Type] tag and the message on one line, then the
                // stack trace and a trailing newline, so merged files stay line-separated.
                string content = string.Format("{0} [{1}] {2}\n{3}\n", timeStr, type.ToString(), condition, stackTrace);

                // Guards the array index. Only the five LogType values 0 to 4 have a file.
                if (type <= LogType.Exception)
                {
                    DirectoryCreate(_logStorePath);
                    // The folder is checked on every write because CompressAllLogFiles can move it
                    // away between messages.
                    FileAppendText(_logFilePath[(int)type], content);

                    FileInfo info = new FileInfo(_logFilePath[(int)type]);
                    // The size is checked after the append, so the entry that crosses the limit
                    // stays in the file being rotated.
                    if (info.Length > MathUtils.BytesPerMb)
                    {
                        string rotatedPath;
                        // For example, Error.log becomes Error_0.log, or Error_1.log if
                        // Error_0.log already exists. The counter post-increments on every try.
                        do
                        {
                            // 重启后计数从0开始：跳过还没压缩上传的旧文件
                            rotatedPath = Path.ChangeExtension(string.Format("{0}_{1}", Path.ChangeExtension(_logFilePath[(int)type], null), _logFileCount[(int)type]++), "log");
                        }
                        while (File.Exists(rotatedPath));
                        // After the move, the next append recreates an empty Error.log under the
                        // same lock object.
                        FileMove(_logFilePath[(int)type], rotatedPath);
                    }
                }
            }
            catch (IOException ex)
            {
                // 写日志失败的异常不再写入日志文件，免得无限递归
                Application.logMessageReceived -= OutPutLog;
                // The exception still reaches the Unity console and the callback. Only the file
                // hook is detached for the length of this call.
                LogException(ex);
                Application.logMessageReceived += OutPutLog;
            }
        }

        /// <summary>
        /// Does nothing when no callback is registered. Otherwise it packs the level and message
        /// and calls the callback on the calling thread.
        /// </summary>
        private void AddLogInConsole(LogType type, object linkedContent)
        {
            if (_addLogInConsoleDelegate == null)
            {
                return;
            }

            ConsoleLogData logData;

            logData.Type = type;
            logData.ConsoleLog = linkedContent;

            // Callers arriving through the static entry points still hold s_LogLock here, so a
            // slow callback holds up every other log call.
            _addLogInConsoleDelegate(logData);
        }

        /// <summary>
        /// Relocates the whole log folder to a new GUID-named folder under the temporary cache and
        /// returns that path. The path is returned even when there was nothing to move.
        /// </summary>
        private string MoveLogDirectory()
        {
            try
            {
                string path = Path.Combine(Application.temporaryCachePath, Guid.NewGuid().ToString());
                DirectoryMove(_logStorePath, path);
                return path;
            }
            catch (IOException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Concatenates the raw bytes of every *.log file in the folder into "&lt;folder&gt;.log"
        /// and returns its path. An empty string means the folder does not exist.
        /// </summary>
        private string MergeAllLogFileIntoOne(string filePath)
        {
            if (!Directory.Exists(filePath))
            {
                return string.Empty;
            }

            // named after its guid folder: GetTempFile names to the second
            string temFileName = filePath + ".log";
            using (FileStream fs = new FileStream(temFileName, FileMode.Create))
            {
                // Files are appended in the order Directory.GetFiles returns them, which is not
                // guaranteed to be sorted, so rotated parts may not appear in time order.
                foreach (string file in Directory.GetFiles(filePath, "*.log"))
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
            return temFileName;
        }

        private void DirectoryCreate(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
        }

        /// <summary>
        /// Implemented as a copy followed by a delete, not Directory.Move, so the source is removed
        /// only after every file copy has succeeded.
        /// </summary>
        private void DirectoryMove(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            DirectoryCopy(sourceDirName, destDirName);
            DirectoryDelete(sourceDirName);
        }

        /// <summary>
        /// Copies only the files directly inside the source. Subfolders are not carried over.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            DirectoryInfo di = new DirectoryInfo(sourceDirName);
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] fis = di.GetFiles();
            foreach (FileInfo fi in fis)
            {
                string temPath = Path.Combine(destDirName, fi.Name);
                // The destination is a fresh GUID folder, so overwrite is false and a name clash
                // throws IOException.
                fi.CopyTo(temPath, false);
            }
        }

        /// <summary>
        /// Deletes the top-level files and then the folder. The non-recursive Directory.Delete
        /// needs the folder to have no subfolders left.
        /// </summary>
        private void DirectoryDelete(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                return;
            }

            DirectoryInfo di = new DirectoryInfo(dirName);
            FileInfo[] fis = di.GetFiles();
            foreach (FileInfo fi in fis)
            {
                fi.Delete();
            }

            Directory.Delete(dirName);
        }

        /// <summary>
        /// Returns quietly when the source is missing. It creates the destination folder if needed.
        /// </summary>
        private void FileMove(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                return;
            }

            // The existing target is deleted first because File.Move throws IOException when the
            // destination already exists.
            if (File.Exists(destFileName))
            {
                FileDelete(destFileName);
            }

            string dirName = Path.GetDirectoryName(destFileName);
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }

            // The lock is taken on the source name, so a live log file cannot be appended to while
            // it is being moved.
            object objLocker = GetLogLocker(sourceFileName);
            if (objLocker != null)
            {
                lock (objLocker)
                {
                    File.Move(sourceFileName, destFileName);
                }
            }
            else
            {
                File.Move(sourceFileName, destFileName);
            }
        }

        /// <summary>
        /// Uses the per-file lock when the file is one of the five live logs, and deletes without a
        /// lock for any other path.
        /// </summary>
        private void FileDelete(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            object objLocker = GetLogLocker(fileName);
            if (objLocker != null)
            {
                lock (objLocker)
                {
                    File.Delete(fileName);
                }
            }
            else
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// File.AppendAllText creates the file if it is missing. The lock keeps concurrent appends
        /// to one live log file from interleaving.
        /// </summary>
        private void FileAppendText(string fileName, string content)
        {
            object objLocker = GetLogLocker(fileName);
            if (objLocker != null)
            {
                lock (objLocker)
                {
                    File.AppendAllText(fileName, content);
                }
            }
            else
            {
                File.AppendAllText(fileName, content);
            }
        }

        /// <summary>
        /// Returns the lock object only for the five live log file names directly inside the log
        /// folder. Any other path, including rotated files, gets null.
        /// </summary>
        private object GetLogLocker(string fileName)
        {
            object locker = null;

            // Path.GetDirectoryName of the trailing-slash store path yields the log folder itself,
            // so it compares equal to the folder of a file inside it.
            if (!string.Equals(Path.GetDirectoryName(fileName), Path.GetDirectoryName(_logStorePath)))
            {
                return null;
            }

            string name = Path.GetFileName(fileName);

            if (_logFileLocker.TryGetValue(name, out locker))
            {
                return locker;
            }

            return null;
        }

        private FileStream GetTempFile()
        {
            string temFileName = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmmss"), ".log");
            temFileName = Path.Combine(Application.temporaryCachePath, temFileName);
            return new FileInfo(temFileName).Create();
        }

        /// <summary>
        /// Runs only when a print switch is on. It scans a UI prefab's atlases the first time each
        /// UIDefine.Name is seen and ignores repeats.
        /// </summary>
        public void AddatlasObjList(GameObject item, UIDefine.Name name)
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch)
                return;
            if (!_atlasObjList.ContainsKey(name.ToString()))
            {
                _atlasObjList.Add(name.ToString(), item.name);
                GetObjAtlas(item, name);
            }
        }

        /// <summary>
        /// Collects the distinct atlases used by the active Image components under the object. It
        /// logs a summary line and stores the list and count in the UI's report.
        /// </summary>
        public void GetObjAtlas(GameObject item, UIDefine.Name name)
        {
            // Without the includeInactive argument, images on inactive children are skipped.
            Image[] images = item.GetComponentsInChildren<Image>();
            List<string> atliaNameList = new List<string>();

            foreach (var image in images)
            {
                if (image.sprite == null)
                    continue;

                if (string.IsNullOrEmpty(image.sprite.name))
                    continue;
                SpriteId imageId = StringUtils.ToEnum<SpriteId>(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                if (imageId == TypeUtils.GetEnumInvalid<SpriteId>())
                    continue;
                TableTemplateSprite tableItemTemplateSprite = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)imageId);
                if (tableItemTemplateSprite == null)
                {
                    LogError("找不到图集", imageId);
                    continue;
                }
                // The atlas name is the third '/'-separated segment of the sprite table's
                // AtlasResourcePath, for example "x/y/z/w" gives "z". It needs at least three
                // segments.
                var atlas = tableItemTemplateSprite.AtlasResourcePath.Split('/')[2];
                if (!atliaNameList.Contains(atlas))
                {
                    atliaNameList.Add(atlas);
                }
            }
            string atlasName = string.Empty;
            foreach (var str in atliaNameList)
            {
                // Each name is prefixed, so atlases A and B produce "+++A+++B".
                atlasName += "+++" + str;
            }
            string AllLog = "预设体名字:" + item + "图集数量:" + atliaNameList.Count + "图集的名字:" + atlasName;
            _watchLogList.Add(AllLog);

            KeyValuePair<Type, GameObject> KeyValuesStruct;
            // An unknown UI name is only reported here. The atlas data is still stored in _reports
            // below.
            if (!UIDefine.NameDefineDict.TryGetValue(name, out KeyValuesStruct))
            {
                LogError(name, "没有定义类型");
            }

            StopWatchPrefabPerReport value = null;
            if (_reports.TryGetValue(name.ToString(), out value))
            {
                value.AtliasNameList = atliaNameList;
                value.AtlasCount = atliaNameList.Count;
                value.GameObjectName = item.name;
            }
            else
            {
                value = new StopWatchPrefabPerReport();
                value.GameObjectName = item.name;
                value.AtliasNameList = atliaNameList;
                value.AtlasCount = atliaNameList.Count;
                _reports.Add(name.ToString(), value);
            }
            LogWarning(AllLog);
        }


        /// <summary>
        /// Writes collected watch lines to watchLog.txt and per-UI reports to watchLog.csv, then
        /// saves FPS data. Each write has its own catch, so one failure does not stop the next.
        /// </summary>
        public void outPutStopWatchLog()
        {
            try
            {
                // The folder path is logged at error level after the write, so it stands out in
                // the console.
                FileUtils.WriteAllLines(PathUtils.CombinePath(_watchLogPath, _watchLogName + ".txt"), _watchLogList.ToArray());
                LogError("watchLogPath == ", _watchLogPath);
            }
            catch (IOException ex)
            {
                LogException(ex);
            }

            try
            {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendLine(StopWatchPrefabPerReport.GetFileHead());
                foreach (var k in _reports)
                {
                    strBuilder.AppendLine(k.Value.GetFileContent());
                }
                // One header row from StopWatchPrefabPerReport.GetFileHead, followed by one row
                // per UI name in dictionary order.
                FileUtils.WriteAllText(_watchLogPath + _watchLogName + ".csv", strBuilder.ToString());
            }
            catch (IOException ex)
            {
                LogException(ex);
            }
            // Runs even if both writes above failed, because their IOExceptions are caught.
            SaveFpsData();
        }

        /// <summary>
        /// Writes a tab-separated table to DrawCallList.csv: a fixed header and then one row per
        /// stored entry. Each value in DrawCallList must be a string.
        /// </summary>
        public void outPutDrawCallLog()
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                var headStr = "预设体名字\tsetPassCalls\tTotal DrawCall\tBatch\tStatic Batch DC\tStatic Batch\tDynamicBatch DC\tDynamicBatch\tTri\tVer\tAnimationsCout";
                strBuilder.AppendLine(headStr);
                foreach (DictionaryEntry item in DrawCallList)
                {
                    strBuilder.AppendLine((string)item.Value);
                }
                FileUtils.WriteAllText(_watchLogPath + "DrawCallList.csv", strBuilder.ToString());

            }
            catch (Exception ex)
            {
                // The catch covers every exception, including a failed string cast.
                LogException(ex);
            }
        }

        /// <summary>
        /// Cross-references the sprite table against every UI prefab found under the Resources
        /// prefab folder. It writes SpriteName.csv (atlas, sprite, prefab count, prefab names) and
        /// SpriteNotUse.csv (sprites no prefab references).
        /// </summary>
        public void SpriteCollectionAllData()
        {

            // Starts with every sprite the table defines. Each one found on a prefab below is
            // removed, so the leftovers are the unused sprites.
            List<SpriteId> notUseSpr = new List<SpriteId>();
            {
                int tableCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateSprite>();
                for (int line = 0; line < tableCount; line++)
                {
                    SpriteId imageId = StringUtils.ToEnum<SpriteId>(ManagerMediator.DataManager.GetTableDataByLine<TableTemplateSprite>(line).SpriteName, TypeUtils.GetEnumInvalid<SpriteId>());
                    if (imageId == TypeUtils.GetEnumInvalid<SpriteId>())
                    {
                        continue;
                    }
                    notUseSpr.Add(imageId);
                }
            }
            Dictionary<string, List<string>> atlasSpriteNameDic = new Dictionary<string, List<string>>();

            // A null or empty result logs an error and returns before either file is written.
            List<string> fileNames = PathUtils.GetFilesInDirectory(PathUtils.GetFullPathFromResourcePath(PathUtils.PrefabsUIsResourcePath), "*.prefab", true);
            if (fileNames == null || fileNames.Count <= 0)
            {
                LogError("一个预设都没找到");
                return;
            }
            foreach (var filename in fileNames)
            {
                // The file path is turned back into a Resources path without extension for
                // Resources.Load. Anything that does not load as a GameObject is skipped.
                GameObject go = Resources.Load(PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(filename))) as GameObject;
                if (go == null)
                {
                    continue;
                }

                // Passing true includes inactive children, unlike GetObjAtlas and
                // AtlasCollectionAllData.
                Image[] images = go.GetComponentsInChildren<Image>(true);


                foreach (var image in images)
                {
                    if (image.sprite == null)
                        continue;

                    if (string.IsNullOrEmpty(image.sprite.name))
                        continue;
                    SpriteId imageId = StringUtils.ToEnum<SpriteId>(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                    if (imageId == TypeUtils.GetEnumInvalid<SpriteId>())
                        continue;

                    List<string> goList = null;

                    if (atlasSpriteNameDic.TryGetValue(imageId.ToString(), out goList))
                    {
                        if (!goList.Contains(go.name))
                        {
                            goList.Add(go.name);
                        }
                    }
                    else
                    {
                        goList = new List<string>() { go.name };
                        atlasSpriteNameDic.Add(imageId.ToString(), goList);
                    }
                    // A sprite counts as used once it appears on any prefab, whether the image is
                    // active or not.
                    if (notUseSpr.Contains(imageId))
                    {
                        notUseSpr.Remove(imageId);
                    }
                }
            }

            StringBuilder UsedStrBuilder = new StringBuilder();
            UsedStrBuilder.AppendLine("所属图集\t图片名字\t预设体总数\t预设体名字\t");

            // Keys are SpriteId names, so they parse back to the same enum value before the table
            // lookup.
            foreach (var iter in atlasSpriteNameDic)
            {
                SpriteId imageId = StringUtils.ToEnum<SpriteId>(iter.Key, TypeUtils.GetEnumInvalid<SpriteId>());
                TableTemplateSprite tableItemTemplateSprite = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)imageId);
                if (tableItemTemplateSprite == null)
                {
                    LogError("找不到图集", imageId);
                    continue;
                }
                // Same atlas rule as GetObjAtlas: the third '/'-separated segment of
                // AtlasResourcePath.
                var atlas = tableItemTemplateSprite.AtlasResourcePath.Split('/')[2];
                var strline = atlas + "\t" + iter.Key + "\t" + iter.Value.Count;
                foreach (var gos in iter.Value)
                {
                    strline = strline + "\t" + gos;
                }

                UsedStrBuilder.AppendLine(strline);
            }
            // Tab-separated, with one row per sprite and the prefab names appended as extra
            // columns.
            FileUtils.WriteAllText(_watchLogPath + "SpriteName.csv", UsedStrBuilder.ToString());


            UsedStrBuilder = new StringBuilder();

            // The header line holds the count, and each unused sprite follows on its own line. If
            // every sprite is used, the file is written empty.
            if (notUseSpr.Count > 0)
            {
                var header = notUseSpr.Count + "个尚未使用的图片\t";
                foreach (var spr in notUseSpr)
                {
                    header = header + "\n" + spr.ToString();
                }
                UsedStrBuilder.AppendLine(header);

            }
            FileUtils.WriteAllText(_watchLogPath + "SpriteNotUse.csv", UsedStrBuilder.ToString());
        }

        /// <summary>
        /// 添加帧率数据
        /// </summary>
        /// <param name="fps"></param>
        public void AddFPSData(float fps)
        {
            // Samples are kept only while PlayCombatStatus is true. Each sample is paired with the
            // seconds since the last time the status was set to true.
            if (PlayCombatStatus)
            {
                _playCombatFpsData.Add(fps);
                _palyComboatFpsTime.Add(Time.time - _oldTime);

            }
        }

        /// <summary>
        /// Setting true records the current Time.time as the base for FPS time offsets. It does
        /// this on every true assignment, so re-setting true restarts the offsets. Setting false
        /// stops sampling but keeps the data.
        /// </summary>
        public bool PlayCombatStatus
        {
            get { return _PlayCombatStatus; }
            set
            {
                _PlayCombatStatus = value;
                if (_PlayCombatStatus)
                {
                    _oldTime = Time.time;
                }
            }
        }
        /// <summary>
        /// Static, so the time base is shared by every instance rather than stored per instance.
        /// </summary>
        public static float _oldTime = 0.0f;

        /// <summary>
        /// Writes playCombatFpsData.csv as tab-separated time and FPS rows. It does nothing when
        /// there are no samples, and it does not clear them, so each save rewrites everything
        /// collected so far.
        /// </summary>
        public void SaveFpsData()
        {
            if (_playCombatFpsData.Count <= 0)
                return;
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("本帧时间\t帧率\n");

            // Iterates backwards, so the newest sample is written first.
            for (int i = _playCombatFpsData.Count - 1; i > -1; i--)
            {
                strBuilder.Append(_palyComboatFpsTime[i] + "\t" + _playCombatFpsData[i] + "\n");
            }

            FileUtils.WriteAllText(_watchLogPath + "playCombatFpsData.csv", strBuilder.ToString());
        }

        /// <summary>
        /// Groups UI prefabs by the atlases their active images use, and writes AtlasSpriteName.csv
        /// with one row per atlas: the name, the prefab count and the prefab names.
        /// </summary>
        public void AtlasCollectionAllData()
        {
            Dictionary<string, List<string>> atlasSpriteNameDic = new Dictionary<string, List<string>>();

            List<string> fileNames = PathUtils.GetFilesInDirectory(PathUtils.GetFullPathFromResourcePath(PathUtils.PrefabsUIsResourcePath), "*.prefab", true);
            if (fileNames == null || fileNames.Count <= 0)
            {
                LogError("一个预设都没找到");
                return;
            }
            foreach (var filename in fileNames)
            {
                GameObject go = Resources.Load(PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(filename))) as GameObject;
                if (go == null)
                {
                    continue;
                }

                // Without includeInactive, images on inactive children do not count toward an
                // atlas.
                Image[] images = go.GetComponentsInChildren<Image>();
                foreach (var image in images)
                {
                    if (image.sprite == null)
                        continue;

                    if (string.IsNullOrEmpty(image.sprite.name))
                        continue;
                    SpriteId imageId = StringUtils.ToEnum<SpriteId>(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                    if (imageId == TypeUtils.GetEnumInvalid<SpriteId>())
                        continue;
                    TableTemplateSprite tableItemTemplateSprite = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)imageId);
                    if (tableItemTemplateSprite == null)
                    {
                        LogError("找不到图集", imageId);
                        continue;
                    }
                    // Same third-segment rule as the other atlas lookups. Sprites missing from the
                    // table are logged and skipped.
                    var atlas = tableItemTemplateSprite.AtlasResourcePath.Split('/')[2];

                    List<string> goList = null;

                    // Each prefab is listed once per atlas, however many of its images use that
                    // atlas.
                    if (atlasSpriteNameDic.TryGetValue(atlas, out goList))
                    {
                        if (!goList.Contains(go.name))
                        {
                            goList.Add(go.name);
                        }
                    }
                    else
                    {
                        goList = new List<string>() { go.name };
                        atlasSpriteNameDic.Add(atlas, goList);
                    }
                }
            }

            StringBuilder UsedStrBuilder = new StringBuilder();
            UsedStrBuilder.AppendLine("图片名字\t预设体总数\t预设体名字\t");

            foreach (var iter in atlasSpriteNameDic)
            {
                var strline = iter.Key + "\t" + iter.Value.Count;
                foreach (var gos in iter.Value)
                {
                    strline = strline + "\t" + gos;
                }

                UsedStrBuilder.AppendLine(strline);
            }
            // Like the other report files, it goes into the log folder, so the next
            // CompressAllLogFiles moves and deletes it.
            FileUtils.WriteAllText(_watchLogPath + "AtlasSpriteName.csv", UsedStrBuilder.ToString());
        }
    }
}
