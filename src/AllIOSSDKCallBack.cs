/*
 * Parses each JSON string from the iOS SDK into SDKData and stores it on the login model. A
 * successful "init", "login" or "logout" goes to a handler that sets the iOS platform id, fills in
 * the login account or dispatches a relogin signal. Failed results and unhandled actions are only
 * logged.
 */
using UnityEngine;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Login;
using static com.bribevex.ManagerMediator;

public class AllIOSSDKCallBack : MonoBehaviour
{
    public static void OnSDKCallBack(string result)
    {
        LogManager.LogError("OnIOSSDKCallBack", result);
        // The parsed data is stored before the result check, so a failed callback also replaces
        // LoginModel.SDKData.
        SDKData data = JsonUtility.FromJson<SDKData>(result);
        Singleton<LoginModel>.Instance.SDKData = data;
        if (data.result)
        {
            switch (data.action)
            {
                case "init":
                    LogManager.LogError("SDK return success ： ", data.action);
                    DoInit(data.platform);
                    break;
                case "login":
                    LogManager.LogError("login return success ： ", data.action);
                    DoLogin(data);
                    break;
                case "logout":
                    LogManager.LogError("logout return success ： ", data.action);
                    DoLogout();
                    break;
                case "IAPNotification":
                    LogManager.LogError("IAPNotification return success ： ", data.action);
                    break;
                default:
                    LogManager.LogError("ios return error : have not deal with the action : ", data.action);
                    break;
            }
        }
        else
        {
            switch (data.action)
            {
                case "IAPNotification":
                    LogManager.LogError("IAPNotification return fail ： ", data.action + " : ", result);
                    break;
                default:
                    LogManager.LogError("ios return failed : " + data.action + " : ", result);
                    break;
            }
        }
    }
    private static void DoInit(string platform)
    {
        // A null or empty platform leaves PlatformId unchanged. Any other string, even an unknown
        // one, is resolved through GetPlatformId.
        if (platform != null && platform != "")
        {
            AllIOSSDKManager.PlatformId = GetPlatformId(platform);
        }
    }
    /// <summary>
    /// Fills the account from userId and clears the password. It then sets PlatformId and haveLogin
    /// before dispatching LoginEnterSignal, so listeners already see the logged-in state.
    /// </summary>
    public static void DoLogin(SDKData d)
    {
        Singleton<LoginModel>.Instance.AccountId = d.userId;
        Singleton<LoginModel>.Instance.Password = string.Empty;
        AllIOSSDKManager.PlatformId = GetPlatformId(d.platform);
        AllIOSSDKManager.haveLogin = true;
        Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal.Dispatch(false);
    }

    /// <summary>
    /// Only "quick" yields IOSQUICK. Every other value, including null, falls to the default and
    /// maps to IOSAPPSTORE.
    /// </summary>
    static IOSPlatform GetPlatformId(string platform)
    {
        switch (platform)
        {
            case "appstore":
                return IOSPlatform.IOSAPPSTORE;
            case "quick":
                return IOSPlatform.IOSQUICK;
            default:
                return IOSPlatform.IOSAPPSTORE;
        }
    }

    static void DoLogout()
    {
        LogManager.LogWarning("DoLogout");
        Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.Dispatch();
    }
}
