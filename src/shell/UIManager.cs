/*
 * Keeps one shell loading view and one message box, each created on first access, and formats
 * shell texts from a fixed table. Create finds the object tagged UIRoot and loads the prefab named
 * after the view type from the shell folder under it. It then hides the prefab and attaches the
 * view through TouchAutoInjectUI. When no UIRoot is found, null is passed as the parent.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.shell
{
    /// <summary>
    /// 壳界面（热更新阶段，游戏界面框架启动之前也能用）：加载条和消息框
    /// </summary>
    public class UIManager : Singleton<UIManager>
    {
        private const string ShellPrefabPath = "Prefabs/UIs/Shell/";

        /// <summary>
        /// Some texts take placeholders: DownloadPatch needs three args, and (1, 2.5, 10) gives
        /// 正在下载补丁1（2.50M/10.00M）.
        /// </summary>
        private static readonly Dictionary<ShellTextDictType, string> s_Texts = new Dictionary<ShellTextDictType, string>
        {
            { ShellTextDictType.DisconnectWifi, "当前不是WiFi网络，建议连接WiFi后更新" },
            { ShellTextDictType.DownloadPatchVersion, "正在请求补丁版本" },
            { ShellTextDictType.HandlePatchVersion, "正在处理补丁版本" },
            { ShellTextDictType.DownloadPatch, "正在下载补丁{0}（{1:F2}M/{2:F2}M）" },
            { ShellTextDictType.DecompressPatch, "正在解压补丁{0}" },
            { ShellTextDictType.UnpackPatch, "正在拆包补丁{0}" },
            { ShellTextDictType.UpdatePatchFail, "更新补丁失败" },
            { ShellTextDictType.BytesPatch, "补丁已更新，需要重启游戏" },
            { ShellTextDictType.DownloadAffiche, "正在下载公告" },
            { ShellTextDictType.DownloadServerList, "正在下载服务器列表" },
            { ShellTextDictType.LoadingResource, "正在处理资源" },
            { ShellTextDictType.RenewDownload, "考虑到流量的情况，如需继续下载，请重新点击下载" },
            { ShellTextDictType.DownLoadFail, "下载失败，请检测网络后重试" },
        };

        private ShellLoadingUiView _shellLoadingUiView;
        private ShellMessageBoxUiView _shellMessageBoxUiView;

        public ShellLoadingUiView ShellLoadingUiView
        {
            get
            {
                if (null == _shellLoadingUiView)
                {
                    _shellLoadingUiView = Create<ShellLoadingUiView>();
                }
                return _shellLoadingUiView;
            }
        }

        public ShellMessageBoxUiView ShellMessageBoxUiView
        {
            get
            {
                if (null == _shellMessageBoxUiView)
                {
                    _shellMessageBoxUiView = Create<ShellMessageBoxUiView>();
                }
                return _shellMessageBoxUiView;
            }
        }

        /// <summary>
        /// 壳文字，未定义的类型为空
        /// </summary>
        public static string GetText(ShellTextDictType type, params object[] args)
        {
            string text;
            // string.Format throws when a text has more placeholders than the args given, for
            // example DownloadPatch called with none.
            return s_Texts.TryGetValue(type, out text) ? string.Format(text, args) : string.Empty;
        }

        // 预设Prefabs/UIs/Shell/<类名>，挂在UIRoot下，先隐藏
        private static T Create<T>() where T : AutoInjectUI
        {
            GameObject uiRoot = GameObject.FindWithTag(Tag.UIRoot.ToString());
            // The prefab path is the folder plus the class name, so ShellMessageBoxUiView loads
            // Prefabs/UIs/Shell/ShellMessageBoxUiView.
            GameObject go = RInstancePrefabLoader.Load(ShellPrefabPath + typeof(T).Name, true, null == uiRoot ? null : uiRoot.transform).InstanceAsset;
            // Stays hidden until the view's own Show activates it.
            GameObjectHelper.SetActiveSilent(go, false);
            return go.TouchAutoInjectUI<T>();
        }
    }
}
