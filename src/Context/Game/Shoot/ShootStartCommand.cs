using com.bribevex.Common;
using com.bribevex.Context.Game.Shoot;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using IFix;
using strange.extensions.command.api;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace com.bribevex.Context.Game.Shoot
{
    /// <summary>
    /// 启动打靶游戏命令
    /// </summary>
    public class ShootStartCommand : CommandBase {
        /// <summary>
        /// 执行ShootStart命令
        /// </summary>
        public override void Execute()
        {

        }
    }
}
