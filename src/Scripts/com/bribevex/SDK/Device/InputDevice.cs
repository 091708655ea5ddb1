/*
 * Turns an Escape press into OnEscapeSignal; Tick must run every frame because GetKeyDown is true
 * only on the frame of the press.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 输入设备：返回键
    /// </summary>
    public class InputDevice : Singleton<InputDevice>
    {
        public readonly Signal OnEscapeSignal = new Signal();

        public void Tick()
        {
            // On Android the back button arrives as Escape.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnEscapeSignal.Dispatch();
            }
        }
    }
}
