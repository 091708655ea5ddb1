namespace com.bribevex.shell
{
    /// <summary>
    /// Values are explicit from 1 to 13; 0 names no text, so default(ShellTextDictType) matches no
    /// member.
    /// </summary>
    public enum ShellTextDictType
    {
        DisconnectWifi = 1,     // 失去wifi连接，建议更新文案
        DownloadPatchVersion = 2,   // 补丁版本号(请求补丁中)
        HandlePatchVersion = 3,     // 补丁版本号(处理补丁中)
        DownloadPatch = 4,   // 补丁版本号(正在下载补丁)
        DecompressPatch = 5,   // 补丁版本号(正在解压补丁)
        UnpackPatch = 6,   // 补丁版本号(正在拆包补丁)
        UpdatePatchFail = 7,   // 补丁版本号(更新补丁失败)
        BytesPatch = 8,     // 补丁版本号 (正在按字节更新版本)
        DownloadAffiche = 9, // 下载公告
        DownloadServerList = 10,    // 正在下载服务器列表
        LoadingResource = 11,       // 正在处理资源
        RenewDownload = 12,         // 考虑到流量的情况，如需继续下载，请重新点击下载
        DownLoadFail = 13,       // 下载失败，请检测网络后重试
    }
}
