/*
 * A Unity screen base class that shows and hides a view under its own Canvas and hands it to the
 * shared UIModel cache when hidden. On its first start the view collects its TweenGroup children
 * by type and runs InitAfterShow. Later calls to Show rerun the init hooks, pick a sorting layer
 * for popups, play show tweens, schedule an optional auto close and reattach the 3D actor texture.
 * Hide stops ticking, releases the actor and camera, plays hide tweens and then deactivates the
 * canvas. Show, Hide and RecycleUIView share state with UIModel: active views, the cache
 * dictionary and per-name 3D cameras.
 */
namespace com.bribevex.Context.UI
{
    using Common;
    using SDK;
    using SDK.UI;

    using DG.Tweening;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Wintellect.PowerCollections;

    using Game;
    using Game.GuangBo;
    using Object = UnityEngine.Object;

    /// <summary>
    /// UIView
    /// </summary>
    public class UIView : UIViewBase, IAutoInjectUI
    {
        #region 变量
        /// <summary>
        /// 所在的Canvas
        /// </summary>
        Canvas _canvas;

        /// <summary>
        /// 当前显示货币信息
        /// </summary>
        RInstancePrefabLoader _currencyTiaoLoader;

        /// <summary>
        /// UIView所对应的RectTransform
        /// </summary>
        RectTransform _rectTransform;

        /// <summary>
        /// UIView中的UIShowTween组件集合
        /// </summary>
        [NonSerialized]
        UIShowTween[] _uiShowTweens;

        /// <summary>
        /// UIView中的UIHideTween组件集合
        /// </summary>
        [NonSerialized]
        UIHideTween[] _uiHideTweens;

        /// <summary>
        /// 所有UIActorGroups 必须按顺序添加
        /// </summary>
        [NonSerialized]
        public List<UIActorGroupList> UIActorGroups;

        /// <summary>
        /// 是否已经启动界面
        /// </summary>
        bool _isViewStartedEver;

        /// <summary>
        /// 界面上显示的3D角色
        /// </summary>
        protected IActorController ActorController;
        #endregion

        #region 属性
        /// <summary>
        /// UI的加载状态,该界面所有的加载信息
        /// </summary>
        public UILoadState UILoadState { get; set; }

        /// <summary>
        /// UI的配置数据
        /// </summary>
        public UIConfig.UIData UIData { get; set; }

        /// <summary>
        /// 界面的名子.
        /// </summary>
        public UIDefine.Name UIName { get; set; }

        /// <summary>
        /// 界面中是否已经加载,而且界面已经显示
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// 界面的SortingLayer
        /// </summary>
        public SortingLayerType SortingLayerType { get; set; }

        /// <summary>
        /// 界面的Transform.
        /// </summary>
        public new Transform Transform
        {
            get { return transform; }
        }

        /// <summary>
        /// 界面所在的Canvas
        /// </summary>
        public Canvas Canvas
        {
            get { return _canvas; }
            set
            {
                _canvas = value;
                // The value is dereferenced, so assigning null throws; every assignment also moves
                // this view under the new canvas's transform.
                transform.SetParentSilent(_canvas.transform);
            }
        }

        /// <summary>
        /// 界面的Blocks Raycasts参数
        /// </summary>
        public bool IsBlocksRaycasts
        {
            // Show sets this true and Hide sets it false, so input to the whole view is turned on
            // and off through the CanvasGroup that TouchComponent returns.
            get { return gameObject.TouchComponent<CanvasGroup>().blocksRaycasts; }
            set { gameObject.TouchComponent<CanvasGroup>().blocksRaycasts = value; }
        }

        /// <summary>
        /// 界面是否可见
        /// </summary>
        public bool IsVisible
        {
            // Write-only and touches only alpha: a view hidden this way still blocks raycasts
            // while IsBlocksRaycasts is true.
            set { gameObject.TouchComponent<CanvasGroup>().alpha = value ? 1 : 0; }
        }

        /// <summary>
        /// UIView所对应的RectTransform
        /// </summary>
        public RectTransform RectTransform
        {
            // The ?? caches the component after the first lookup that finds one, so GetComponent
            // is not repeated on later reads.
            get { return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>()); }
        }

