/*
 * Base for red packet requests. Subclasses set path and their public fields, and SendMessage
 * serialises the object with JsonUtility and posts it to Url + "redPack.htm?action=" + path.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using com.bribevex.SDK.Http;

namespace com.bribevex {
	namespace Common
	{
		public class RedPacketCGBse
		{
			protected string Md5Key = "YOUR_SIGN_KEY";
			protected string path;
			public void SendMessage(int timeout = 5000)
			{
				// While no PlayerId is known, any other request first triggers an info request;
				// the info request itself is exempt, so this cannot recurse.
				if (!MessageManager.Instance.IsConnectServer() && path != MessageType.RedPackInfoMessage)
				{
					RedPacketHandleMessage.SendGetRedPackInfoMsg();
				}
				if (MessageManager.Instance.IsOpenLog)
				{
				    LogManager.LogWarning("向服务器发送" + MessageManager.Instance.Url + "redPack.htm?action=" + path + JsonUtility.ToJson(this));
				}
				NetworkManager.SendMessage(MessageManager.Instance.Url + "redPack.htm?action=" + path, path, System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)),timeout);
			}
		}

	}
}
