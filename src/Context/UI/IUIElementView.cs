/*
 * A UI element exposes its Transform, a pointer click delegate, and an OnRegister hook.
 */
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public interface IUIElementView
    {
        Transform Transform { get; }

        EventTriggerListener.PointerDelegate OnClickDelegate { get; }

        void OnRegister();
    }
}