        /// <summary>
        /// 界面显示的时候传入的参数,GetParam以及SetParam均是根据索引基于ShowParam, 子界面使用时均可以使用索引偏移量
        /// </summary>
        public ShowParam ShowParams { get; private set; }

        /// <summary>
        /// UIView是否是被打开(如果不是直接打开的，则为true, 其他的情况为false)
        /// </summary>
        public bool IsBackOpen { get; private set; }

        /// <summary>
        /// 判断某个界面是否可以记录回退状态
        /// </summary>
        public static bool CanBackOpenTo(UIDefine.Name uiName)
        {
            // The switch has only a default branch, so every name currently returns true.
            switch (uiName)
            {
                default:
                    return true;
            }
        }

        /// <summary>
        /// 界面显示时,显示参数的保存参数
        /// </summary>
        public ShowParam StateKeepParam
        {
            // Not stored on the view; each read asks UIModel by the current UIName.
            get { return Singleton<UIModel>.Instance.GetStateKeepParam(UIName); }
        }

        /// <summary>
        /// 引导时界面上显示的图片
        /// </summary>
        public IUIDynamicEffectController BeginnerGuideView { get; set; }

        /// <summary>
        /// 界面上用于显示3D角色的RawImage
        /// </summary>
        /// <returns></returns>
        protected virtual RawImage GetActorShow()
        {
            // The base version returns null in every case. The error is logged only when an actor
            // controller exists that is not a SceneTankActorController, as such a view needs an
            // override. With null, ShowUI3DActorAsync stops early, and InitUIActor and HideActor
            // skip their RawImage work.
            if (ActorController != null && !(ActorController is SceneTankActorController))
            {
                LogManager.LogError("需要重写RawImage GetActorShow()");
            }

            return null;
        }

        /// <summary>
        /// 获取Light路径
        /// </summary>
        public virtual string GetLightPath()
        {
            // Default light resource path; subclasses may override it to point their 3D display at
            // another light.
            return PathUtils.UI3DLightResourcePath;
        }

        /// <summary>
        /// 界面3D角色相机的RenderTexture
        /// </summary>
        public RenderTexture UI3DRenderTexture
        {
            get
            {
                // The camera is looked up by UIName, so a view with no registered 3D camera yields
                // a null texture rather than throwing.
                var camera = Singleton<UIModel>.Instance.GetUI3DActorCamera(UIName);

                return null == camera ? null : camera.targetTexture;
            }
        }

        /// <summary>
        /// 是否展示货币条
        /// </summary>
        protected virtual bool IsShowCurrencyItems
        {
            // In Show this flag only gates a timing log line.
            get { return true; }
        }

        /// <summary>
        /// 界面的点击事件的Signal
        /// </summary>
        public readonly ClickSignal OnClickSignal = new ClickSignal();

        /// <summary>
        /// 界面的Tick事件的Signal
        /// </summary>
        public readonly TickSignal OnTickSignal = new TickSignal();
        #endregion

