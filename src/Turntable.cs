/*
 * Activity icon that opens the turntable UI when clicked. On refresh it hides its red dot once
 * today's spin count reaches the daily limit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.bribevex.Activity;
using com.bribevex.Context.UI;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using static com.bribevex.ManagerMediator;
using com.bribevex.SDK;

public class Turntable : ActivityIconBase
{
    [SerializeField] 
    private GameObject         redDot;

    #region 生命周期
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    #endregion

    #region 初始化
    protected override void Initialize()
    {
        base.Initialize();
    }

    #endregion

    #region 打开UI界面
    public override void OpenViewClick()
    {
        base.OpenViewClick();
        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() {UIName = UIDefine.Name.TurnTable});
    }
    #endregion

    #region 刷新UI
    protected override void RefreshUI()
    {
        base.RefreshUI();
        // This method only ever hides the dot. Below the limit it leaves the red dot in whatever
        // state the base class or earlier code left it.
        if (Singleton<ActivityModel>.Instance.localActivityData.turntableData.dailyCount >= ActivityModel.TURNTABLE_TIME_LIMIT)
            GameObjectHelper.SetActiveSilent(redDot, false);
    }

    #endregion
}
