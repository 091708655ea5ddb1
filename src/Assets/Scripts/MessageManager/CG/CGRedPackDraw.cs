/*
 * Withdrawal request: the constructor fills the player id, package name, amount in fen, account
 * details and a timestamp, then signs them.
 */
namespace com.bribevex {
	namespace Common
	{
		public class CGRedPackDraw : RedPacketCGBse
		{
			public string id;
			public string gamePackage;
			public int amount;          //提现金额(分)
			public string alipayAccount;
			public string realName;
			public string mobilePhone;
			public long timestamp;
			public string sign;

			public CGRedPackDraw(int amount, string alipayAccount, string realName, string mobilePhone)
			{
				path = MessageType.RedPackDrawMessage;

				id = MessageManager.Instance.PlayerId;
				gamePackage = UnityEngine.Application.identifier;
				this.amount = amount;
				this.alipayAccount = alipayAccount;
				this.realName = realName;
				this.mobilePhone = mobilePhone;
				timestamp = MessageManager.GetTimeStamp();

				// 字段名按字母序拼接
				string modStr = alipayAccount + amount + gamePackage + id + mobilePhone + realName + timestamp + Md5Key;
				// The sign is the MD5 of the values joined in field-name order, with Md5Key
				// appended. The receiver must rebuild the same string, so the order and the plain
				// number text (amount 100 becomes "100") both matter.
				sign = MessageManager.GetMd5Sign(modStr);
			}
		}
	}
}
