using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 玩家游戏数据
    /// </summary>
    public class RoleSetting : JsonData
    {
        /// <summary>
        /// 服务器Id（暂时没用）
        /// </summary>
        public int ServerId = -1;

        /// <summary>
        /// A new RoleSetting is created whenever no record is stored for the role id. The
        /// initializers in this class are therefore the starting values of a fresh role, e.g.
        /// ServerId -1 and LastLevelIsPass true.
        /// </summary>
        public string playerInfo;
        public int Level;//关卡Id
        public int RandomLevel;//随机关卡Id

        /// <summary>
        /// 回复体力结束时间（服务器时间戳）
        /// </summary>
        public long RecoverTiLiEndTime;        
        public int Gold;
        public int TiLi;      
        /// <summary>
        /// 提示次数
        /// </summary>
        public int HintCount =0;
        /// <summary>
        /// 解锁次数
        /// </summary>
        public int DeblockingCount;
        /// <summary>
        /// 大转盘剩余次数
        /// </summary>
        public int RemainTimesTurntable =0;      
        ///<summary>
        ///首冲红包
        /// </summary>
        public bool FirstRedPacketIsGet;// 首冲红包是否领取
        /// <summary>
        /// 上次刷新大转盘的时间戳
        /// </summary>
        public long LastTimeTurntable;
        /// <summary>
        /// 限时弹窗galsId
        /// </summary>
        public int PromotePopupId;


        /// <summary>
        /// 第一次进入有游戏数据引导
        /// </summary>
        public bool BeginnerGuidFirstLevel;
        /// <summary>
        /// 第一次解锁
        /// </summary>
        public bool BeginnerGuidFirstDeblocking;

        public bool BeginnerGuidFirstError;
        public bool BeginnerGuidFirstAnswer;

        /// <summary>
        /// Stored as an int here, while the per-server summary in SystemSetting.AccountServerData
        /// keeps the role level as a string.
        /// </summary>
        public int RoleLevel; //角色的等级
        public int HomeLevel;  //房间ID
        //冒险闯关

        public int XunXianTimes;

        public int TiaoZhanLevel;
        public long PreTiaoZhanTime;
        public long TiaoZhanUseTime;
        public int TiaoZhanTimes;
        public int TiaoZhanTiShiTimes;

        public int XiuLianLevel;
        public long PreXiuLianTime;
        public int XiuLianTimes;
        public int XiuLianUseTime;
        public int XiuLianRandomLevel;

        /// <summary>
        /// 冒险闯关是否完成
        /// </summary>
       public bool LastLevelIsPass = true;

        /// <summary>
        /// 添加的好友
        /// </summary>
        public List<int> GodFriends = new List<int>();

        /// <summary>
        /// 聊天的私聊缓存
        /// </summary>
        public ChatPrivateSerializableDictionary ChatPrivateDictionary = new ChatPrivateSerializableDictionary();

        /// <summary>
        /// 采集典故信息
        /// </summary>
        [System.Serializable]
        public class IdiomDianGuData
        {
            /// <summary>
            /// There is no parameterless constructor, so the constructor arguments always overwrite
            /// these initializers.
            /// </summary>
            public bool IsCollected = false;//是否收藏
            public List<int> WordNums = new List<int>(); // 组成收藏成语的字
            public bool IsFirstGet = true;//是否第一次获取该采集品
            public bool IsFirstReward = true;//是否第一次获得该采集品奖励

            /// <summary>
            /// 表示是这个字组成的收藏品
            /// </summary>
            public IdiomDianGuData(List<int> wordNums, bool isFirstGet = true, bool isCollected = false, bool isFirstReward = true)
            {
                // Stores the caller's list itself, not a copy, so later changes to that list show
                // up here.
                WordNums = wordNums;
                IsFirstGet = isFirstGet;
                IsCollected = isCollected;
                IsFirstReward = isFirstReward;
            }
        }
        /// <summary>
        /// 典故收藏collection
        /// </summary>
        public IdiomDianGuCollectionSerializableDictionary IdiomDianGuDictionary = new IdiomDianGuCollectionSerializableDictionary();

        /// <summary>
        /// 是否扮演小号
        /// </summary>
        public bool IsHaveSub = false;
        /// <summary>
        /// 最大古战水晶
        /// </summary>
        public int MaxRedTimes;

        /// <summary>
        /// 古战记录数据
        /// </summary>
        public ShootDataSerializableDictionary ShootDataDictionary = new ShootDataSerializableDictionary();

        /// <summary>
        /// 是否有随机奖励
        /// </summary>
        public bool HasRandomReward = false;

        /// <summary>
        /// 随机奖励的ItemId
        /// </summary>
        public int RandomRewardItemId = 0;

        /// <summary>
        /// 这个用于fix
        /// </summary>
        public int DefaultGuangBoInfoIndex;

       
        /// <summary>
        /// 广告视频观看次数
        /// </summary>
        public int ShowVideoCount;

        /// <summary>
        /// 开启红包次数
        /// </summary>
        public int OpenRedPacketCount;

        /// <summary>
        /// 上次领取押镖免费次数的时间戳
        /// </summary>
        public long LastGetChouJiangTime;

        public int SourceNum;
        public int DestNum;
    }
}
