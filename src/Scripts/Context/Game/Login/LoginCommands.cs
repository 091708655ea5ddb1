/*
 * Login-phase commands. LoginEnterCommand fills in a device id when no account is set, saves the
 * account record, runs every model singleton through three login hooks, and then marks LoginModel
 * as logged in. ReloginCommand clears every model and asks the server to initialise again, and
 * LoginStartCommand does nothing.
 */
using com.bribevex.Common;
using com.bribevex.SDK.Http;

namespace com.bribevex.Context.Game.Login
{
    public class LoginStartSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class LoginStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }

    /// <summary>
    /// 进入游戏：记录帐号，各数据模型执行登录流程
    /// </summary>
    public class LoginEnterCommand : CommandBase
    {
        [Inject]
        public LoginModel Model { get; set; }

        [Inject]
        public bool IsAuto { get; set; }

        public override void Execute()
        {
            if (string.IsNullOrEmpty(Model.AccountId))
            {
                Model.AccountId = NetworkManager.GetUDID();
            }
            ManagerMediator.GameRecord.SaveAccoundInfo(Model.AccountId, Model.Password ?? string.Empty, ManagerMediator.ConfigManager.ClientConfig.Channel, Model.SDKData);
            // Three separate passes: every model finishes OnHumanLoginBefore before any runs
            // OnHumanLogin, and likewise for OnHumanLoginAfter.
            foreach (IModelSingleton model in ContextUtils.AllModelSingletons)
            {
                model.OnHumanLoginBefore();
            }
            foreach (IModelSingleton model in ContextUtils.AllModelSingletons)
            {
                model.OnHumanLogin();
            }
            foreach (IModelSingleton model in ContextUtils.AllModelSingletons)
            {
                model.OnHumanLoginAfter();
            }
            Model.IsLogin = true;
            LogManager.Log("Login done ", Model.AccountId, IsAuto ? " (auto)" : string.Empty);
        }
    }

    /// <summary>
    /// 重新登录：清理数据后重新向服务器初始化
    /// </summary>
    public class ReloginCommand : CommandBase
    {
        [Inject]
        public LoginModel Model { get; set; }

        public override void Execute()
        {
            foreach (IModelSingleton model in ContextUtils.AllModelSingletons)
            {
                model.Clear();
            }
            // The level is read from ActivityModel's gameDetailData after the clear loop above has
            // run.
            ChipHandleMessage.SendPhoneInitMsg(com.bribevex.Activity.ActivityModel.Instance.gameDetailData.GameLevel);
        }
    }
}
