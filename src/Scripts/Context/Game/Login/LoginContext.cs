/*
 * Wires the login context: the shared signal manager, LoginModel and the start command, the enter
 * and relogin signals to their commands, and the login, anti-addiction and real-name views to
 * their mediators. LoginRoot builds the context in Awake, with itself as the view.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Login
{
    public class LoginContext : SignalMVCSContext<LoginStartSignal>
    {
        public LoginContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<LoginSignalManager, LoginModel, LoginStartCommand>(Singleton<LoginSignalManager>.Instance, Singleton<LoginModel>.Instance);
            // LoginEnterSignal carries a bool, which LoginEnterCommand receives as IsAuto.
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal).To<LoginEnterCommand>();
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal).To<ReloginCommand>();
            BindUIView<LoginUIView, LoginUIMediator>();
            BindUIView<AntiAddictionUIView, AntiAddictionUIMediator>();
            BindUIView<RealNameAuthenticationUIView, RealNameAuthenticationUIMediator>();
        }
    }

    public class LoginRoot : ContextRoot<LoginRoot, LoginContext>
    {
        private void Awake()
        {
            Context = new LoginContext(this);
        }
    }
}
