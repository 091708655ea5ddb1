/*
 * Red packet gain request: fills the id, package and timestamp, then signs gamePackage + id +
 * timestamp + Md5Key, joined in that order.
 */
namespace com.bribevex {
	namespace Common
	{
		public class CGRedPackGain : RedPacketCGBse
		{
			public string id;
			public string gamePackage;
			public long timestamp;
			public string sign;

			public CGRedPackGain()
			{
				path = MessageType.RedPackGainMessage;

				id = MessageManager.Instance.PlayerId;
				gamePackage = UnityEngine.Application.identifier;
				timestamp = MessageManager.GetTimeStamp();

				string modStr = gamePackage + id + timestamp + Md5Key;
				sign = MessageManager.GetMd5Sign(modStr);
			}
		}
	}
}
