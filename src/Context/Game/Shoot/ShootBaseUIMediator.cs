using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;

using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

using UnityEngine;
using UnityEngine.UI;
using static com.bribevex.Context.UI.UIDefine;

namespace com.bribevex.Context.Game.Shoot
{
    /// <summary>
    ///     UI界面中介类
    /// </summary>
    public abstract class ShootBaseUIMediator : UIMediator
    {
        /// <summary>
        ///     数据中心
        /// </summary>
        /// <value>数据中心</value>
        [Inject]
        public ShootModel Model { get; set; }

       
    }
}
