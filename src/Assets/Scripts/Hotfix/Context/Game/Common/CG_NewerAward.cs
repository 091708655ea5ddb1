/*
 * Request objects for the newcomer reward: fetching all tasks, drawing one task and viewing the
 * record. Each constructor sets the action path, the user id from the activity model, the app
 * identifier and a current timestamp. It then signs them with an MD5 of the values joined in a
 * fixed order that ends in Md5Key. The sign covers the field values as they were at construction,
 * so changing a field afterwards makes the sign disagree with the request.
 */
using UnityEngine;
using com.bribevex.Activity;

namespace com.bribevex.Common
{
    //10.1新手专属奖励 打开UI，获取全部任务
    //7.1 新手专属奖励 - 单个任务抽取
    public class CGNewerAward : CGCommonToolBase
    {
        public string userId;        //玩家ID
        public string gamePackage;        //平台游戏id gameOption会生成(包名)
        public long timestamp;        //时间戳
        public string sign;        //校验

        public CGNewerAward()
        {
            //新手专属奖励 打开UI，获取全部任务
            path = "BEGINNER_DRAW_INFO";
            timestamp = MessageManager.GetTimeStamp();
            userId = Singleton<ActivityModel>.Instance.gameDetailData.UserId;
            gamePackage = Application.identifier;
            // The values are joined as text with no separator, in the order package, timestamp,
            // user id, key.
            string signContent = gamePackage + timestamp + userId + Md5Key;
            sign = MessageManager.GetMd5Sign(signContent);
        }
    }
    
    //抽取进度
    public class CGNewerAwardProgress : CGCommonToolBase
    {
        public string userId;        //玩家ID
        public string gamePackage;       //平台游戏id gameOption会生成(包名)
        public int taskId;       //任务Id
        public long timestamp;       //时间戳
        public string sign;       //校验

        public CGNewerAwardProgress(int taskId)
        {
            //新手专属奖励 单个任务抽取
            path = "BEGINNER_DRAW";
            userId = Singleton<ActivityModel>.Instance.gameDetailData.UserId;
            this.taskId = taskId;
            gamePackage = Application.identifier;
            timestamp = MessageManager.GetTimeStamp();
            // taskId sits between the package and the timestamp. With taskId 7, the string is the
            // package text followed directly by 7 and then the timestamp.
            string signContent = gamePackage + taskId + timestamp + userId + Md5Key;
            sign = MessageManager.GetMd5Sign(signContent);
        }
    }
    
    //查看记录
    public class CGNewerAwardRecord : CGCommonToolBase
    {
        public string userId;    //玩家ID
        public string gamePackage;    //平台游戏id gameOption会生成(包名)
        public long timestamp;     //时间戳
        public string sign;     //校验

        public CGNewerAwardRecord()
        {
            //新手专属奖励-查看记录
            path = "BEGINNER_DRAW_RECORD";
            userId = Singleton<ActivityModel>.Instance.gameDetailData.UserId;
            gamePackage = Application.identifier;
            timestamp = MessageManager.GetTimeStamp();
            // Uses the same field order as the open-UI request; only path tells the two requests
            // apart.
            string signContent = gamePackage + timestamp + userId + Md5Key;
            sign = MessageManager.GetMd5Sign(signContent);
        }
    }
}
