/*
 * A UI element that holds an injected event-trigger listener and has an Init method that does
 * nothing.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class DropElementView : AutoInjectUI
    {
        [AutoUIInject]
        public EventTriggerListener listener;

        public void Init()
        {
        }
    }
}
