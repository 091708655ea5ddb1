using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 调试：保留最近的日志供屏幕显示
/// </summary>
public class ShowLog : MonoBehaviour
{
    private const int MaxCount = 50;
    public readonly Queue<string> Logs = new Queue<string>();

    void OnEnable()
    {
        Application.logMessageReceived += OnLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        Logs.Enqueue(type + ": " + condition);
        while (Logs.Count > MaxCount)
        {
            Logs.Dequeue();
        }
    }
}
