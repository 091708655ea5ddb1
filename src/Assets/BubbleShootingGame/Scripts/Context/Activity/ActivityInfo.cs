/*
 * Serializable data shapes for activity messages, nested inside ActivityInfo. They cover piggy
 * bank state with its rent timers, raise-rent entries and tasks, daily task progress, newcomer
 * awards, ranks, red packet records and friend data, plus two enums for guide ids and red packet
 * sources. Every class holds fields only except ServerDailyTaskData, which turns its string type
 * into a DailyTaskType. The GC reply classes embed these types directly as fields and lists.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Activity
{
	[Serializable]
	public class ActivityInfo
	{
		[Serializable]
		public class PiggyBank
		{
			public int money;
			public int level;
			public List<RaiseRentData> raiseRentData;
			public TimeData timeData;
			public List<TaskData> taskData;
		}
		
		[Serializable]
		public class TimeData
		{
			public int freeRentCount;
			public long freeRentMs;
			public int videoRentCount;
			public int raiseRentCount;
			public int videoRent;
		}
		
		[Serializable]
		public class RaiseRentData
		{
			public int id;
			public long time;
		}
		
		[Serializable]
		public class TaskData
		{
			public int id;
			public int curNumber;
			public string status;
		}
		
		[Serializable]
		public class ServerDailyTaskData
		{
			public string type;
			public int curNumber;
			
			/// <summary>
			/// Not serialized, so after deserialization it keeps its default until ConvertEnum
			/// reads the type string.
			/// </summary>
			[NonSerialized]
			public DailyTaskType dailyTaskType;

			public ServerDailyTaskData() {}
			
			/// <summary>
			/// This constructor sets only the enum and leaves type null, so calling ConvertEnum on
			/// such an instance changes nothing.
			/// </summary>
			public ServerDailyTaskData(DailyTaskType dailyTaskType, int curNumber)
			{
				this.dailyTaskType = dailyTaskType;
				this.curNumber = curNumber;
			}

			/// <summary>
			/// Searches for an enum name equal to type, case-sensitive. Enum.Parse runs only after
			/// a match, so an unknown or null type leaves dailyTaskType unchanged instead of
			/// throwing.
			/// </summary>
			public void ConvertEnum()
			{
				foreach (var value in Enum.GetValues(typeof(DailyTaskType)))
				{
					if (value.ToString() == type)
					{
						dailyTaskType = (DailyTaskType) Enum.Parse(typeof(DailyTaskType), type);
						return;
					}
				}
			}
		}

		[Serializable]
		public class NewerAwardProgress
		{
			public int id;
			public int count;
		}

		[Serializable]
		public class NewerAwardRecord
		{
			public int taskId;
			public long noticeTime;
		}
		
		[Serializable]
		public class RankList
		{
			public int id;
			public int createDay;
		}

		[Serializable]
		public class RedPacketRecordVO
		{
			/// <summary>
			/// 红包来源
			/// </summary>
			public string receiveType;

			public int amount;
			/// <summary>
			/// 实际领取金额
			/// </summary>
			public int realyAmount;
			public long receiveTime;
		}
		
		[Serializable]
		public class FriendRec
		{
			public TargetData targetData;
		}
		
		[Serializable]
		public class TargetData
		{
			public int targetPlayerId;
			public int level;
			public string weixinNickName;
			public string weixinAvatar;
		}
		
		[Serializable]
		public class FriendVO
		{
			public List<int> taskIds;
		}
		
		[Serializable]
		public class FriendEntity
		{
			public int level;
			public int weixin;
		}
		
		/// <summary>
		/// Holds the same two fields as RankList, declared in the opposite order.
		/// </summary>
		[Serializable]
		public class RankData
		{
			public int createDay;
			public int id;
		}
		
		/// <summary>
		/// Members take the implicit values 0 and 1.
		/// </summary>
		public enum GuideIdType
		{
			/// <summary>
			/// 免提现资格-领取亲脂红包---金额按是否免提现资格配置读取
			/// </summary>
			QinRedPacket,
			/// <summary>
			/// 新手事件金币
			/// </summary>
			FirstRedPacket
		}
		
		/// <summary>
		/// Numbering starts at 1, so the members run from GARAGE_LEVEL_UP = 1 through VIDEO = 2 up
		/// to CASH_OUT_CHECK = 17, and the default value 0 matches no named member.
		/// </summary>
		public enum RedPacketReceiveType
		{
			/// <summary>
			/// 车库升级红包
			/// </summary>
			GARAGE_LEVEL_UP = 1, 
			/// <summary>
			/// 视频广告红包
			/// </summary>
			VIDEO,
			/// <summary>
			/// 随机金币红包
			/// </summary>
			RANDOM_GOLD, 
			/// <summary>
			/// 幸运领取
			/// </summary>
			ZHUAN_PAN, 
			/// <summary>
			/// 游戏结束的奖励
			/// </summary>
			TRIGGER, 
			/// <summary>
			/// 房租事件
			/// </summary>
			RENTER_EVENT, 
			/// <summary>
			/// 升级奖励
			/// </summary>
			BONUS,
			/// <summary>
			/// 新手事件
			/// </summary>
			GUIDE,
			/// <summary>
			/// 活动
			/// </summary>
			ACTIVITY,
			/// <summary>
			/// 免提现资格-领取300金红包--基础红包为100
			/// </summary>
			HUNDRED_BASE,
			/// <summary>
			/// 免提现资格-分享福利
			/// </summary>
			DAILY_SHARE,
			/// <summary>
			/// 免提现资格-助力红包
			/// </summary>
			FRIEND_HELP,
			/// <summary>
			/// 免提现资格-绑定
			/// </summary>
			FRIEND_BIND,
			/// <summary>
			/// 免提现资格-邀请红包
			/// </summary>
			INVITE,
			/// <summary>
			/// 好友升级
			/// </summary>
			FRIEND_LEVEL_UP,
			/// <summary>
			/// 免提现资格-登录
			/// </summary>
			CASH_OUT,
			/// <summary>
			/// 免提现资格-验证是否已领取
			/// </summary>
			CASH_OUT_CHECK
		}
	}
}
