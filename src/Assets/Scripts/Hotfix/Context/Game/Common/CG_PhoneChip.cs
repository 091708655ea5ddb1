/*
 * Request objects for the red-packet phone-credit activity: initialize, daily sign-in and draw.
 * Each one sends the user id as redPackId, together with the app identifier, a level value and a
 * timestamp. It signs them with an MD5 of package, level, redPackId, timestamp and Md5Key joined
 * in that order. Unlike the newcomer requests, the id here comes after the level and before the
 * timestamp.
 */
using UnityEngine;
using com.bribevex.Activity;

namespace com.bribevex.Common
{

    public class CGPhoneInit : CGCommonToolBase
    {
        public string redPackId;   //玩家ID
        public string gamePackage;   //平台游戏id gameOption会生成(包名)
        public int level;      //闯关进度等级
        public long timestamp;      //时间戳
        public string sign;      //校验

        public CGPhoneInit(int _level)
        {
            //红包话费-初始化
            path = "PHONE_INIT_V2";
            redPackId = Singleton<ActivityModel>.Instance.gameDetailData.UserId;
            gamePackage = Application.identifier;
            level = _level;
            timestamp = MessageManager.GetTimeStamp();

            // Example: level 5 puts 5 right after the package text, followed by the id and the
            // timestamp, with no separators.
            string signContent = gamePackage + level + redPackId + timestamp + Md5Key;
            sign = MessageManager.GetMd5Sign(signContent);
        }
    }
    
    public class CGPhoneSign : CGCommonToolBase
    {
        public string redPackId;   //玩家ID
        public string gamePackage;   //平台游戏id gameOption会生成(包名)
        /// <summary>
        /// Here level carries the sign-in day, yet it is signed in the same position as the level
        /// in the other two requests.
        /// </summary>
        public int level;      //签到天数
        public long timestamp;      //时间戳
        public string sign;      //校验

        public CGPhoneSign(int _level)
        {
            //红包话费-签到领取
            path = "PHONE_SIGN_V2";
            redPackId = Singleton<ActivityModel>.Instance.gameDetailData.UserId;
            gamePackage = Application.identifier;
            level = _level;
            timestamp = MessageManager.GetTimeStamp();

            string signContent = gamePackage + level + redPackId + timestamp + Md5Key;
            sign = MessageManager.GetMd5Sign(signContent);
        }
    }

    //红包话费 抽取红包
    public class CGPhoneDraw : CGCommonToolBase
    {
        public string redPackId;    //玩家ID
        public string gamePackage;    //平台游戏id gameOption会生成(包名)
        public int level;       //闯关进度等级
        public long timestamp;    //时间戳
        public string sign;     //校验

        public CGPhoneDraw(int _level)
        {
            //红包话费-开始随机红包
            path = "PHONE_DRAW_V2";
            redPackId = Singleton<ActivityModel>.Instance.gameDetailData.UserId;
            gamePackage = Application.identifier;
            level = _level;
            timestamp = MessageManager.GetTimeStamp();

            // Built and signed the same way as CGPhoneInit; only path differs.
            string signContent = gamePackage + level + redPackId + timestamp + Md5Key;
            sign = MessageManager.GetMd5Sign(signContent);
        }
    }
}
