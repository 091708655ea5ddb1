using UnityEngine;

/// <summary>
/// 调试设置面板的开关（随调试显示启用）
/// </summary>
public class DebugSetting : MonoBehaviour
{
}
