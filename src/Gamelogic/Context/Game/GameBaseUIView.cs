using com.bribevex.Common;
using com.bribevex.Context.UI;
using DG.Tweening;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     UI界面视图类
    /// </summary>
    public abstract class GameBaseUIView : Context.UI.UIView
    {
        /// <summary>
        ///     信号管理器
        /// </summary>
        /// <value>信号管理器</value>
        [Inject]
        public GameSignalManager SignalManager { get; set; }
    }
}
