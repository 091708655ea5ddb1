namespace com.bribevex.SDK
{
    /// <summary>
    /// 场景坦克角色（UIView中用于区分场景角色），本游戏没有3D角色
    /// </summary>
    public class SceneTankActorController
    {
    }
}
