/*
 * Serves as the persistent entry object of the game scene. Awake registers it as the entrance
 * root, keeps it and the main camera across scene loads, and starts InitAsync, which finds the UI
 * canvas, seeds the random generator, waits for CommonManager, starts the SDK manager, subscribes
 * their ticks and finally creates the GameContext. Unity's per-frame callbacks forward to the
 * public events with the frame's delta. The pause and focus callbacks share two flags to decide
 * when to raise the app-active and app-inactive events on mobile.
 */
using System;
using System.Collections;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using IFix;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     Game根节点
    /// </summary>
    /// <remarks>继承ContextRoot，提供Update、Destroy等事件回调。
    /// Root即游戏启动时的入口场景，可作为游戏主逻辑最外层的管理<br/>
    /// 除了场景上下文，建议把全局上下文也在GameRoot内部通过ContextUtils进行启动，这要比把全局上下文挂载到主场景上方便些，也更容易管理。
    /// 在任意代码中，可通过static方法GameRoot.Instance获取游戏启动时加载的GameRoot实例<br/>
    /// 在游戏启动时，最好能加载一个loading界面，用来显示准确的游戏加载进度。但也可直接在loading界面的场景上挂载LoadingRoot作为loading界面的上下文</remarks>
    public class GameRoot : ContextRoot<GameRoot, GameContext>
    {
        /// <summary>
        ///     游戏应用程序是否已经退出
        /// </summary>
        /// <value>游戏应用程序是否已经退出</value>
        public static bool IsApplicationQuited
        {
            get { return _isApplicationQuited; }
        }

        /// <summary>
        ///     Update
        /// </summary>
        public event Action<float> UpdateEvent;

        /// <summary>
        ///     FixedUpdate
        /// </summary>
        public event Action<float> FixedUpdateEvent;

        /// <summary>
        ///     LateUpdate
        /// </summary>
        public event Action<float> LateUpdateEvent;

        /// <summary>
        ///     Destroy
        /// </summary>
        public event Action DestroyEvent;

        /// <summary>
        ///     Active事件
        /// </summary>
        public event Action WhenAppActive;

        /// <summary>
        ///     Inactive事件
        /// </summary>
        public event Action WhenAppInactive;

        /// <summary>
        ///     是否暂停
        /// </summary>
        private bool _isPause;

        /// <summary>
        ///     是否聚焦
        /// </summary>
        private bool _isFocus;

        /// <summary>
        ///     脚本初始化时的回调方法
        /// </summary>
        private void Awake()
        {
            // Set before Init, so InitAsync, which later assigns s_Instance.Context, and any
            // caller of GameRoot.Instance see this object.
            s_Instance = this;
            ContextEntranceUtils.Entrance = Common.Entrance.Game;
            ContextEntranceUtils.EntranceRoot = this;
            DontDestroyOnLoad(gameObject);
            DontDestroyOnLoad(Camera.main);
            Application.targetFrameRate = 30; //设置帧数
            Screen.sleepTimeout = SleepTimeout.NeverSleep; // 设置取消锁屏
            Init();
        }

        /// <summary>
        ///     每帧调用一次
        /// </summary>
        private void Update()
        {
            // An event with no subscribers is null, as it is until InitAsync adds the
            // CommonManager and SDK ticks.
            if (null == UpdateEvent)
            {
                return;
            }

            UpdateEvent(Time.deltaTime);
        }

        /// <summary>
        ///     每帧调用一次，且是在物理模拟前
        /// </summary>
        private void FixedUpdate()
        {
            if (null == FixedUpdateEvent)
            {
                return;
            }

            FixedUpdateEvent(Time.fixedDeltaTime);
        }

        /// <summary>
        ///     每帧调用一次，且是在所有Update调用之后
        /// </summary>
        private void LateUpdate()
        {
            if (null == LateUpdateEvent)
            {
                return;
            }

            LateUpdateEvent(Time.deltaTime);
        }

        /// <summary>
        ///     脚本销毁时的回调方法
        /// </summary>
        protected override void OnDestroy()
        {
            if (null != DestroyEvent)
            {
                DestroyEvent();
            }

            // Forces a full garbage collection after the destroy listeners have run.
            System.GC.Collect();
        }

        private void OnEnable()
        {
            // Both flags restart cleared each time the component is enabled, which the pause and
            // focus pairing relies on.
            _isPause = false;
            _isFocus = false;
        }

        /// <summary>
        ///     应用程序暂停/恢复时执行
        /// </summary>
        private void OnApplicationPause()
        {
            //只在移动设备有效
            if (!Application.isMobilePlatform)
            {
                return;
            }

            // Works only from the two flags. Starting from both false, this call raises
            // WhenAppActive and sets _isPause; the next OnApplicationFocus sets _isFocus; a second
            // call here leaves both set, so the following OnApplicationFocus raises
            // WhenAppInactive and clears both.
            LogManager.Log(string.Format("OnApplicationPause isPause {0} isFocus {1}", _isPause, _isFocus));
            if (!_isPause)
            {
                if (null != WhenAppActive)
                {
                    WhenAppActive();
                }
            }
            else
            {
                //记录Pause标志
                _isFocus = true;
            }

            _isPause = true;
        }

        /// <summary>
        ///     应用程序聚焦/停止聚焦
        /// </summary>
        private void OnApplicationFocus()
        {
            //只在移动设备有效
            if (!Application.isMobilePlatform)
            {
                return;
            }

            LogManager.Log(string.Format("OnApplicationPause isPause {0} isFocus {1}", _isPause, _isFocus));
            // Fires only when a pause and a recorded focus are both pending, then clears both so
            // the cycle starts over.
            if (_isFocus && _isPause)
            {
                if (null != WhenAppInactive)
                {
                    WhenAppInactive();
                }

                //重置Pause标志
                _isPause = false;
                _isFocus = false;
            }

            // Checked after the reset above, so right after WhenAppInactive fires _isFocus stays
            // cleared; the notification reset and anti-addiction Init below run on every mobile
            // call whatever the flags hold.
            if (_isPause)
            {
                //记录Focus标志
                _isFocus = true;
            }

            //重置推送
            ChannelSDK.IOSNotificationManager.ResetNotification();

            //防沉迷
            SDK.AntiAddictionManager.Instance.Init();
        }

        private void OnClickEscape()
        {
            // Bound in InitAsync to the input device's escape signal.
            SDK.PlatformDevice.Instance.QuitApp();
        }

        /// <summary>
        ///     OnApplicationQuit
        /// </summary>
        private void OnApplicationQuit()
        {
            // The static flag lets the log line appear once even if quit is reported more than
            // once; nothing in this class clears it.
            if (!_isApplicationQuited)
            {
                LogManager.LogInfo("OnApplicationQuit!");
            }

            _isApplicationQuited = true;
        }

        /// <summary>
        ///     是否是游戏应用程序退出，防止重复调用
        /// </summary>
        /// <value>游戏应用程序是否退出</value>
        private static bool _isApplicationQuited = false;

        /// <summary>
        ///     初始化
        /// </summary>
        private void Init()
        {
            ContextEntranceUtils.StaticStartCoroutine(InitAsync());
        }

        /// <summary>
        ///     初始化（协程）
        /// </summary>
        /// <returns>协程流控</returns>
        private IEnumerator InitAsync()
        {
            //注入
            Singleton<InjectFix>.Instance.Inject();
            // A scene object tagged UIRoot is required; without it the coroutine stops here and no
            // SDK init, tick subscriptions or GameContext follow.
            UIModel.Instance.UICanvasGo = GameObject.FindWithTag(Common.Tag.UIRoot.ToString());
            if (null == UIModel.Instance.UICanvasGo)
            {
                LogManager.LogError("无法找到UICanvasGo");
                yield break;
            }

            //生成随机数种子
            LogManager.Instance.StartWatch();
            // The seed is the current UTC time's binary form cast to int, which keeps its low 32
            // bits, so launches get different seeds.
            DateTime now = DateTime.Now;
            now = now.ToUniversalTime();
            UnityEngine.Random.InitState((int)now.ToBinary());
            //初始化通用管理器
            LogManager.Instance.PrintWatch("GameRoot:Init");
            // Waits for CommonManager's init coroutine to finish; the watch prints bracket how
            // long it took.
            yield return CommonManager.Instance.InitAsync();
            LogManager.Instance.PrintWatch("CommonManager.Instance.Init");

            yield return null;
            SDK.UnitySDKManager.Instance.Init();

            //添加Update事件监听
            UpdateEvent += CommonManager.Instance.Tick;
            // Ticks are subscribed only after both managers have run their Init.
            UpdateEvent += SDK.UnitySDKManager.Instance.Tick;
            FixedUpdateEvent += SDK.UnitySDKManager.Instance.FixedTick;

            //处理Escape
            SDK.InputDevice.Instance.OnEscapeSignal.AddListener(OnClickEscape);
            yield return null;

            // The GameContext is created last, once the managers are initialised and ticking, and
            // receives this root as its view.
            SDK.GameObjectHelper.TouchComponent<ClientDebug>(gameObject);
            //创建上下文
            s_Instance.Context = new GameContext(this);
            yield return null;
        }
    }
}
