namespace com.bribevex.Common
{
    /// <summary>
    /// Members are numbered implicitly from Matter 0, so inserting one shifts every later value.
    /// </summary>
    public enum ObjectType
    {
        Matter = 0, //物件
        Actor, //游戏对象
        MovieBehaviour, //电影
        TankObject, //坦克
        TaskQueue, // 管理 Object
        JiaoFeiStage, //缴费阶段
        YouTianBox, // 元宝箱
        Observer,
        CountDown,
        GroupId,
    }
}
