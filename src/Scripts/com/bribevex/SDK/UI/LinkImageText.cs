using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可带图片和链接的文本
    /// </summary>
    public class LinkImageText : Text
    {
    }
}
