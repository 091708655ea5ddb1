/*
 * Builds the red packet info request from the device id, the package name and a millisecond
 * timestamp, and signs them.
 */
namespace com.bribevex {
	namespace Common
	{
		public class CGRedPackInfo : RedPacketCGBse
		{
			public string id;
			public string gamePackage;
			public long timestamp;
			public string sign;

			public CGRedPackInfo()
			{
				path = MessageType.RedPackInfoMessage;
				
				id = SDK.Http.NetworkManager.GetUDID() + "-" + UnityEngine.Application.identifier;
				gamePackage = UnityEngine.Application.identifier;
				timestamp = MessageManager.GetTimeStamp();
			    
				// The sign is the MD5 hex of the package, id, timestamp and Md5Key, joined in that
				// order.
				string modStr = gamePackage + id + timestamp + Md5Key;
				sign = MessageManager.GetMd5Sign(modStr);
			}
		}
	}
}
