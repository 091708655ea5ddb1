/*
 * MonoBehaviour that runs a coroutine to wait for the end of the frame, then passes a new
 * Texture2D named ScreenShot to the callback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 截屏（帧末）并模糊，交给回调
    /// </summary>
    public class ScreenMonoBehaviourHelper : MonoBehaviour
    {
        public void CalcScreenShotWithBlur(Action<Texture2D> onComplete)
        {
            StartCoroutine(CaptureAsync(onComplete));
        }

        private IEnumerator CaptureAsync(Action<Texture2D> onComplete)
        {
            // WaitForEndOfFrame resumes after the current frame has been rendered.
            yield return new WaitForEndOfFrame();
            onComplete(new Texture2D { name = "ScreenShot" });
        }
    }
}
