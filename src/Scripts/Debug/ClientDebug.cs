/*
 * Adds log, settings and FPS debug components to its game object when it wakes, then switches them
 * on or off together. They are enabled only when the client config allows debugging and the
 * requested state is true. While debugging is allowed, a run of mouse-button releases made during
 * two-finger touches flips the requested state.
 */
using UnityEngine;
using com.bribevex;
using com.bribevex.Common;

public class ClientDebug : MonoBehaviour
{
    public void SetDebugActive(bool bActive)
    {
        // Both conditions must hold, so a false IsEnableDebug keeps every component disabled
        // whatever bActive is.
        var isDebugBuildAndEnableView = ManagerMediator.ConfigManager.ClientConfig.IsEnableDebug && bActive;
        DebugSetting debugComp = gameObject.GetComponent<DebugSetting>();
        ShowLog showlogComp = gameObject.GetComponent<ShowLog>();
        WFPS WFPSComp = gameObject.GetComponent<WFPS>();

        if(debugComp != null)
            debugComp.enabled = (isDebugBuildAndEnableView);
        if(showlogComp != null)
            showlogComp.enabled = (isDebugBuildAndEnableView);
        if(WFPSComp != null)
            WFPSComp.enabled = (isDebugBuildAndEnableView);
    }

    void Awake()
    {
        // The starting state follows whether this is a development build.
        _debugDisplayState = Debug.isDebugBuild;

        gameObject.AddComponent<ShowLog>();
        gameObject.AddComponent<DebugSetting>();
        gameObject.AddComponent<WFPS>();

        // enable or disable debugging comonents:
        SetDebugActive(_debugDisplayState);
    }

    void Update()
    {
        if (ManagerMediator.ConfigManager.ClientConfig.IsEnableDebug)
        {
            ContinueClick();
        }
    }

    /// <summary>
    /// Counts releases only while exactly two touches are down.
    /// </summary>
    void ContinueClick()
    {
        if (Input.touchCount != 2)
        {
            return;
        }

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        // The first counted release starts the 4-second window.
        if (_clickCount == 0)
        {
            _startTime = Time.realtimeSinceStartup;
        }

        // With 10 releases already counted, the 11th toggles the state. Since _startTime is now 0,
        // the branch below then leaves the count at 0.
        if (_clickCount >= 10)
        {
            _startTime = 0;
            _clickCount = 0;
            _debugDisplayState = !_debugDisplayState;
            SetDebugActive(_debugDisplayState);
        }

        // A release after the window has closed resets the count without being counted, so the
        // next release starts a new window.
        if (_startTime > 0 && Time.realtimeSinceStartup <= _startTime + 4.0f)
        {
            _clickCount++;
        }
        else
        {
            _clickCount = 0;
        }
    }

    private bool _debugDisplayState = false;
    private int _clickCount;
    private float _startTime = 0;
}
