/*
 * Holds the shared state of the UI layer as a singleton: cameras, canvases, the mask and wait
 * overlays, the list of open views and a cache of closed views waiting to be destroyed.
 * CreateUIView is a coroutine that either reuses a cached view or clones the canvas for the view's
 * sorting layer. It then loads the configured prefab under that clone, attaches the view component
 * registered for the name and hands the new UILoadState to a callback. Tick forwards the frame
 * time to the loading view and to every active view, then runs cache expiry. Cached views are
 * disposed once their destroy time has passed, checked at most every ten seconds, or on the next
 * check after being queued in NextCheckDestroyedCachedUIViews. Per-name 3D actor cameras are
 * created on demand and released through RemoveUI3DActorCamera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;


namespace com.bribevex.Context.UI
{
	public class UIModel : Singleton<UIModel>
	{
		/// <summary>
		/// Vertical spacing in world units between cloned 3D actor cameras. A UI name whose integer
		/// value is 3 gets a camera 60 units above UI3DCamera.
		/// </summary>
		public const float UI3DActorCameraDistance = 20;

		public const float ShowWaitTime = 0.1f;
		/// <summary>
		/// Compared against ServerTime by IsShowWait; -1 means no open is pending and IsShowWait
		/// reads false.
		/// </summary>
		public long OpenUIStartTime;

		/// <summary>
		/// Runtime seconds of the last expiry scan in TickCached; scans run only when at least
		/// _checkCachedUIViewIntervalInSeconds have passed since then.
		/// </summary>
		private float _lastCheckCachedUIViewTimeInSeconds;
		private const float _checkCachedUIViewIntervalInSeconds = 10;
		public SceneTankActorController SceneTankActorController;
		public Transform RootTransform;

		public bool IsShowWait {
			get {
				if (OpenUIStartTime == -1)
					return false;

				// The threshold is ShowWaitTime times MilliSecondsPerSecond. If that constant is
				// 1000, an open started 150 units ago gives true and one started 50 units ago
				// gives false.
				bool ret = (ManagerMediator.SystemTimeManager.ServerTime - OpenUIStartTime) >= ShowWaitTime * SystemTimeManager.MilliSecondsPerSecond;
                LogManager.LogError(ManagerMediator.SystemTimeManager.ServerTime - OpenUIStartTime);
				return ret;
			}
		}

		public UILoadState SceneLoadingUILoadState {
			get;
			set;
		}

		public GameObject UICanvasGo {
			get;
			set;
		}

		public Camera UI2DCamera {
			get;
			set;
		}

		public Camera UI2DHighlightCamera {
			get;
			set;
		}

		public Camera UI3DCamera {
			get;
			set;
		}

		public Canvas SceneCanvas {
			get;
			set;
		}

		public Canvas BattleCanvas {
			get;
			set;
		}

		public SceneBackgroundElementView SceneBackgroundElementView {
			get;
			set;
		}

        /// <summary>
        /// Overlay objects can only be assigned from outside. Callers toggle them through the bool
        /// properties below, which read a missing object as hidden and ignore sets while it is
        /// null.
        /// </summary>
        public GameObject UIMask
		{
			private get;
			set;
		}

        public GameObject UIBlockRaycast
        {
            private get;
            set;
        }

        public GameObject WaitServerResponse
        {
            private get;
            set;
        }

        public bool IsUIMaskShow
		{
			get {

				// activeInHierarchy reads false when any parent is inactive, even if the mask
				// itself is active.
				return null != UIMask && UIMask.activeInHierarchy;
			}

			set {
				if (null == UIMask) {
					return;
				}

                GameObjectHelper.SetActiveSilent(UIMask, value);
			}
		}

        public bool UIBlockRaycastShow
        {
            get
            {

                return null != UIBlockRaycast && UIBlockRaycast.activeInHierarchy;
            }

            set
            {
                if (null == UIBlockRaycast)
                {
                    return;
                }

                GameObjectHelper.SetActiveSilent(UIBlockRaycast, value);
            }
        }

        public bool IsShowWaitServerResponse
		{
			get {

				return null != WaitServerResponse && WaitServerResponse.activeInHierarchy;
			}

			set {
				if (null == WaitServerResponse) {

					return;
				}

                GameObjectHelper.SetActiveSilent(WaitServerResponse, value);
			}
		}

		public GameObject GuangBoColumn {
			get;
			set;
		}

		public TopNoticeElementView TopNotice {
			get;
			set;
		}

		public Transform UIPrefabRoot {
			get;
			set;
		}

		/// <summary>
		/// Open views in opening order. GetTopActiveUI treats the last element as the top.
		/// </summary>
		public readonly List<UILoadState> ActiveUIViews = new List<UILoadState> ();

		public readonly List<UIDefine.Name> FullScreenUINames = new List<UIDefine.Name>();

		public readonly Dictionary<UIDefine.Name, List<UIDefine.Name>> PopupUINames = new Dictionary<UIDefine.Name, List<UIDefine.Name>>();

		public readonly Dictionary<UIDefine.Name, Camera> UI3DActorCameras = new Dictionary<UIDefine.Name, Camera>();

		/// <summary>
		/// Filled lazily by GetStateKeepParam. Clear does not empty it, so these parameters outlive
		/// a Clear.
		/// </summary>
		private readonly Dictionary<UIDefine.Name, UIView.ShowParam> _stateKeepParams = new Dictionary<UIDefine.Name, UIView.ShowParam> ();

		/// <summary>
		/// A closed view kept for reuse. DestroyTimeInSeconds is compared with
		/// GetCurrentRunTimeBySeconds in TickCached.
		/// </summary>
		public struct CachedUIView
		{
			public float DestroyTimeInSeconds;
			public UILoadState UILoadState;
		}

		/// <summary>
		/// CreateUIView takes an entry out when it reuses it, and TickCached disposes expired or
		/// queued entries.
		/// </summary>
		public readonly Dictionary<UIDefine.Name, CachedUIView> CachedUIViewDict = new Dictionary<UIDefine.Name, CachedUIView>();

		/// <summary>
		/// Names queued for disposal on the next TickCached. Being a set, a name queued twice is
		/// disposed once.
		/// </summary>
		public Wintellect.PowerCollections.Set<UIDefine.Name> NextCheckDestroyedCachedUIViews = new Wintellect.PowerCollections.Set<UIDefine.Name>();

		/// <summary>
		/// Keyed by the name string of a SortingLayerType value, which is how GetCanvas looks
		/// canvases up.
		/// </summary>
		public readonly Dictionary<string, Canvas> Canvases = new Dictionary<string, Canvas>();

		/// <summary>
		/// Disposes cached views and the loading view, then empties the lists. Active views are
		/// forgotten but not disposed here. Cameras, canvases and state-keep parameters are left
		/// untouched.
		/// </summary>
		public void Clear()
		{
			foreach (var cachedUIView in this.CachedUIViewDict.Values)
			{
				if (cachedUIView.UILoadState != null)
				{
					cachedUIView.UILoadState.DoDispose();
				}
			}

			if (this.SceneLoadingUILoadState != null)
			{
				this.SceneLoadingUILoadState.DoDispose();
			}
			this.SceneLoadingUILoadState = null;

			this.CachedUIViewDict.Clear();
			this.ActiveUIViews.Clear();
			this.PopupUINames.Clear();
			this.FullScreenUINames.Clear();
		}

		public Canvas GetCanvas(SortingLayerType sortingLayerType)
		{
			// An undefined enum value, such as a cast integer, returns null without logging. A
			// defined layer with no registered canvas logs an error.
			if (!TypeUtils.IsEnumDefined(sortingLayerType)) {
				return null;
			}

			string sortingLayerName = sortingLayerType.ToString();
			if (!this.Canvases.ContainsKey(sortingLayerName)) {
				LogManager.LogError("Can't find canvas of ", sortingLayerName);
				return null;
			}

			return this.Canvases[sortingLayerName];
		}

		public bool IsUIActive(UIDefine.Name id)
		{
			return null != this.GetActiveUI(id);
		}

		public UILoadState GetActiveUILoadState(UIDefine.Name id)
		{
			// Returns the first open view with this name, or null when none is open.
			return this.ActiveUIViews.Find (tempUILoadState=>tempUILoadState.UIName==id);
		}

		public UIView GetActiveUI(UIDefine.Name id)
		{
			var UILoadState = this.GetActiveUILoadState(id);
			if (UILoadState == null) {
				return null;
			}

			return UILoadState.UIView;
		}

		public UIView GetTopActiveUI()
		{
			UILoadState UILoadState = null;
			// The loop takes index Count-1 and breaks at once, so this yields the last entry, or
			// null for an empty list.
			for (int i=this.ActiveUIViews.Count - 1; i>=0; i--) {
				UILoadState = this.ActiveUIViews [i];
				break;
			}

			if (UILoadState == null) {
				return null;
			}

			return UILoadState.UIView;
		}

        public UIDefine.OpenType GetUIType(UIDefine.Name id)
        {
            UIConfig.UIData uiData = ManagerMediator.ConfigManager.UIConfig.Find(id);
            if (uiData == null)
            {
                // Names with no configuration entry are treated as full-screen.
                return UIDefine.OpenType.FullScreen;
            }
            return uiData.Type;
        }

		public void Tick(float deltaTimeInSecond)
		{
			if (this.SceneLoadingUILoadState != null && null != this.SceneLoadingUILoadState.UIView) {
				this.SceneLoadingUILoadState.UIView.OnTickSignal.Dispatch (deltaTimeInSecond);
			}
			// Iterates a copy, so handlers that open or close views during dispatch don't change
			// the list being enumerated.
			foreach (var ui in this.ActiveUIViews.ToArray()) {
				if (ui == null || null == ui.UIView) {
					continue;
				}
				ui.UIView.OnTickSignal.Dispatch (deltaTimeInSecond);
			}

			// Cache expiry runs after all views have ticked.
			this.TickCached ();
		}

		/// <summary>
		/// Must be run as a coroutine. The callback runs on a cache hit or a successful load. Any
		/// failure logs and ends without calling it.
		/// </summary>
		public IEnumerator CreateUIView(UIDefine.Name uiName, Action<UILoadState> action)
		{
			Singleton <LogManager>.Instance.StartWatch (LogManager.StopWatchType.UI);

			Singleton <LogManager>.Instance.ResetWatch (LogManager.StopWatchType.Monitoring);

			CachedUIView cachedUIView;
			// The entry is removed before reuse, so TickCached cannot dispose a state that is back
			// in use. A hit returns in the same frame with no loading.
			if (this.CachedUIViewDict.TryGetValue(uiName, out cachedUIView)) {
				this.CachedUIViewDict.Remove(uiName);
				action (cachedUIView.UILoadState);
				yield break;
			}
			UIConfig.UIData uiData = ManagerMediator.DataManager.ConfigManager.UIConfig.Find (uiName);
			if (uiData == null) {
				LogManager.LogError ("没有配置", uiName);
				yield break;
			}
			KeyValuePair<Type, GameObject> prefabPair;
			if (!UIDefine.NameDefineDict.TryGetValue(uiName, out prefabPair)) {
				LogManager.LogError (uiName, "没有定义类型");
				yield break;
			}
			Canvas canvas = this.GetCanvas (uiData.SortingLayerType);
			if (null == canvas) {
				LogManager.LogError ("找不到UI对应的Canvas");
				yield break;
			}
			// The layer's canvas is cloned as a sibling under the same parent, giving each view
			// its own canvas copy.
			GameObject instanceAsset = GameObjectHelper.Instantiate (canvas.gameObject, canvas.transform.parent, null);
			if (null == instanceAsset) {
				LogManager.LogError (uiName, "无法得到Canvas");
				yield break;
			}
			// Children are collected first and destroyed afterwards, so the transform isn't
			// changed while it is being enumerated. Only the empty canvas remains.
			List<Transform> destroyingParents = new List<Transform>();
			foreach (Transform childTransform in instanceAsset.transform)
            {
				destroyingParents.Add (childTransform);
			}
			for (int i=0; i<destroyingParents.Count; ++i) {
				GameObjectHelper.DestroyImmediate (destroyingParents [i].gameObject);
			}

			var uiResourceLoader = RInstancePrefabLoader.Load (uiData.PrefabPath, false, instanceAsset.transform);
			if (uiResourceLoader == null) {
				LogManager.LogError ("Can not load ui ", uiName, " of ", uiData.PrefabPath);
				yield break;
			}
			var uiLoadState = new UILoadState () {
					UIName = uiName,
					UIData = uiData,
					UIResourceLoader = uiResourceLoader
			};
			yield return uiResourceLoader.WaitForCompleteAsync ();
			if (!uiResourceLoader.IsSuccess) {
				LogManager.LogError ("无法加载预设", uiData.PrefabPath);
				// On a failed load the cloned canvas is destroyed along with the attempt.
				GameObjectHelper.Destroy (instanceAsset);
				yield break;
			}

            // The prefab stays inactive while the view is set up. Nothing here activates it.
            uiResourceLoader.InstanceAsset.SetActive(false);

			// Copies the canvas layer onto the prefab so cameras culling by layer draw it with its
			// canvas.
			GameObjectHelper.SetLayer (uiResourceLoader.InstanceAsset, instanceAsset.layer);
			// The component type comes from NameDefineDict. The as cast gives null if that type
			// does not derive from UIView.
			var uiView = uiResourceLoader.InstanceAsset.AddComponent (prefabPair.Key) as UIView;
			if (null == uiView) {
				LogManager.LogError ("Can not get uiView of ui ", uiName, " of ", uiData.PrefabPath);
				yield break;
			}

			uiLoadState.UIView = uiView;
			uiView.UILoadState = uiLoadState;

			uiView.UIData = uiData;
			uiView.SortingLayerType = uiData.SortingLayerType;
			uiView.UIName = uiName;
			uiView.Canvas = instanceAsset.GetComponent<Canvas> ();

            // Notch padding applies when the view has no Quit child or that child has a Button.
            // The device must report a notch, and neither anchor corner may sit at the centre
            // (0.5, 0.5).
            Transform quitBtnTx = uiView.RectTransform.transform.Find("Quit");

            if (quitBtnTx == null || quitBtnTx.GetComponent<UnityEngine.UI.Button>() != null)
            {
                if (ManagerMediator.ScreenDevice.IsNotchInScreen && uiView.RectTransform.anchorMax != Vector2.one * 0.5f && uiView.RectTransform.anchorMin != Vector2.one * 0.5f)
                {
                    float notchDistance = ManagerMediator.ConfigManager.ClientConfig.LiuHaiScreenEdgeDistance;
                    // Example: in landscape with LiuHaiScreenEdgeDistance 40, offsetMin becomes
                    // (40,0) and offsetMax (-40,0), insetting 40 units on the left and right.
                    // Portrait insets the top and bottom instead.
                    if (ManagerMediator.ScreenDevice.IsLandscape)
                    {
                        uiView.RectTransform.offsetMax = new Vector2(-notchDistance, 0);
                        uiView.RectTransform.offsetMin = new Vector2(notchDistance, 0);
                    }
                    else
                    {
                        uiView.RectTransform.offsetMax = new Vector2(0, -notchDistance);
                        uiView.RectTransform.offsetMin = new Vector2(0, notchDistance);
                    }
                }
            }

            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "instantiate:" + uiName);
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.Monitoring);
            Singleton<AutoUIInjectFactory>.Instance.GetUIInject(uiView);
            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.Monitoring, "GetUIInject:" + uiName);

            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "CreateUIView:" + uiName);
            Singleton<LogManager>.Instance.AddatlasObjList(uiResourceLoader.InstanceAsset, uiName);
            action (uiLoadState);
		}

		/// <summary>
		/// Returns the existing camera for id, or clones UI3DCamera and loads its render texture
		/// asynchronously. The camera is registered and returned before that callback runs, so
		/// targetTexture may still be unset. Unconfigured names log and return null.
		/// </summary>
		public Camera GetUI3DActorCamera(UIDefine.Name id)
		{
			var uiData = ManagerMediator.DataManager.ConfigManager.UIConfig.Find(id);
			if (uiData == null) {
				LogManager.LogError ("没有配置", id);
				return null;
			}

			Camera ret;
			if (this.UI3DActorCameras.TryGetValue(id, out ret)) {
				return ret;
			}

			// An unparented clone, offset upward by the name's integer value times
			// UI3DActorCameraDistance.
			ret = GameObjectHelper.Instantiate(this.UI3DCamera.gameObject, null, this.UI3DCamera.transform.position+Vector3.up*(int)id*UI3DActorCameraDistance, this.UI3DCamera.transform.rotation).GetComponent<Camera>();
			if (null == ret) {
				LogManager.LogError ("不能创建UI3DActor的摄像机", id);
				return null;
			}

			ret.name += id.ToString ();
			RRenderTextureLoader.Load (PathUtils.UI3DActorRenderTextureResourcePath, delegate(bool isOk, RenderTexture renderTexture) {
                if (!isOk || null == renderTexture) {
					LogManager.LogError ("无法加载", PathUtils.UI3DActorRenderTextureResourcePath);
					return;
				}

				// Each camera gets its own copy of the texture, which RemoveUI3DActorCamera later
				// destroys.
				ret.targetTexture = GameObject.Instantiate (renderTexture);

				// The light prefab loads only if the view for id is active when the texture
				// arrives.
				var actorView = this.GetActiveUI (id);
				if (actorView == null) {
					LogManager.LogError (id, " don`t actiove!");
					return;
				}

				RInstancePrefabLoader.Load (actorView.GetLightPath(), true, ret.transform);
			});
			this.UI3DActorCameras.Add(id, ret);
			// The configured field of view is truncated to a whole number.
			ret.fieldOfView = (int)uiData.UI3DCameraFieldOfView;

			GameObjectHelper.SetActiveSilent(ret.gameObject, true);

			return ret;
		}

		public void RemoveUI3DActorCamera(UIDefine.Name id)
		{
			Camera cameraComponent;
			if (this.UI3DActorCameras.TryGetValue(id, out cameraComponent) == false) {
				return;
			}
			// The texture is detached before it is destroyed, so the camera never keeps a
			// reference to a destroyed texture. A name without a camera is a no-op.
			RenderTexture renderTexture = cameraComponent.targetTexture;
			cameraComponent.targetTexture = null;
			if (null != renderTexture) {
				UnityEngine.Object.DestroyImmediate (renderTexture);
			}
			GameObjectHelper.Destroy(cameraComponent.gameObject);
			this.UI3DActorCameras.Remove(id);
		}

		public UIView.ShowParam GetStateKeepParam(UIDefine.Name id)
		{
			UIView.ShowParam ret;
			if (this._stateKeepParams.TryGetValue(id, out ret)) {
				return ret;
			}
			// Created on first request and stored, so every later call for the same id returns the
			// same object.
			ret = new UIView.ShowParam(null);
			this._stateKeepParams.Add(id, ret);
            return ret;
        }

		public void DestroyAllCachedUIViews()
		{
			// Resets the queue, then queues only entries with no view or whose data sets
			// IsRecyleImmediatelyOnChangeScene. Other entries stay cached until they expire.
			// TickCached then disposes the queued ones immediately.
			this.NextCheckDestroyedCachedUIViews.Clear ();
			foreach (var kv in this.CachedUIViewDict) {
				if (null == kv.Value.UILoadState || null == kv.Value.UILoadState.UIView || kv.Value.UILoadState.UIView.UIData.IsRecyleImmediatelyOnChangeScene) {
					this.NextCheckDestroyedCachedUIViews.Add (kv.Key);
				}
			}

			this.TickCached ();
		}

		private void TickCached()
		{
			float currentTimeInSeconds = ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds ();
			// Example: with the last scan at 100 s, no scan runs at 105 s. At 110 s a scan queues
			// every entry whose DestroyTimeInSeconds is 110 or less.
			if (currentTimeInSeconds - this._lastCheckCachedUIViewTimeInSeconds >= _checkCachedUIViewIntervalInSeconds) {
				foreach (var kv in this.CachedUIViewDict) {
					if (null == kv.Value.UILoadState || kv.Value.DestroyTimeInSeconds <= currentTimeInSeconds) {
						this.NextCheckDestroyedCachedUIViews.Add (kv.Key);
					}
				}
				this._lastCheckCachedUIViewTimeInSeconds = currentTimeInSeconds;
			}

			int destroyCount = this.NextCheckDestroyedCachedUIViews.Count;
			// Removing from the dictionary is fine here because the loop walks the queue set, not
			// the dictionary.
			foreach (var uiViewName in this.NextCheckDestroyedCachedUIViews) {
				CachedUIView cachedUIView;
				if (this.CachedUIViewDict.TryGetValue(uiViewName, out cachedUIView)) {
					if (null != cachedUIView.UILoadState) {
						cachedUIView.UILoadState.DoDispose ();
					}
					this.CachedUIViewDict.Remove(uiViewName);
				}
			}
			// The queue is cleared only when it held names. An empty queue needs no clearing.
			if (destroyCount <= 0) {
				return;
			}

			this.NextCheckDestroyedCachedUIViews.Clear ();
		}

		/// <summary>
		/// Releases sprites and fonts that the loaders track under this transform.
		/// </summary>
		public static void ReleaseUIResource(Transform transform)
		{
			RSpriteLoader.ReleaseAllSprites (transform);
			RFontLoader.ReleaseAllFonts (transform);
		}

        /// <summary>
        /// Loads the prefab at path under parentTransform and wraps it through TouchAutoInjectUI as
        /// T. If the result is not a T, it logs and returns null.
        /// </summary>
        public T InitUIView<T>(string path, Transform parentTransform) where T : class
        {

            var itemView = AutoInjectUI.TouchAutoInjectUI(RInstancePrefabLoader.Load(path, true, parentTransform).InstanceAsset, typeof(T)) as T;

            if (itemView == null)
            {
                LogManager.LogError(typeof(T), " == null  path: " , path);
            }

            return itemView;
        }
    }
}
