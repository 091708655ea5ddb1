/*
 * Bridges the iOS channel into the game. SDK results are forwarded to AllIOSSDKCallBack, and a
 * server login check can turn a verified reply into the same JSON login message that the SDK would
 * send. It also shows the exit confirmation box and pauses or resumes the game through
 * Time.timeScale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.ChannelSDK;
using System.Net;
using System.Text;
using System.IO;
using com.bribevex.Common;
using static com.bribevex.ManagerMediator;
using com.bribevex.Context.UI;
using Newtonsoft.Json;

public class IOSCallBack 
{
    const string server = "https://auth.example:61821/game/";

    /// <summary>
    /// The query string built by paramBuilder is appended directly to this path.
    /// </summary>
    private string _loginVerifyURL = server + "/login";

    static string PRODUCT_CODE = "YOUR_PRODUCT_CODE";

    public void OnSDKCallBack(string result)
    {
        AllIOSSDKCallBack.OnSDKCallBack(result);
    }

    public static void OnLogin()
    {
        bool isInit = AllIOSSDKManager.IsInit;
    }

    /// <summary>
    /// Builds the verification query from the token, pid, uid, the app's f value, the server time
    /// as timestamp and the channel game id, with an empty channel_code. It then performs a
    /// blocking GET. A verified reply is rewritten as a login callback, so the normal DoLogin path
    /// handles it.
    /// </summary>
    void loginVerify(string code,string token,string uid)
    {
        string param = "";

        long time = com.bribevex.ManagerMediator.SystemTimeManager.ServerTime;
        Dictionary<string, string> map = new Dictionary<string, string>();
        map.Add("platform","quicksdk");
        map.Add("token", token);
        map.Add("pid", code);
        map.Add("f", com.bribevex.Common.ConfigManager.AppInfoConfig.GetAppFValue());
        map.Add("timestamp", time + "");
        map.Add("gameid", com.bribevex.ManagerMediator.ConfigManager.ChannelConfig.FeiDouThirdRegGameId.ToString());
        map.Add("uid", uid);
        map.Add("channel_code", "");
        param = paramBuilder(map);

        try
        {
            string loginVerifyURL = _loginVerifyURL + param;
            LogManager.LogWarning("php sdk", "loginVerify:" + _loginVerifyURL);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(loginVerifyURL);
            httpWebRequest.Method = "GET";
            httpWebRequest.ContentType = "text/html;charset=UTF-8";
            Stream stream = httpWebRequest.GetResponse().GetResponseStream();
            StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string jsonData = streamReader.ReadToEnd();
            streamReader.Close();
            stream.Close();
            // The reply is colon-separated. Field 0 must be "ok", fields 2, 3 and 4 become
            // channelUserId, userId and token, and field 1 is not used. A reply with fewer than
            // five fields throws IndexOutOfRangeException, which the catch below logs.
            string[] jd = jsonData.Split(':');
            if (jd[0].Equals("ok"))
            {
                //用户id
                string loginmsg = "{\"result\":true,\"action\":\"login\", \"channelUserId\":\"" + jd[2] + "\", \"userId\":\"" + jd[3] + "\", \"token\":\"" + jd[4] + "\", \"platform\":\"quick\"}";
                OnSDKCallBack(loginmsg);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogError("login error", ex);
        }
    }

    /// <summary>
    /// Escapes each value, turning null into an empty string, and leaves keys unescaped. For
    /// example, {a:"1", b:"x y"} becomes "?a=1&amp;b=x%20y&amp;", and trimming the last character
    /// leaves "?a=1&amp;b=x%20y". An empty dictionary trims the lone "?" and returns "".
    /// </summary>
    string paramBuilder(Dictionary<string, string> dic)
    {
        string str = "?";
        foreach (string key in dic.Keys)
        {
            string value = Uri.EscapeDataString(dic[key] ?? "");
            str += key + "=" + value + "&";
        }
        str = str.Substring(0, str.Length - 1);
        return str;
    }

    public static void OnLogout()
    {
    }

    public static void OnIAP(string orderID, string productName, string zoneId, string roleId, string productPrice, string CallBackInfo, string productId = "0", string roleName = "0", string roleLevel = "0", string coinBalance = "0", string userVipLevel = "0", string userGang = "0", string zoneName = "", string count = "", string roleCreateTime = "0")
    {
    }

    public static void UpdateRole(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0", string zoneName = "0", string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0", string userGangId = "", string rolePower = "")
    {
    }

    public static void OnCreatRole(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0", string zoneName = "0", string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0", string userGangId = "", string rolePower = "")
    {
    }

    public static void OnEnterGame(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0", string zoneName = "0", string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0", string userGangId = "", string rolePower = "")
    {
    }


    /// <summary>
    /// Reads the ExitTishi row from the message box table for the title, texts and button labels.
    /// Confirming quits the application, and cancel has no callback.
    /// </summary>
    public void onExit()
    {
        MessageBoxDictType id = MessageBoxDictType.ExitTishi;
        var tableMesBoxData = com.bribevex.ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)id);
        Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(new OpenMessageBoxCommand.CommandParam(
            id,
            () =>
            {
                Application.Quit();
            },
            null,
            tableMesBoxData.Title,
            tableMesBoxData.Content1,
            tableMesBoxData.WarningContent,
            tableMesBoxData.ConfirmText,
            tableMesBoxData.CancelText,
            0,
            true
        )
        );
    }
    public void onPauseGame()
    {
        // A time scale of zero stops Unity's scaled time, so time-based updates freeze until
        // onResumeGame.
        Time.timeScale = 0.0f;
    }
    public void onResumeGame()
    {
        // Always resets to 1, not to any scale that was in effect before the pause.
        Time.timeScale = 1.0f;
    }
}
