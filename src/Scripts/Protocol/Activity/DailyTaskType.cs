namespace com.bribevex.Activity
{
    /// <summary>
    /// 每日任务类型
    /// </summary>
    public enum DailyTaskType
    {
        /// <summary>
        /// Members are numbered implicitly from 0, so inserting one mid-list shifts every later
        /// value.
        /// </summary>
        MAP_LEVEL,     //地图关卡
        VIDEO_VIEW,    //看视频任务
        COIN_TIME,     //间隔时间产出金币
        TANK_LEVEL,    //坦克等级
        INVITE_FRIEND, //邀请好友
    }
}
