/*
 * Shows a bubble effect under the injected parent and writes the injected text into it once the
 * effect's view object is ready.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace com.bribevex.Context.Game.UI
{
    /// <summary>
    ///     气泡显示
    /// </summary>
    public class QiPaoCommand : UIBaseCommand
    {
        /// <summary>
        /// 显示的内容
        /// </summary>
        /// <value></value>
        [Inject] public string Content { get; set; }
        [Inject] public Transform Parent { get; set; }
        
        /// <summary>
        ///     执行命令
        /// </summary>
        public override void Execute()
        {
            // The text is set inside the Play callback, so it lands only after the effect has
            // opened; a null view, or one with no child Text, is left unchanged.
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.QiPao, Parent, null).Play((GameObject viewGameObject) =>
            {
                if (null == viewGameObject)
                {
                    return;
                }
                Text text = viewGameObject.GetComponentInChildren<Text>();
                if (null == text)
                {
                    return;
                }
                text.text = Content;
            });
        }
    }
}
