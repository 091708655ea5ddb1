/*
 * Shell message box with a content text and confirm and cancel buttons. Show stores the result
 * callback, moves the box to the last sibling so it draws on top, and activates it. A click on
 * Confirm or Cancel reports true or false. Hide clears the callback, so later clicks do nothing.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.shell
{
    /// <summary>
    /// 壳消息框：确定/取消回调onResult(true/false)，由调用方决定何时Hide
    /// </summary>
    public class ShellMessageBoxUiView : AutoInjectUI
    {
        private const string DefaultContent = "网络连接失败，请检测网络后重试";

        [AutoUIInject("Panel/Content")]
        public Text Content;

        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;

        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        private Action<bool> _onResult;

        public void Show(ShellTextDictType type, Action<bool> onResult)
        {
            Show(UIManager.GetText(type), onResult);
        }

        public void Show(string content, Action<bool> onResult)
        {
            // Empty content, which includes a text type with no entry, falls back to the network
            // failure message.
            Content.text = string.IsNullOrEmpty(content) ? DefaultContent : content;
            _onResult = onResult;
            transform.SetAsLastSibling();
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            _onResult = null;
            gameObject.SetActive(false);
        }

        public override void OnClick(GameObject go, PointerEventData eventData)
        {
            // Clicks on other objects, or any click after Hide, are ignored.
            if (null != _onResult && (go == Confirm.gameObject || go == Cancel.gameObject))
            {
                _onResult(go == Confirm.gameObject);
            }
        }
    }
}
