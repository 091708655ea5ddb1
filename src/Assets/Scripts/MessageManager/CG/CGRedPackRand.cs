/*
 * Red packet rand request, built and signed like the gain request: gamePackage + id + timestamp +
 * Md5Key, in that order.
 */
namespace com.bribevex {
	namespace Common
	{
		public class CGRedPackRand : RedPacketCGBse
		{
			public string id;
			public string gamePackage;
			public long timestamp;
			public string sign;

			public CGRedPackRand()
			{
				path = MessageType.RedPackRandMessage;

				id = MessageManager.Instance.PlayerId;
				gamePackage = UnityEngine.Application.identifier;
				timestamp = MessageManager.GetTimeStamp();

				string modStr = gamePackage + id + timestamp + Md5Key;
				sign = MessageManager.GetMd5Sign(modStr);
			}
		}
	}
}
