/*
 * Shows or hides the scene background view under the UI, setting its sprite when showing. Nothing
 * happens if UIModel has no background view.
 */
using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示（设置图片）或隐藏界面底下的场景背景
    /// </summary>
    public class ShowOrHideSceneBackgroundCommand : UIBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        [Inject]
        public SpriteId SpriteId { get; set; }

        public override void Execute()
        {
            if (null == Model.SceneBackgroundElementView)
            {
                return;
            }
            Model.SceneBackgroundElementView.gameObject.SetActiveSilent(IsShow);
            // The sprite is set only when showing, so hiding keeps the previous image.
            if (IsShow)
            {
                Model.SceneBackgroundElementView.SetBackground(SpriteId);
            }
        }
    }
}
