/*
 * Shows the chip activity's entry icon, with a badge of available actions and a red dot, and opens
 * the ChipMain UI when clicked. It redraws whenever RefreshPhoneChipIconSignal fires, for example
 * after draw chances are recomputed. The listener is added in Initialize and removed in OnDestroy.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;
using UDebug = UnityEngine.Debug;

namespace com.bribevex.Activity
{
    public class PhoneChip : ActivityIconBase
    {
        #region 自定属性

        [SerializeField] private GameObject redDot;
        [SerializeField] Text numTxt;
        #endregion

        #region Object属性

        private ActivityModel localModel;

        private PhoneChipLocalData localData;

        private PhoneChipServerData serverData;
        #endregion
        #region Unity回调

        protected override void Awake()
        {
            base.Awake();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshPhoneChipIconSignal.RemoveListener(
                RefreshUI);
        }

        protected override void Initialize()
        {
            // On the next-version build the icon skips all setup, so it never subscribes and never
            // calls base.Initialize.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
                return;
            localModel = Singleton<ActivityModel>.Instance;
            localData = localModel.localActivityData.phoneChipLocalData;
            serverData = localModel.serverActivityData.phoneChipServerData;
            // Subscribes before base.Initialize, so the handler is in place when the base setup
            // runs.
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshPhoneChipIconSignal.AddListener(
                RefreshUI);

            base.Initialize(); 
        }

        private void Start()
        {

        }

        private void Update()
        {
        }

        #endregion



        public override void OpenViewClick()
        {
            base.OpenViewClick();
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.ChipMain
            });
        }
        protected override void RefreshUI()
        {
            base.RefreshUI();
            bool isSign = ManagerMediator.SystemTimeManager.IsToday(serverData.phoneSignMs);
            // An unsigned day counts as one more pending action. For example, 2 draws and no
            // sign-in today shows 3.
            numTxt.text = (localData.haveChouJiangTimes + (isSign ? 0 : 1)).ToString();
            // The red dot appears when a draw remains or today's sign-in is still open.
            // isRedDotShow mirrors the dot's state.
            if (localData.haveChouJiangTimes > 0 || !isSign)
            {
                GameObjectHelper.SetActiveSilent(redDot, true);
                isRedDotShow = true;
            }
            else
            {
                 GameObjectHelper.SetActiveSilent(redDot, false);
                isRedDotShow = false;
            }
        }
    }
}
