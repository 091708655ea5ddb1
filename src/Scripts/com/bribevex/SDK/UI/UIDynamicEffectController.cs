/*
 * Owns one on-screen instance of a configured effect prefab and plays it. Every Play overload ends
 * in the four-argument Play, which loads the prefab under the stored parent on first use and
 * rearms a LifeTimeHelper so the instance destroys itself after the lifetime. That Play then runs
 * the start callback, plays the instance's TweenGroup and schedules the end callback after the
 * group's length. Destroy drops the instance, and a later Play loads a fresh one. The parent can
 * be changed before or after loading.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 一个动效实例：实例化预设，开始处理后播放自身动效（TweenGroup），播完执行结束处理；
    /// 有生命周期的到时销毁
    /// </summary>
    public class UIDynamicEffectController : IUIDynamicEffectController
    {
        /// <summary>
        /// Lifetime in seconds. Zero or less keeps the instance until it is destroyed, because Play
        /// turns such values into float.MaxValue.
        /// </summary>
        private readonly float _lifeTime;
        private Transform _parent;
        private GameObject _instance;

        public UIDynamicEffectControllerData ControllerData { get; private set; }
        public UIDynamicEffectName Name { get; private set; }

        public TweenGroup View
        {
            get { return null == _instance ? null : _instance.GetComponent<TweenGroup>(); }
        }

        public bool Active
        {
            get { return null != _instance; }
        }

        public UIDynamicEffectController(UIDynamicEffectControllerData data, float lifeTime, Transform parent)
        {
            ControllerData = data;
            UIDynamicEffectName name;
            // A config name that is no UIDynamicEffectName member still plays, since loading uses
            // ControllerData. Only Name falls back to TypeUtils.GetEnumInvalid.
            Name = Enum.TryParse(data.Name, out name) ? name : TypeUtils.GetEnumInvalid<UIDynamicEffectName>();
            _lifeTime = lifeTime;
            _parent = parent;
        }

        public IUIDynamicEffectController PlayDefault(params object[] modeParams)
        {
            return Play(null, null, null, modeParams);
        }

        public IUIDynamicEffectController PlayWithEnd(Action<GameObject> playEndAction, params object[] modeParams)
        {
            return Play(null, null, playEndAction, modeParams);
        }

        public IUIDynamicEffectController Play(Action<GameObject> playStartAction, params object[] modeParams)
        {
            return Play(null, playStartAction, null, modeParams);
        }

        public IUIDynamicEffectController Play(Action<GameObject> playStartAction, Action<GameObject> playEndAction, params object[] modeParams)
        {
            return Play(null, playStartAction, playEndAction, modeParams);
        }

        public IUIDynamicEffectController Play(Action<GameObject> initAction, Action<GameObject> playStartAction, Action<GameObject> playEndAction, params object[] modeParams)
        {
            // The prefab is loaded once, and repeated Play calls reuse the live instance. For that
            // reason initAction runs only right after a fresh load.
            if (null == _instance)
            {
                RInstancePrefabLoader loader = RInstancePrefabLoader.Load(ControllerData.PrefabPath, true, _parent);
                // After a failed load the controller stays inactive and no callback runs, but this
                // is still returned for chaining.
                if (!loader.IsSuccess)
                {
                    return this;
                }
                _instance = loader.InstanceAsset;
                initAction?.Invoke(_instance);
            }
            // Captured locally so the delayed end callback can check that this same object is
            // still the current instance.
            GameObject instance = _instance;
            // Each play restarts the life timer with Destroy as its end action. For example, with
            // a lifetime of 2 s, replaying at 1.5 s moves destruction from 2 s to 3.5 s.
            instance.TouchComponent<LifeTimeHelper>().ResetLife(_lifeTime > 0f ? _lifeTime : float.MaxValue, Destroy);
            instance.SetActiveSilent(true);
            playStartAction?.Invoke(instance);
            TweenGroup view = View;
            if (null != view)
            {
                view.Play(false);
            }
            if (null != playEndAction)
            {
                // The delay is the group's TimeInSeconds, or 0 without a TweenGroup, so 0.5 s of
                // tweens fires the callback 0.5 s after this call. Each Play with an end callback
                // queues its own delay, so two quick plays fire it twice on the same instance.
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    // Skips the callback when Destroy has cleared _instance or a later Play has
                    // loaded another object by the time the delay ends.
                    if (instance == _instance)
                    {
                        playEndAction(instance);
                    }
                }, null == view ? 0f : view.TimeInSeconds);
            }
            return this;
        }

        public void Destroy()
        {
            if (null != _instance)
            {
                // Unity destroys the object only at the end of the frame, but _instance is cleared
                // now, so Active turns false at once.
                Object.Destroy(_instance);
                _instance = null;
            }
        }

        /// <summary>
        /// worldPositionStays is false, so the local position, rotation and scale are kept.
        /// SetParentToUIView keeps the world placement instead.
        /// </summary>
        public IUIDynamicEffectController SetParentSilent(Transform parent)
        {
            _parent = parent;
            if (null != _instance)
            {
                _instance.transform.SetParent(parent, false);
            }
            return this;
        }

        /// <summary>
        /// Nothing changes when the manager cannot supply a top canvas, which happens when no UITop
        /// template canvas exists.
        /// </summary>
        public IUIDynamicEffectController SetParentToCanvas()
        {
            Canvas canvas = ManagerMediator.UIDynamicEffectManager.TopCanvas;
            return null == canvas ? this : SetParentToUIView(canvas);
        }

        /// <summary>
        /// The canvas must not be null, because its transform is read before any check.
        /// </summary>
        public IUIDynamicEffectController SetParentToUIView(Canvas canvas)
        {
            _parent = canvas.transform;
            if (null != _instance)
            {
                _instance.transform.SetParent(_parent, true);
            }
            return this;
        }

        /// <summary>
        /// Gives the raw config name, which stays readable even when Name holds the invalid enum
        /// value.
        /// </summary>
        public override string ToString()
        {
            return ControllerData.Name;
        }
    }
}