        /// <summary>
        /// 启动界面
        /// </summary>
        [PostConstruct]
        public virtual void StartView()
        {
            // Tween groups are collected before InitAfterShow so that subclass init code can
            // already play or time them.
            RefreshUIActorGroup();

            // Set before the try block, so a later Show reruns InitAfterShow even if the first
            // init threw.
            _isViewStartedEver = true;
            try
            {
                Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);
                InitAfterShow();
                AfterInitAfterShow();
                Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "InitAfterShow:" + UIName);
            }
            catch (Exception ex)
            {
                // Exceptions from subclass hooks are logged and swallowed so one failing init does
                // not abort the start.
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// 销毁界面
        /// </summary>
        public void DestroyUI()
        {
            // Drops the bonus that Show adds on each open, so the cache duration starts from zero
            // again.
            UIData.ExtraCacheTime = 0;

            AbstractResourceLoader.Release(ref _currencyTiaoLoader);
            AbstractResourceLoader.Release(ref UILoadState.UIResourceLoader);

            // The view is parented under its canvas, so destroying the canvas object also removes
            // the view.
            if (null != _canvas)
            {
                GameObjectHelper.DestroyImmediate(_canvas.gameObject);
                _canvas = null;
            }
        }

        /// <summary>
        /// 回收界面
        /// </summary>
        public void RecycleUIView()
        {
            // The loading screen is never put in the cache.
            if (UIDefine.Name.SceneLoading == UIName)
                return;

            // Dictionary.Add throws on a duplicate key, so a name that is already cached is logged
            // and skipped instead.
            if (Singleton<UIModel>.Instance.CachedUIViewDict.ContainsKey(UIName))
            {
                LogManager.LogError("不能回收已经缓存的UI", UIName);
                return;
            }

            // The cache expiry is the current runtime in seconds plus the numeric value of
            // CacheType plus the accumulated extra time. If the runtime were 1000, CacheType's
            // value 30 and ExtraCacheTime 20, the view would expire at 1050.
            var cachedUiView = new UIModel.CachedUIView()
            {
                UILoadState = UILoadState,
                DestroyTimeInSeconds = ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds() + (int)UIData.CacheType + UIData.ExtraCacheTime
            };

            Singleton<UIModel>.Instance.CachedUIViewDict.Add(UIName, cachedUiView);

            // Names with CacheType.Cache0 are queued once for the next destroy check; the Contains
            // test keeps the queue free of repeats.
            if (UIData.CacheType == UIConfig.CacheType.Cache0
                && !Singleton<UIModel>.Instance.NextCheckDestroyedCachedUIViews.Contains(UIName))
                Singleton<UIModel>.Instance.NextCheckDestroyedCachedUIViews.Add(UIName);
        }

        /// <summary>
        /// 刷新UIView的SortingLayer
        /// </summary>
        void RefreshSortingLayerType()
        {
            //避免层级错乱
            var customSortingLayer = Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());

            // Starts from the canvas's current layer; unparsable names become the invalid enum
            // value and then fail the range check below.
            var sortingLayerType = customSortingLayer;

            // Only popups whose layer lies in the range from Default up to, but not including,
            // DefaultPlus10 are restacked. They also need at least one other active view to stack
            // on.
            if (UIDefine.OpenType.PopUp != UIData.Type
                || sortingLayerType < SortingLayerType.Default
                || sortingLayerType >= SortingLayerType.DefaultPlus10
                || Singleton<UIModel>.Instance.ActiveUIViews.Count <= 1)
                return;

            // Walks the active views backwards, skipping the last entry, and stops at the first
            // one with a usable layer. The new layer is one above that view's. If that view sits
            // two layers above Default, this one goes three above Default.
            for (var i = Singleton<UIModel>.Instance.ActiveUIViews.Count - 2; i >= 0; i--)
            {
                var uiLoadState = Singleton<UIModel>.Instance.ActiveUIViews[i];
                if (null == uiLoadState || null == uiLoadState.UIView || null == uiLoadState.UIView.Canvas)
                    continue;

                var activeListUiView = uiLoadState.UIView;
                var uiSortingLayer = activeListUiView.Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());

                // Checking that layer + 1 is defined keeps the result inside the enum.
                if (TypeUtils.IsEnumDefined(uiSortingLayer) &&
                    TypeUtils.IsEnumDefined(uiSortingLayer + 1) &&
                    uiSortingLayer >= SortingLayerType.Default && uiSortingLayer < SortingLayerType.DefaultPlus10)
                {
                    sortingLayerType = uiSortingLayer + 1;
                    break;
                }
            }

            //层级未发生变化
            if (sortingLayerType == customSortingLayer)
            {
                // Same layer as before: the canvas is kept and only the layer component is reset.
                gameObject.TouchComponent<AutoSetSortingLayerComponent>().AutoReset();
                return;
            }

            //层级发生变化
            var targetCanvas = Singleton<UIModel>.Instance.GetCanvas(sortingLayerType);
            if (null == targetCanvas)
            {
                LogManager.LogError("找不到UI对应的Canvas");
                return;
            }

            // A fresh canvas is cloned from UIModel's canvas for the target layer and placed
            // beside the old canvas under the same parent.
            var targetCanvasObj = targetCanvas.gameObject.Instantiate(Canvas.transform.parent);
            if (null == targetCanvasObj)
            {
                LogManager.LogError(UIName, "无法得到Canvas:", sortingLayerType);
                return;
            }

            // The view must move to the new canvas before the old one is destroyed, or it would be
            // destroyed with it. Passing false keeps its local layout rather than its world
            // position.
            transform.SetParentSilent(targetCanvasObj.transform, false);

            Canvas.gameObject.Destroy();

            // Assigning through the setter records the new canvas and parents the view to it
            // again.
            Canvas = targetCanvasObj.GetComponent<Canvas>();

            // The layer component is reset on both paths so its sorting follows the canvas now in
            // use.
            gameObject.TouchComponent<AutoSetSortingLayerComponent>().AutoReset();
        }

        /// <summary>
        /// 显示界面.
        /// </summary>
        public void Show(bool isPlayTween = true, object[] showParams = null, bool isBackOpen = false)
        {
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);

            // Runs before activation so that, if the canvas is replaced, the new canvas is the one
            // switched on.
            RefreshSortingLayerType();

            Canvas.gameObject.SetActiveSilent(true);
            transform.gameObject.SetActiveSilent(true);
            IsBlocksRaycasts = true;
            IsActive = true;

            // Parameters are replaced on every show; values from an earlier open are not kept
            // here.
            ShowParams = new ShowParam(showParams);

            IsBackOpen = isBackOpen;

            // On the first open StartView runs the init hooks, so Show runs them only for views
            // that have started before.
            if (_isViewStartedEver)
            {
                try
                {
                    InitAfterShow();
                    Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView InitAfterShow " + UIName);

                    AfterInitAfterShow();
                    Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView AfterInitAfterShow:" + UIName);

                    if (IsShowCurrencyItems)
                    {
                        Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView ShowCurrencyItems " + UIName);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }

            if (isPlayTween)
            {
                // The tweens are found once, inactive children included, and then reused on each
                // show.
                _uiShowTweens = _uiShowTweens ?? transform.GetComponentsInChildren<UIShowTween>(true);
                if (null != _uiShowTweens)
                {
                    foreach (var t in _uiShowTweens)
                    {
                        // Clears any stop callback left from an earlier play before the tween runs
                        // again.
                        t.OnStop = null;
                        t.PerformActing();
                    }
                }
            }

            //设置延时关闭界面
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            // The group key is UIName plus "DelayClose", the same key Hide uses. Stopping it here
            // also stops a pending Hide completion before any new auto close is scheduled.
            if (UIData.AutoHideTime > 0)
            {
                ManagerMediator.TaskQueueManager.DelayAction(() => { Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName); }, UIData.AutoHideTime, StringUtils.LinkText(UIName.ToString(), "DelayClose"));
            }

            // Reattaches the current camera texture so a reopened view shows the 3D actor again.
            InitUIActor();

            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "show" + UIName);

            if (!ConfigManager.AppInfoConfig.IsNextVersion())
            {
                Singleton<GuangBoModel>.Instance.PlayGuangBo();
            }

            // Each open lengthens the next cache lifetime by ExtraCacheTimePerOpen; after three
            // opens the extra time is three times that value, until DestroyUI resets it.
            UIData.ExtraCacheTime += UIConfig.UIData.ExtraCacheTimePerOpen;

            // Clears UIModel's open timer and wait flag now that the view is on screen.
            Singleton<UIModel>.Instance.OpenUIStartTime = -1;
            Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
        }

        /// <summary>
        /// 在UIView界面的InitAfterShow就要调用
        /// </summary>
        protected virtual void InitAfterShow()
        {
            //移除界面的下一帧Tick的Listener
            OnTickSignal.RemoveAllListeners();
            // Removing all listeners first means repeated shows never register UpdateView twice.
            // An override must call the base method or UpdateView will not tick.
            OnTickSignal.AddListener(UpdateView);
        }

        /// <summary>
        /// 刷新UIView.
        /// </summary>
        protected virtual void AfterInitAfterShow()
        {
        }

        /// <summary>
        /// 刷新UIView.
        /// </summary>
        /// <param name="deltaTimeInSecond"></param>
        protected virtual void UpdateView(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// 隐藏界面.
        /// </summary>
        public void Hide(bool isPlayTween = true, UnityAction completeAction = null)
        {
            // Ticking stops before anything else so UpdateView does not run on a view being torn
            // down.
            OnTickSignal.RemoveAllListeners();
            OnHide();
            //停止播放UI动画
            StopPerformUIActorGroup();
            // Input is cut at once, so clicks during the hide tween are ignored.
            IsBlocksRaycasts = false;

            _uiHideTweens = _uiHideTweens ?? transform.GetComponentsInChildren<UIHideTween>(true);

            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "DelayClose"));

            // The first callback plays the hide tweens in reverse; the second deactivates the
            // canvas, runs completeAction and clears IsActive. The delay is the first hide tween's
            // TotalTime, clamped to zero or above, or 0 when no tween plays. Only that first
            // tween's length is used.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                if (!isPlayTween || null == _uiHideTweens || 0 == _uiHideTweens.Length)
                    return;

                for (var i = 0; i < _uiHideTweens.Length; i++)
                    _uiHideTweens[i].PerformReverseActing();
            },
            () =>
            {
                Canvas.gameObject.SetActiveSilent(false);
                if (null != completeAction)
                    completeAction();
                IsActive = false;
            },
            isPlayTween && null != _uiHideTweens && 0 != _uiHideTweens.Length ? Math.Max(0f, _uiHideTweens[0].TotalTime) : 0f, StringUtils.LinkText(UIName.ToString(), "DelayClose"));

            // IsActive is cleared right away as well as in the delayed callback, so code running
            // during the hide tween already sees the view as inactive.
            IsActive = false;

            // The view enters the cache now, before the delayed deactivation has run.
            RecycleUIView();
        }

        /// <summary>
        /// 在界面隐藏之前,需要的处理
        /// </summary>
        protected virtual void OnHide()
        {
            // 释放Actor引用
            HideActor();

            // 释放模型相机
            Singleton<UIModel>.Instance.RemoveUI3DActorCamera(UIName);

            // 释放拉近镜头特效
            if (null != BeginnerGuideView && BeginnerGuideView.Active)
            {
                // The guide effect is destroyed only while active, but the reference is cleared
                // either way.
                ManagerMediator.UIDynamicEffectManager.Destroy(BeginnerGuideView);
            }
            BeginnerGuideView = null;
        }

        /// <summary>
        /// 刷新新增UIActor组以及新增
        /// 默认是刷新所有的所有的UIActorGroup 用户可以指定新增的UIActorGroup来刷新
        /// </summary>
        public void RefreshUIActorGroup(TweenGroup newGroup = null)
        {
            //初始化UIActorGroups
            if (null == UIActorGroups)
            {
                // One slot per UIActorGroupType value, so an enum value indexes its list directly;
                // slots stay null until a group of that type turns up.
                UIActorGroups = new List<UIActorGroupList>();
                for (var i = 0; i < (int)UIActorGroupType.Count; i++)
                    UIActorGroups.Add(null);
            }

            //Clear旧数据
            foreach (var uiActorGroup in UIActorGroups)
            {
                // With a newGroup argument nothing is cleared; the new group is appended to what
                // is already there.
                if (null == uiActorGroup || null != newGroup)
                    continue;

                uiActorGroup.Clear();
            }

            if (null != newGroup)
            {
                // Types outside the slot range are logged and the new group is ignored.
                if (newGroup.UiActorGroupType < 0 || newGroup.UiActorGroupType >= (UIActorGroupType)UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", newGroup.UiActorGroupType, ", gameObject is ", newGroup.name);
                    return;
                }

                if (UIActorGroups[(int)newGroup.UiActorGroupType] == null)
                {
                    UIActorGroups[(int)newGroup.UiActorGroupType] = new UIActorGroupList();
                }
                // There is no duplicate check, so adding a group already in the list makes it play
                // twice.
                UIActorGroups[(int)newGroup.UiActorGroupType].UIActorGroups.Add(newGroup);
            }
            else
            {
                foreach (var uiActorGroup in UIActorGroups)
                {
                    if (null == uiActorGroup)
                        continue;

                    uiActorGroup.Clear();
                }

                // The full rebuild includes inactive children and sorts each TweenGroup into its
                // type's slot.
                var uiActorGroups = GetComponentsInChildren<TweenGroup>(true);

                if (null == uiActorGroups)
                    return;

                foreach (var obj in uiActorGroups)
                {
                    if (null == obj)
                        continue;

                    if (obj.UiActorGroupType < 0 || obj.UiActorGroupType >= (UIActorGroupType)UIActorGroups.Count)
                    {
                        // A group with an out-of-range type is logged and skipped; the rest are
                        // still collected.
                        LogManager.LogError("The ui dynamic effect type is ", obj.UiActorGroupType, ", gameObject is ", obj.name);
                        continue;
                    }
                    if (UIActorGroups[(int)obj.UiActorGroupType] == null)
                    {
                        UIActorGroups[(int)obj.UiActorGroupType] = new UIActorGroupList();
                    }
                    UIActorGroups[(int)obj.UiActorGroupType].UIActorGroups.Add(obj);
                }
            }
        }

        /// <summary>
        /// 播放指定的UIActorGroup播放
        /// </summary>
        public void PerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default, bool isReverse = false)
        {
            // Returns without effect when groups were never collected, the type is out of range or
            // the slot is empty.
            if (null == UIActorGroups || uiActorGroupType < 0
                || uiActorGroupType >= (UIActorGroupType)UIActorGroups.Count
                || null == UIActorGroups[(int)uiActorGroupType]
                || null == UIActorGroups[(int)uiActorGroupType].UIActorGroups)
                return;

            foreach (var obj in UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == obj)
                    continue;
                // Disabled groups are skipped; isReverse is passed to each enabled one.
                if (obj.enabled)
                    obj.Play(isReverse);
            }
        }

        /// <summary>
        /// 停止播放指定的UIActorGroup播放
        /// </summary>
        public void StopPerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups || uiActorGroupType < 0
                || uiActorGroupType >= (UIActorGroupType)UIActorGroups.Count
                || null == UIActorGroups[(int)uiActorGroupType] ||
                null == UIActorGroups[(int)uiActorGroupType].UIActorGroups)
                return;

            foreach (var obj in UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == obj)
                    continue;
                // Only enabled groups are stopped, matching PerformUIActorGroup.
                if (obj.enabled)
                    obj.StopPlay();
            }
        }

        /// <summary>
        /// 获取指定group的播放时间
        /// </summary>
        public float GetUIActorGroupTime(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups || uiActorGroupType < 0
                || uiActorGroupType >= (UIActorGroupType)UIActorGroups.Count
                || null == UIActorGroups[(int)uiActorGroupType] ||
                null == UIActorGroups[(int)uiActorGroupType].UIActorGroups)
                return 0;
            var result = 0f;
            foreach (var obj in UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == obj)
                    continue;
                // Returns the longest group, including disabled ones: groups of 0.3 and 0.5
                // seconds give 0.5, and an empty slot gives 0.
                result = Math.Max(result, obj.TimeInSeconds);
            }

            return result;
        }

        /// <summary>
        /// Serializable holder for one type's TweenGroups; Clear empties the list but keeps the
        /// holder in its slot.
        /// </summary>
        [Serializable]
        public class UIActorGroupList
        {
            public List<TweenGroup> UIActorGroups =
                new List<TweenGroup>();

            public void Clear()
            {
                UIActorGroups.Clear();
            }
        }

        #region 通用界面参数保存
        /// <summary>
        /// 界面通用参数保存类型
        /// </summary>
        public class ShowParam
        {
            /// <summary>
            /// Positional parameter list that may contain nulls; a null array gives an empty list.
            /// </summary>
            private readonly List<object> _params;

            public ShowParam(object[] param)
            {
                if (param == null)
                {
                    _params = new List<object>();
                    return;
                }

                _params = param.ToList();
            }

            public bool IsTargetType<T>(int index)
            {
                // No bounds check here: an index outside the list throws from the List indexer.
                return _params[index] is T;
            }
            public T GetParam<T>(int index, T defaultValue = default(T))
            {
                // Out-of-range indexes return defaultValue. An in-range value of another type
                // throws InvalidCastException, and a stored null cast to a value type throws.
                if (index >= 0 && index < _params.Count)
                {
                    return (T)_params[index];
                }

                return defaultValue;
            }

            public void SetParam<T>(int index, T value)
            {
                // Negative indexes are ignored without error.
                if (index < 0)
                {
                    return;
                }

                if (index < _params.Count)
                {
                    _params[index] = value;
                }
                else
                {
                    // Indexes past the end grow the list to index + 1 entries through Resize, with
                    // a factory that yields value. With two stored params, SetParam(4, x) grows
                    // the list to five.
                    _params.Resize(index + 1, () =>
                    {
                        return value;
                    });
                }
            }
        }

        #endregion

        #region 界面里的3D显示相关

        /// <summary>
        /// 根据模型ID异步展示3D角色
        /// </summary>
        /// <param name="transformData"></param>
        /// <param name="modelId"></param>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, int modelId)
        {
            // Any previous actor is destroyed first, so at most one actor belongs to the view.
            if (ActorController != null)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var rawImage = GetActorShow();

            // If GetActorShow is not overridden the coroutine ends here, leaving ActorController
            // null.
            if (null == rawImage)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }

            // The actor is built for this view's 3D camera and placed from the given transform's
            // data.
            ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(modelId, Singleton<UIModel>.Instance.GetUI3DActorCamera(UIName), new TransformHelper.TransformData(transformData));
            yield return ActorController.InstantiateAsync(true, ManagerMediator.UIModelPreloadedPrefabPoolManager, PrefabPoolManager.PrefabPriority.High);

            // The texture is assigned only after the actor has finished instantiating, so the
            // image does not show an empty render first.
            rawImage.texture = UI3DRenderTexture;

            GameObjectHelper.SetActiveSilent(rawImage.gameObject, true);
        }

        /// <summary>
        /// 根据预制体路径异步展示3D角色
        /// </summary>
        /// <param name="transformData"></param>
        /// <param name="prefabResourcePath"></param>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, string prefabResourcePath)
        {
            if (ActorController != null)
            {
                // Same flow as the model-id overload, but the actor comes from a prefab resource
                // path.
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var rawImage = GetActorShow();

            if (null == rawImage)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }

            ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(prefabResourcePath, Singleton<UIModel>.Instance.GetUI3DActorCamera(UIName), new TransformHelper.TransformData(transformData));
            yield return ActorController.InstantiateAsync(true, ManagerMediator.UIModelPreloadedPrefabPoolManager, PrefabPoolManager.PrefabPriority.High);

            // The texture comes from the camera registered for UIName; if none is registered it is
            // null.
            rawImage.texture = UI3DRenderTexture;

            GameObjectHelper.SetActiveSilent(rawImage.gameObject, true);
        }

        /// <summary>
        /// 界面上UI传进来的参数,过期
        /// </summary>
        /// <param name="go"></param>
        /// <param name="eventData"></param>
        public void OnClick(GameObject go, PointerEventData eventData)
        {
            // Dispatches the clicked object's EventTriggerListener; an object without one
            // dispatches null.
            OnClickSignal.Dispatch(go.GetComponent<EventTriggerListener>());
        }

        /// <summary>
        /// 是否需要在当前界面展示货币，不需要的重写这个方法
        /// </summary>
        /// <returns></returns>
        protected virtual bool NeedShowCurrencyTiaoInUIView()
        {
            // Subclasses that should not show the currency bar override this to return false.
            return true;
        }

        /// <summary>
        /// 展示3D Actor
        /// </summary>
        public void InitUIActor()
        {
            // Does nothing unless a subclass supplies a RawImage.
            var rawImage = GetActorShow();

            if (null == rawImage)
                return;
            rawImage.gameObject.SetActiveSilent(true);
            // Reads the camera texture anew on each call, so it follows whichever camera is
            // registered now.
            rawImage.texture = UI3DRenderTexture;
        }

        /// <summary>
        /// 隐藏3D Actor
        /// </summary>
        public void HideActor()
        {
            if (ActorController != null)
            {
                // The actor is destroyed even when no RawImage exists, so the reference is always
                // released.
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var rawImage = GetActorShow();

            if (null == rawImage)
                return;

            rawImage.texture = null;
            GameObjectHelper.SetActiveSilent(rawImage.gameObject, false);

            // The camera is removed here only after a RawImage is found; OnHide removes it again
            // so views without one also drop their camera.
            Singleton<UIModel>.Instance.RemoveUI3DActorCamera(UIName);
        }

        #endregion
    }
}
