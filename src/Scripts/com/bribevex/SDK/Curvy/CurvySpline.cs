namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// 3D角色移动路径（IActorController），本游戏没有3D角色
    /// </summary>
    public class CurvySpline
    {
    }
}
