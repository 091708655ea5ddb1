/*
 * Base for client-to-server request objects. SendMessage logs the request as JSON when logging is
 * on and blocks UI clicks. After 1.5 seconds it turns on the wait indicator if the block is still
 * up. Subclasses set path and do the actual sending.
 */
using DataPacker;
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game;
using Debug = UnityEngine.Debug;
using com.bribevex.SDK.Http;

namespace com.bribevex.Common
{
    public class CGBase
    {
        /// <summary>
        /// Each subclass appends this last to its signature string before hashing.
        /// </summary>
        protected string Md5Key = "YOUR_SIGN_KEY";

        protected string path;

        //发送消息
        public virtual void SendMessage(int timeout = 5000)
        {
            if (MessageManager.Instance.IsOpenLog)
            {
                Debug.Log("向服务器发送" + path + " " + JsonUtility.ToJson(this));
            }

            //客户端UI阻挡界面点击
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;

            //增加等待服务器响应（Loading菊花），1.5秒后还没响应出现
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                //由于UIBlockRaycastShow是服务器发送到后关闭，所以加个判断，有时候服务器响应超过1.5秒
                if (Singleton<UIModel>.Instance.UIBlockRaycastShow)
                {
                    Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                }
            }, 1.5f);
        }
    }
}
