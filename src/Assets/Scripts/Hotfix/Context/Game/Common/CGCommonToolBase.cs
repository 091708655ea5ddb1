/*
 * Sends a request to the common tool endpoint. The base call runs first and blocks the UI.
 * JsonUtility then serializes the object's public fields into a UTF-8 JSON body, which is posted
 * to ServerUrl + "commonTool.htm?action=" + path, with path and timeout also passed along.
 */
using UnityEngine;
using System.Text;
using com.bribevex.Activity;
using com.bribevex.SDK.Http;
namespace com.bribevex.Common
{
    public class CGCommonToolBase : CGBase
    {
        public override void SendMessage(int timeout = 5000)
        {
            base.SendMessage(timeout);
            NetworkManager.SendMessage(Singleton<ActivityModel>.Instance.gameDetailData.ServerUrl
                                       + "commonTool.htm?action="
                                       + path, path, Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), timeout); //JsonUtility.ToJson序列化问题
            Debug.Log(Singleton<ActivityModel>.Instance.gameDetailData.ServerUrl
                      + "commonTool.htm?action="
                      + path);
        }
    }
}
