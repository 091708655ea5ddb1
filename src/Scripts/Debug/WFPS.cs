/*
 * Counts frames and, once at least one real-time second has passed, turns the count into a rate
 * shown as a GUI label; Awake stores the latest instance in a static field.
 */
using UnityEngine;

/// <summary>
/// 帧率统计，每秒更新一次
/// </summary>
public class WFPS : MonoBehaviour
{
    public static WFPS instance;

    public float FPS { get; private set; }

    private int _frames;
    private float _lastTime;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        _frames++;
        if (Time.realtimeSinceStartup - _lastTime >= 1f)
        {
            // Divides by the real elapsed time, e.g. 61 frames over 1.02 s gives about 59.8.
            FPS = _frames / (Time.realtimeSinceStartup - _lastTime);
            _frames = 0;
            _lastTime = Time.realtimeSinceStartup;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 200, 20), "FPS: " + FPS.ToString("F1"));
    }
}
