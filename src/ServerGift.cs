/*
 * Drives the server gift activity icon. The icon hides itself once the player's entered day passes
 * the activity length. Below the opening level it stays unsubscribed with no red dot. Once the
 * level is reached, it subscribes to the icon signal and shows the red dot when any task up to the
 * current day is attainable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using static com.bribevex.ManagerMediator;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using UnityEngine.UI;

public class ServerGift : ActivityIconBase
{
    [SerializeField] 
    private GameObject         redDot;
    
    private bool    isServerGiftOpen;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The listener is only added in the open branch of Initialize, so this removes that
        // subscription.
        Singleton<ActivitySignalManager>.Instance.ViewSignalManager.ServerGiftIconSignal.RemoveListener(RefreshUI);
    }

    protected override void Initialize()
    {
        if (IsServerGiftEnd())
        {
            GameObjectHelper.SetActiveSilent(gameObject, false);
            return;
        }
        
        // isInitFinish is set without calling base.Initialize, so a later RefreshUI can detect
        // that the level has been reached and rerun Initialize.
        if (!IsServerGiftOpen())
        {
            GameObjectHelper.SetActiveSilent(redDot, false);
            isServerGiftOpen = false;
            isInitFinish = true;
        }
        else
        {
            isServerGiftOpen = true;
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.ServerGiftIconSignal.AddListener(RefreshUI);
            base.Initialize();
        }
    }

    public override void OpenViewClick()
    {
        base.OpenViewClick();
        if (!IsServerGiftOpen())
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(string.Format("到达{0}层解锁", ActivityModel.SERVER_GIFT_OPEN_LEVEL));
            return;
        }
        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() {UIName = UIDefine.Name.ServerGift});
    }
    
    protected override void RefreshUI()
    {
        base.RefreshUI();
        if (!IsServerGiftOpen() || IsServerGiftEnd())
            return;

        // This branch runs when the level was reached after the icon first initialized. Rerunning
        // Initialize adds the listener and calls the base initialization once.
        if (IsServerGiftOpen() && !isServerGiftOpen)
        {
            isServerGiftOpen = true;
            if (isInitFinish) Initialize();
            
            GameObjectHelper.SetActiveSilent(redDot, ServerGiftUIView.AttainableTaskCounter(GetServerGiftTask()) > 0);
            isRedDotShow = ServerGiftUIView.AttainableTaskCounter(GetServerGiftTask()) > 0;
        }
        else
        {
            int count = ServerGiftUIView.AttainableTaskCounter(GetServerGiftTask());
            GameObjectHelper.SetActiveSilent(redDot , count > 0);
            isRedDotShow = count > 0;
        }
    }

    bool IsServerGiftOpen()
    {
        // The check is strictly below the open level, so reaching exactly SERVER_GIFT_OPEN_LEVEL
        // counts as open.
        if (Singleton<ActivityModel>.Instance.gameDetailData.GameLevel < ActivityModel.SERVER_GIFT_OPEN_LEVEL)
        {
            return false;
        }
        return true;
    }
    
    bool IsServerGiftEnd()
    {
        // The check is strictly greater, so the day equal to SERVER_GIFT_ACTIVITY_TIME is still
        // active.
        if (Singleton<ActivityModel>.Instance.localActivityData.serverGiftState.playerEnteredDay > ActivityModel.SERVER_GIFT_ACTIVITY_TIME)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Scans every daily task row and keeps those whose day index is at most the entered day. On
    /// day 3, the tasks for days 3 and earlier are all counted.
    /// </summary>
    List<TableTemplateDailyTask> GetServerGiftTask()
    {
        var targetTasks = new List<TableTemplateDailyTask>();
        com.bribevex.ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateDailyTask>((data) => {
            if (data.ItemDayIndex <= Singleton<ActivityModel>.Instance.localActivityData.serverGiftState.playerEnteredDay)
            {
                targetTasks.Add(data);
            }
        }, null);
        return targetTasks;
    }
}
