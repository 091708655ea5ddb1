/*
 * Controls one UI dynamic effect, identified by its Name and ControllerData and shown through a
 * TweenGroup view. Every Play variant and every parent setter returns the controller, so calls can
 * be chained, as in SetParentToCanvas().PlayDefault(). The Play overloads differ only in which
 * GameObject callbacks are supplied: init, start and end. All of them forward a params array of
 * mode arguments. Destroy ends the controller's use.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    public interface IUIDynamicEffectController
    {
        UIDynamicEffectControllerData ControllerData { get; }
        UIDynamicEffectName Name { get; }

        /// <summary>
        /// The TweenGroup that renders this effect.
        /// </summary>
        TweenGroup View { get; }

        bool Active { get; }

        /// <summary>
        /// 播放默认的动效.
        /// </summary>
        /// <param name="modeParams"></param>
        /// <returns></returns>
        IUIDynamicEffectController PlayDefault(params object[] modeParams);

        /// <summary>
        /// 播放特定的动画，结束后需要执行特定内容.
        /// </summary>
        /// <param name="playEndAction"></param>
        /// <returns></returns>
        IUIDynamicEffectController PlayWithEnd(Action<GameObject> playEndAction, params object[] modeParams);

        /// <summary>
        /// Overload that takes only a start callback, with no end callback.
        /// </summary>
        IUIDynamicEffectController Play(Action<GameObject> playStartAction, params object[] modeParams);

        /// <summary>
        /// 播放特定的动画.
        /// </summary>
        /// <param name="playEndAction"></param>
        /// <returns></returns>
        IUIDynamicEffectController Play(Action<GameObject> playStartAction, Action<GameObject> playEndAction, params object[] modeParams);


        /// <summary>
        /// 播放特定的动画.
        /// </summary>
        /// <param name="playEndAction"></param>
        /// <returns></returns>
        IUIDynamicEffectController Play(Action<GameObject> initAction, Action<GameObject> playStartAction,
            Action<GameObject> playEndAction, params object[] modeParams);

        /// <summary>
        /// 回收/销毁一个效果.
        /// </summary>
        void Destroy();

        /// <summary>
        /// 设置节点继承，不会马上更新位置.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        IUIDynamicEffectController SetParentSilent(Transform parent);

        /// <summary>
        /// 设置节点继承，会更新位置以处于相同的位置.
        /// </summary>
        /// <returns></returns>
        IUIDynamicEffectController SetParentToCanvas();

        /// <summary>
        /// Like SetParentToCanvas, but the target Canvas is passed in explicitly.
        /// </summary>
        IUIDynamicEffectController SetParentToUIView(Canvas canvas);

        /// <summary>
        /// Redeclares object.ToString on the interface.
        /// </summary>
        string ToString();
    }
}
