/*
 * Receives JSON callback strings on a scene component, parses them into SDKData and stores the
 * result on the login model. Successful actions are routed as follows: an app version is logged, a
 * gold reward becomes a coin-change signal, a key/value pair goes to TuoKeADManager, and keyboard
 * text is pushed into the input field. Failures and unknown actions are only logged.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Login;
using static com.bribevex.ManagerMediator;
using UnityEngine;

public class AllSDKCallBack : MonoBehaviour
{
    private void Awake()
    {
    }

    public void OnSDKCallBack(string result)
    {
        LogManager.LogError("OnSDKCallBack", result);
        SDKData data = JsonUtility.FromJson<SDKData>(result);
        // Stored before the success check, so failed callbacks also overwrite the model's SDKData.
        Singleton<LoginModel>.Instance.SDKData = data;
        if (data.result)
        {
            switch (data.action)
            {
                case "appVersion":
                    LogManager.LogError("OnSDKCallBack success ： appVersion=" + data.version + ", ip=" + data.ip);
                    break;
                case "tuiaReward":
                    LogManager.LogError("TuiA return success ： tuiaReward : gold = ", data.gold);
                    DoAddGold(data.gold);
                    break;
                case "TuoKeCallback":
                    LogManager.LogError("TuoKe return success ： key = " + data.key + ", value = " + data.value);
                    TuoKeADManager.callbackHandler(data.key, data.value);
                    break;
                case "keyboard":
                    LogManager.LogError("keyboard return success ： ", data.text);
                    AllSDKManager.SetInputField(data.text);
                    break;
                default:
                    LogManager.LogError("Android return error : have not deal with the action : ", data.action);
                    break;
            }
        }
        else
        {
            switch (data.action)
            {
                case "IAPNotification":
                    LogManager.LogError("charge return fail ： ", data.action + " : ", result);
                    break;
                default:
                    LogManager.LogError("Android return failed : " + data.action + " : ", result);
                    break;
            }
        }
    }


    /// <summary>
    /// The gold amount from the callback is dispatched as is, with no scaling, on the tower's
    /// ChangeCoinSignal.
    /// </summary>
    private static void DoAddGold(int gold)
    {
        Singleton<com.bribevex.Context.Game.Tower.TowerSignalManager>.Instance.ViewSignalManager.ChangeCoinSignal.Dispatch(gold);
    }
}
