namespace com.bribevex.SDK
{
    /// <summary>
    /// 3D角色接口（IActor/IActorController）里的类型，本游戏没有3D角色
    /// </summary>
    public class PhysicsRaycastHitHelper
    {
    }
}
