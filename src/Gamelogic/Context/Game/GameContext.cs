/*
 * Builds the game's top-level strange context: MapBindings registers the signal manager, model and
 * start command, binds IGSService to GSService as a cross-context singleton, and routes
 * SendCGMessageSignal to SendCGMessageCommand; Start then dispatches GameStartSignal so the bound
 * start command runs.
 */
using com.bribevex.Common;
using strange.extensions.context.api;
using UnityEngine;
namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     Game环境上下文
    /// </summary>
    public class GameContext : SignalMVCSContext<GameStartSignal>
    {
        /// <summary>
        ///     Game上下文构造
        /// </summary>
        /// <param name="view">注入**上下文的View**对象</param>
        public GameContext(MonoBehaviour view)
            : base(view)
        {
        }

        /// <summary>
        ///     启动上下文
        /// </summary>
        /// <returns>上下文对象</returns>
        public override IContext Start()
        {
            // The base start runs first so that the bindings exist before the start signal is
            // dispatched.
            IContext ret = base.Start();
            // 触发GameStartSignal，自动触发相应的命令
            // 当然也可以监听事件，手动触发相对应的Signal
            InjectionBinder.GetInstance<GameStartSignal>().Dispatch();
            return ret;
        }

        /// <summary>
        ///     初始化依赖注入绑定
        /// </summary>
        /// <remarks>
        ///     Context的MapBindings()，是完成依赖注入绑定的方法。
        ///     依赖注入绑定规则有三种，一是绑定在View物体或者Context脚本；二是绑定在全局注入器InJectionBinder；
        ///     三是定义在代码里面的——ResourceManager暂时需要手动创建实例
        /// </remarks>
        protected override void MapBindings()
        {
            // SendCGMessageSignal is taken from the same GameSignalManager.Instance passed here,
            // so dispatching that instance's signal runs SendCGMessageCommand.
            this.MapBindings<GameSignalManager, GameModel, GameStartCommand>(GameSignalManager.Instance,
                GameModel.Instance);

            // 依赖注入GameSvr服务
            InjectionBinder.Bind<IGSService>().To<GSService>().ToSingleton().CrossContext();

            // 发送消息到服务器
            CommandBinder.Bind(GameSignalManager.Instance.ServiceSignalManager.SendCGMessageSignal)
                .To<SendCGMessageCommand>();
        }
    }
}
