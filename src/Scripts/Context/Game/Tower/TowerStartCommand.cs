/*
 * Clears the tower model, then keeps the command alive while a coroutine waits for login and
 * dispatches the signal that opens the TowerMain screen.
 */
using System.Collections;
using com.bribevex.Common;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 塔防上下文启动：清理本局战斗状态，登录完成后打开主界面TowerMain。存档由TowerModel.Init加载
    /// </summary>
    public class TowerStartCommand : CommandBase
    {
        [Inject]
        public TowerModel Model { get; set; }

        public override void Execute()
        {
            Model.Clear();
            // Paired with the Release at the end of the coroutine, which runs only after the UI
            // signal has been dispatched.
            Retain();
            ContextEntranceUtils.StaticStartCoroutine(OpenTowerMainAsync());
        }

        private IEnumerator OpenTowerMainAsync()
        {
            // Checked every frame, so until login succeeds nothing opens and Release is not
            // reached.
            yield return new WaitUntil(() => Singleton<LoginModel>.Instance.IsLogin);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.TowerMain });
            Release();
        }
    }
}
