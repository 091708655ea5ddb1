using com.bribevex.Common;
using com.bribevex.Context.UI;
using DG.Tweening;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     UI界面中介类
    /// </summary>
    public abstract class GameBaseUIMediator : UIMediator
    {
        /// <summary>
        ///     数据中心
        /// </summary>
        /// <value>数据中心</value>
        [Inject]
        public GameModel Model { get; set; }
    }
}
