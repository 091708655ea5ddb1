namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// 3D角色沿路径移动（IActor），本游戏没有3D角色
    /// </summary>
    public class SplineWalker
    {
    }
}
