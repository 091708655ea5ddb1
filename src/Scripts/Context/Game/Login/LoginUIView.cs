/*
 * Login screen view with no members of its own; its mediator subscribes the base click handler on
 * register and unsubscribes it on remove.
 */
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 登录界面（连接服务器时显示）
    /// </summary>
    public class LoginUIView : UIView
    {
    }

    public class LoginUIMediator : UIMediator
    {
        /// <summary>
        /// Injected as the base UIView type.
        /// </summary>
        [Inject]
        public UIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
        }
    }
}
