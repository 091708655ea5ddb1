/*
 * Plays broadcast text through a UI column, one entry at a time. PlayGuangBo schedules
 * QueuePlayGuangBo after a delay. That method picks the next entry from
 * DefaultChannelGuangBoInfos, sends its text on GuangBoColumnSignal and starts a countdown. When
 * the countdown ends, it clears _currentPlayingGuangBoInfo and calls QueuePlayGuangBo again,
 * forming a loop that runs until StopGuangBo or a channel other than All ends it. The rotation
 * index is saved in the role's game record so playback resumes where it left off. Init must run
 * before Clear, because Init creates the notice queue.
 */
#region

using System;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

#endregion

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoModel : com.bribevex.Common.Singleton<GuangBoModel>, IModelSingleton
    {

        private const float _speed = 0.01f; //滚动速度

        #region 消息队列

        //滚动任务队列的消息
        public System.Collections.Generic.Queue<TopNoticeObject> _topNoticeObject;

        #endregion

        /// <summary>
        /// Entries played in turn while the top UI maps to the All channel; QueuePlayGuangBo reads
        /// them by DefaultGuangBoInfoIndex.
        /// </summary>
        public readonly List<GuangBoInfo> DefaultChannelGuangBoInfos = new List<GuangBoInfo>(); //渠道广播数据列表  

        private const int MaxInfosCount = 100;
        /// <summary>
        /// Seconds PlayGuangBo waits before the first entry.
        /// </summary>
        private const float FirstGuangBoDelayTime = 5f;
        /// <summary>
        /// Seconds added to each display time to give the gap before the next entry; the column is
        /// also hidden when this much of the countdown remains.
        /// </summary>
        private const float GuangBoIntervalTime = 3f;
        /// <summary>
        /// Next entry to play; after advancing it can equal the list count, and QueuePlayGuangBo
        /// then replaces it with a random index.
        /// </summary>
        public int DefaultGuangBoInfoIndex;
        private GuangBoInfo _currentPlayingGuangBoInfo;

        /// <summary>
        /// Display time in seconds for an entry; it returns 5 for any text width, so each countdown
        /// lasts 5 + GuangBoIntervalTime = 8.
        /// </summary>
        public int GuangBoCDTime(int length)
        {
            return 5;
        }

        public void Init()
        {
            _topNoticeObject = new System.Collections.Generic.Queue<TopNoticeObject>();
            // Restores the saved rotation index, raising a negative stored value to 0.
            DefaultGuangBoInfoIndex =
                Math.Max(0, com.bribevex.Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.DefaultGuangBoInfoIndex);
        }

        public void Clear()
        {
            DefaultChannelGuangBoInfos.Clear();
            _topNoticeObject.Clear();
            com.bribevex.Common.TableTemplateClientGuangbo.ClearData();
        }

        public void OnLoadData()
        {
            com.bribevex.Common.TableTemplateClientGuangbo.InitData();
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

        //返回当前应当播放的广播类型
        private GuangBoDefine.GuangBoChannelType CurrentGuangBoType()
        {
            // With no UI open, or a top UI not listed in sGuangBoUIDic, the result is All;
            // otherwise the first channel whose UI name set contains the top UI wins.
            var topActiveUI = com.bribevex.Common.Singleton<com.bribevex.Context.UI.UIModel>.Instance.GetTopActiveUI();
            if (topActiveUI == null)
                return GuangBoDefine.GuangBoChannelType.All;

            foreach (var UIChannelPair in GuangBoDefine.sGuangBoUIDic)
            {
                if (UIChannelPair.Value.Contains(topActiveUI.UIName))
                    return UIChannelPair.Key;
            }

            return GuangBoDefine.GuangBoChannelType.All;
        }

        /// <summary>
        /// Playing means an entry is held; each stop path sets it back to null.
        /// </summary>
        private bool _isPlayingGuangBo => _currentPlayingGuangBoInfo != null;

        //持续不停的从队列中取出广播播放
        private void QueuePlayGuangBo()
        {
            // Prevents a second countdown from starting while an entry is still showing.
            if (_isPlayingGuangBo)
                return;

            com.bribevex.SDK.GameObjectHelper.SetActiveSilent(
                com.bribevex.Common.Singleton<com.bribevex.Context.UI.UIModel>.Instance.GuangBoColumn, false);

            var crtChannelType = CurrentGuangBoType();
            var crtContent = string.Empty;

            if (crtChannelType == GuangBoDefine.GuangBoChannelType.All &&
                DefaultChannelGuangBoInfos.Count != 0)
            {
                // Resets an out-of-range index to a random one; e.g. with 4 entries and index 4
                // after the last one played, Random.Range(0, 4) picks 0 to 3.
                if (DefaultChannelGuangBoInfos.Count <= DefaultGuangBoInfoIndex)
                {
                    DefaultGuangBoInfoIndex = UnityEngine.Random.Range(0, DefaultChannelGuangBoInfos.Count);
                }

                _currentPlayingGuangBoInfo = DefaultChannelGuangBoInfos[DefaultGuangBoInfoIndex];
                int skipped = 0;
                // While the login model disallows broadcasts, client entries marked controllable
                // are skipped by walking forward and wrapping at the end; skipped counts the
                // steps, so after Count tries with no playable entry the method returns without
                // starting a countdown.
                while (!com.bribevex.Common.Singleton<com.bribevex.Context.Game.Login.LoginModel>.Instance.IsGuangBoShow && _currentPlayingGuangBoInfo.IsClientGuangBo && _currentPlayingGuangBoInfo.IsCanControl)
                {
                    //都不能播放
                    if (++skipped >= DefaultChannelGuangBoInfos.Count)
                    {
                        _currentPlayingGuangBoInfo = null;
                        return;
                    }
                    DefaultGuangBoInfoIndex++;
                    if (DefaultChannelGuangBoInfos.Count == DefaultGuangBoInfoIndex)
                    {
                        DefaultGuangBoInfoIndex = 0;
                    }
                    _currentPlayingGuangBoInfo = DefaultChannelGuangBoInfos[DefaultGuangBoInfoIndex];
                }
                crtContent = _currentPlayingGuangBoInfo.Content;

                com.bribevex.Common.Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal
                    .Dispatch(crtContent);
                // Advances past the entry just sent and saves the index, so the next call, or the
                // next session via Init, continues from there.
                DefaultGuangBoInfoIndex++;

                com.bribevex.Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.DefaultGuangBoInfoIndex =
                    DefaultGuangBoInfoIndex;
                com.bribevex.Common.UnitySingletonPersistent<com.bribevex.SDK.UnitySDKManager>.Instance.GameRecord.Save();
            }
            else if (crtChannelType != GuangBoDefine.GuangBoChannelType.All)
            {
                // A UI tied to a specific channel ends the loop here, and its countdown is
                // removed.
                _currentPlayingGuangBoInfo = null;
                com.bribevex.Common.Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(ToString());
                return;
            }

            // Also reached when the channel is All but the list is empty; the countdown then runs
            // with empty text, so the loop retries each cycle until entries exist.
            com.bribevex.Common.StringUtils.GetStrWight(crtContent, "UI/Fonts/SimHei/SimHei", 20,
                delegate(int length)
                {
                    // The countdown is keyed by ToString(), the same key StopGuangBo and the
                    // channel branch remove.
                    com.bribevex.Common.Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(ToString(),
                        GuangBoCDTime(length) + GuangBoIntervalTime, delegate(int pTime)
                        {
                            // At zero the entry is released and the next one is chosen.
                            if (pTime <= 0)
                            {
                                _currentPlayingGuangBoInfo = null;
                                //播放下一个
                                QueuePlayGuangBo();
                            }

                            // When 3 seconds remain the column is hidden, leaving the interval gap
                            // before the next entry.
                            if (Math.Abs(pTime - GuangBoIntervalTime) < 0.1f)
                            {
                                com.bribevex.SDK.GameObjectHelper.SetActiveSilent(
                                    com.bribevex.Common.Singleton<com.bribevex.Context.UI.UIModel>.Instance.
                                        GuangBoColumn, false);
                            }
                        });
                }
            );
        }

        //外界请求播放广播
        public void PlayGuangBo()
        {
            // Works as a toggle: a call during playback stops it instead of restarting it.
            if (_isPlayingGuangBo)
            {
                StopGuangBo();
                return;
            }

            // Cancels any pending delayed start in this model's task group, so repeated calls
            // schedule only one.
            ManagerMediator.TaskQueueManager.StopGroup(ToString());
            ManagerMediator.TaskQueueManager.DelayAction(QueuePlayGuangBo, FirstGuangBoDelayTime, ToString());
        }

        //外界请求暂停广播
        public void StopGuangBo()
        {
            _currentPlayingGuangBoInfo = null;
            com.bribevex.Common.Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(ToString());
            com.bribevex.SDK.GameObjectHelper.SetActiveSilent(
                com.bribevex.Common.Singleton<com.bribevex.Context.UI.UIModel>.Instance.GuangBoColumn, false);
        }
    }
}
