/*
 * Pairs each red packet request with its reply handler as static methods. Each Send method builds
 * the matching request object and sends it. MessageManager.Update picks a HandleRedPackMessage
 * overload by reply type, and that overload passes the decoded reply to the RedPacketModel
 * singleton.
 */
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.SDK.RedPacket;
using UnityEngine;

namespace com.bribevex {
	namespace Common
	{
		public class RedPacketHandleMessage 
		{
			#region 请求红包数据
			public static void SendGetRedPackInfoMsg()
			{
				// Also sent automatically by MessageManager's error handler and by RedPacketCGBse
				// whenever no PlayerId is known yet.
				CGRedPackInfo redpack = new CGRedPackInfo();
				redpack.SendMessage();
			}

			[IFix.Core.IDTag(0)]
			public static void HandleRedPackMessage(GCRedPackInfo gcRedPackInfo)
			{
				Singleton<RedPacketModel>.Instance.HandleRedPackInfoMsg(gcRedPackInfo);
			}
			#endregion

			#region 该接口是领取红包时调用的，通知服务器可以发放红包了，服务器会根据红包的设定以及用户对应的我们的权限，返回需要发放的金额，对应设计点中的第 4 点。
			/// <summary>
			/// 该接口是领取红包时调用的，通知服务器可以发放红包了，服务器会根据红包的设定以及用户对应的我们的权限，返回需要发放的金额，对应设计点中的第 4 点。
			/// </summary>
			public static void SendRedPackRandMsg()
			{
				CGRedPackRand redpackRand = new CGRedPackRand();
				redpackRand.SendMessage();
				
			}

			[IFix.Core.IDTag(1)]
			public static void HandleRedPackMessage(GCRedPackRand gcRedPackRand)
			{
				Singleton<RedPacketModel>.Instance.HandleRedPackRanMsg(gcRedPackRand);
			}
			#endregion

			#region 获取红包信息
			public static void SendRedPackGainMsg()
			{
				CGRedPackGain redpackGain = new CGRedPackGain();
				redpackGain.SendMessage();
			}

			[IFix.Core.IDTag(2)]
			public static void HandleRedPackMessage(GCRedPackGain gcRedPackGain)
			{
				Singleton<RedPacketModel>.Instance.HandleRedPackGainMsg(gcRedPackGain);
			}
			#endregion
			

			#region 用于结算最终的红包提取
			public static void SendRedPackDrawMsg(int amount, string alipayAccount, string realName, string mobilePhone)
			{
				// The draw request carries the payout account, real name and phone number supplied
				// by the caller.
				CGRedPackDraw redpackDraw = new CGRedPackDraw(amount, alipayAccount, realName, mobilePhone);
				redpackDraw.SendMessage();
			}

			[IFix.Core.IDTag(3)]
			public static void HandleRedPackMessage(GCRedPackDraw gcRedPackDraw)
			{
				// redPackTotal is divided by 100, so 1234 becomes 12.34 in the model.
				Singleton<RedPacketModel>.Instance.SetPlayerMoney(gcRedPackDraw.redPackTotal/100.0f);
				// Passing the reply makes InvokeListener use the reply-taking listener, which Init
				// sets to ReceiveSubResult.
				MessageManager.Instance.InvokeListener<GCBase>(MessageType.RedPackDrawMessage,gcRedPackDraw);
			}
			#endregion

			#region 红包历史信息，可用于红包提示
			public static void SendRedPackDrawRecordMsg(bool isCashView = false)
			{
				CGRedPackDrawRecord redpackDrawRecord = new CGRedPackDrawRecord();
				redpackDrawRecord.SendMessage();
			}

			[IFix.Core.IDTag(4)]
			public static void HandleRedPackMessage(GCRedPackDrawRecord gcRedPackDrawRecord)
			{
				Singleton<RedPacketModel>.Instance.HandleRedPackDrawRecordMessage(gcRedPackDrawRecord);
			}
			#endregion
		}
	}
}
