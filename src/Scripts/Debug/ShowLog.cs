/*
 * Subscribes to Unity's log callback while enabled, keeps the newest 50 formatted messages in a
 * queue, and draws the last 8 of them as stacked GUI labels each frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 调试：保留最近的日志供屏幕显示
/// </summary>
public class ShowLog : MonoBehaviour
{
    private const int MaxCount = 50;
    private const int ShowCount = 8;
    public readonly Queue<string> Logs = new Queue<string>();

    void OnEnable()
    {
        Application.logMessageReceived += OnLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= OnLog;
    }

    void OnGUI()
    {
        string[] logs = Logs.ToArray();
        // Example: with 50 queued logs, first is 42, so entries 42 to 49 are drawn at y = 40, 60,
        // up to 180.
        int first = Mathf.Max(0, logs.Length - ShowCount);
        for (int i = first; i < logs.Length; i++)
        {
            GUI.Label(new Rect(10, 40 + 20 * (i - first), Screen.width - 20, 20), logs[i]);
        }
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        Logs.Enqueue(type + ": " + condition);
        // Drops the oldest entries so the queue never holds more than MaxCount messages.
        while (Logs.Count > MaxCount)
        {
            Logs.Dequeue();
        }
    }
}
