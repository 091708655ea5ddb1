/*
 * Opens the anti-addiction screen when no ID card is recorded.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 防沉迷：没有实名信息时打开防沉迷界面
    /// </summary>
    public class AntiAddictionManager : Singleton<AntiAddictionManager>
    {
        public void Init()
        {
            // The active-UI check stops a second open request while the screen is already shown.
            if (!string.IsNullOrEmpty(ManagerMediator.GameRecord.System.IdCard) || Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.AntiAddiction))
            {
                return;
            }
            // Opening goes through the UI signal rather than a direct call.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.AntiAddiction });
        }
    }
}
