using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景界面视图
    /// </summary>
    public abstract class SceneBaseUIView : UIView
    {
    }
}
