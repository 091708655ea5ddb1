/*
 * Login state shared through a singleton: account id, password, SDK data and whether entering the
 * game has finished. LoginEnterCommand sets IsLogin to true; Init and Clear reset it, so
 * ReloginCommand's clear loop drops it. GotoLogin starts entry by dispatching the enter signal.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 登录数据：帐号、SDK返回、是否已进入游戏
    /// </summary>
    public class LoginModel : Singleton<LoginModel>, IModelSingleton
    {
        public SDKData SDKData;
        public string AccountId;
        public string Password;

        public bool IsLogin { get; set; }

        /// <summary>
        /// 登录后才播放可控的客户端广播
        /// </summary>
        public bool IsGuangBoShow
        {
            // Reads the same flag as IsLogin; it keeps no state of its own.
            get { return IsLogin; }
        }

        /// <summary>
        /// 服务器数据就绪后进入游戏
        /// </summary>
        public void GotoLogin()
        {
            // The true value reaches LoginEnterCommand as IsAuto.
            Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal.Dispatch(true);
        }

        public void Init()
        {
            IsLogin = false;
        }

        public void Clear()
        {
            IsLogin = false;
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}
