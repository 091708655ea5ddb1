using UnityEngine;
using System;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.RedPacket;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK;
using com.bribevex.Activity;
using com.bribevex.nativecode;

namespace com.bribevex.Context.Game.RedPacket
{
    public class RedPacketModel : Singleton<RedPacketModel>, IModelSingleton
    {
        public bool IsInitSuccess = false;


        public RedPacketListener RedPacketListener = null;//监听器
        public long LastGetRedPacketTime = 0;
        public bool FirstRedPacketIsGet = false;


        private bool _isInit = false;
        public bool IsHaveRedCash = false;
        public bool IsHaveDrawRecord = false;
        public CashRecord LastCashRecord = null;
        public bool isOpenLog = false;
        public long LastClickRedOpenTime = 0;
        private long _curRedTriggerTime = 0;
        private long _lastCashADTime = 0;

        public float CurRedPacketInterval = 0f;
        private float _successRedPacketInterval = 0f;
        private float _failedRedPacketInterval = 0f;
        public float PlayerMoney = 0f;

        public bool IsHaveSub = false;

        public int CanGetCashLimit = 30;
        private float _waitOpenTriggerInterval = 30f;

        public int CloseRedPacketNums = 0;

        /**********代码变量**********/
        public Action CloseRedEnvelopeAction = null;
        public Action CloseHaveOpenAction = null;
        public Action WaitOpenAction = null;
        public Action OpenAction = null;

        #region model
        public void Init()
        {
            LoadData();
            ManagerMediator.AudioManager.SetMute(AudioManager.AudioSetType.Short, true);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            ManagerMediator.AudioManager.SetMute(AudioManager.AudioSetType.Short, false);
        }

        public void Clear()
        {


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
        public void LoadData()//从db加载存档
        {
            RoleSetting mRoleSetting = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            FirstRedPacketIsGet = mRoleSetting.FirstRedPacketIsGet;

        }


        public void SaveData()//保存存档到db
        {
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.FirstRedPacketIsGet = FirstRedPacketIsGet;
        }
        #endregion
        #region 逻辑
        public void MessageInit()
        {
#if !GAME_OPPO
            if (ConfigManager.AppInfoConfig.IsNextVersion()) return;
#endif
            if (MessageManager.Instance == null) return;
            CanGetCashLimit = IdiomSDKManager.GetRedValue();
            MessageManager.Instance.SetIsOpenLog(NativeCodeGlobalInterface.IsDebug());
            string rname = IdiomSDKManager.GetRedPackageName();
            MessageManager.Instance.SetFakerPackName(rname);
            MessageManager.Instance.Init(new RedPacketListenerCustom(), ConfigManager.AppInfoConfig.GetAppRedTime(), 10);

        }
        public void Init(RedPacketListener listener = null, float successRedPacketInterval = 50f, float failedRedPacketInterval = 30f)
        {
            if (_isInit) return;
            _isInit = true;
            _successRedPacketInterval = successRedPacketInterval;
            _failedRedPacketInterval = failedRedPacketInterval;
            RedPacketListener = listener;
            RedPacketHandleMessage.SendGetRedPackInfoMsg();
        }
        public void CheckRedPacket()
        {
            if (!_isInit)
            {
                return;
            }

            if (isOpenLog) Debug.Log("CheckRedEnvelope");
            if (IsHaveRedCash)
            {
                Debug.Log("isHaveRedCash");
                if (ManagerMediator.SystemTimeManager.ServerTime - _curRedTriggerTime > _waitOpenTriggerInterval * 1000)
                {
                    GetADHandler();
                    _curRedTriggerTime = ManagerMediator.SystemTimeManager.ServerTime;
                }
            }
            else
            {
                Debug.Log("is not HaveRedCash");
                _curRedTriggerTime = _lastCashADTime = ManagerMediator.SystemTimeManager.ServerTime;
                RedPacketHandleMessage.SendRedPackRandMsg();
            }
        }

        public void GetADHandler(bool isClick = false)
        {

            ShowWaitOpen(isClick);

        }

        public void RefreshState(bool isRefreshButton = true, bool isCanPlayRedPacketAnimation = true)
        {
            if (!_isInit)
            {
                return;
            }
            Singleton<RedPacketSignalManager>.Instance.ViewSignalManager.RedPacketMainUIRefreshSignal.Dispatch(new RedPacketButtonParameter
            {
                IsCanPlayRedPacketAnimation = isCanPlayRedPacketAnimation,
                IsRefreshButton = true
            });
        }


        public void ShowWaitOpen(bool isClick = false)
        {

            if (isClick)
            {
                OpenRedPacketUIView(OpenRedPacketPanelType.WaitOpenPanel);
                Singleton<TowerModel>.Instance.CleanNative();
            }
            RefreshState(false, !isClick);
        }




        public void SetPlayerMoney(float _num)
        {
            string playerId = PlayerPrefs.GetString("PlayerId", "");
            if (_num < 0)
            {
                PlayerMoney = PlayerPrefs.GetFloat(MessageManager.Instance.PlayerId + "PlayerMoney", 0);
            }
            else
            {
                PlayerMoney = _num;
                PlayerPrefs.SetFloat(MessageManager.Instance.PlayerId + "PlayerMoney", _num);
            }
            if (PlayerMoney * 100 >= ManagerMediator.ConfigManager.GameConstantsConfig.ACT_RED_PACKET_CASH_MONEY_MAX)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(VideoRedPacket));
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(LevelRedPacket));
            }
            Singleton<TowerSignalManager>.Instance.ViewSignalManager.TowerMainRedPacketMoneySignal.Dispatch(PlayerMoney);
        }

        #endregion

        #region 接口
        public void HandleRedPackInfoMsg(GCRedPackInfo gcRedPackInfo)
        {
            IsInitSuccess = true;
            IsHaveRedCash = gcRedPackInfo.redPackExist;
            CurRedPacketInterval = _failedRedPacketInterval;

            SetPlayerMoney(gcRedPackInfo.redPackTotal / 100f);
            MessageManager.Instance.PlayerId = gcRedPackInfo.id;
            if (MessageManager.Instance.IsOpenLog) Debug.Log("用户ID:" + MessageManager.Instance.PlayerId);
            PlayerPrefs.SetString("PlayerId", MessageManager.Instance.PlayerId + "");
            RedPacketHandleMessage.SendRedPackDrawRecordMsg(false);
            RefreshState();

            if (RedPacketListener != null)
            {
                RedPacketListener.onInitSuccess();
            }
        }

        public void HandleRedPackRanMsg(GCRedPackRand gcRedPackRand)
        {
            IsHaveRedCash = gcRedPackRand.redPackExist;
            if (gcRedPackRand.redPackExist)
            {
                CurRedPacketInterval = _successRedPacketInterval;
                ShowWaitOpen();
            }
            else
            {
                CurRedPacketInterval = _failedRedPacketInterval;
                NoRedPackCheck();
            }
        }

        public void HandleRedPackGainMsg(GCRedPackGain gcRedPackGain)
        {
            IsHaveRedCash = gcRedPackGain.redPackExist;
            if (Singleton<ActivityModel>.Instance.localActivityData.turntableData.isTurntableRedpacket)
            {
                Singleton<ActivityModel>.Instance.localActivityData.turntableData.redpacketNum = gcRedPackGain.amount;
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.TurntableRedpacketSignal.Dispatch();
            }
            else
            {

                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.PassLevelRedpacketSignal.Dispatch(gcRedPackGain.amount / 100f);


                SetPlayerMoney(gcRedPackGain.redPackTotal / 100f);
                ShowHaveOpen(gcRedPackGain.amount / 100f);
            }

        }
        public void HandleRedPackDrawRecordMessage(GCRedPackDrawRecord gcRedPackDrawRecord)
        {
            IsHaveDrawRecord = gcRedPackDrawRecord.recordExist;
            if (gcRedPackDrawRecord.recordExist)
            {
                if (LastCashRecord == null)
                {
                    LastCashRecord = new CashRecord();
                }
                System.DateTime utc = new System.DateTime(1970, 1, 1, 8, 0, 0);
                utc = utc.AddMilliseconds(gcRedPackDrawRecord.createTime);
                LastCashRecord.cashDate = utc.ToString();
                LastCashRecord.cashNum = gcRedPackDrawRecord.amount;
                LastCashRecord.cashID = gcRedPackDrawRecord.orderId;
                LastCashRecord.isShenHe = gcRedPackDrawRecord.completed;
                RefreshState();
            }
        }
        #endregion
        public void NoRedPackCheck()
        {
            LogManager.LogWarning("server return no have redpacket, request again");
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("NoRedCheckRedPackageByTime");
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("NoRedCheckRedPackageByTime", 10f, delegate (int pTime)
            {
                if (pTime <= 0)
                {
                    CheckRedPacket();
                }
            });
        }
        public void ShowHaveOpen(float moneyNum)
        {
            if (!Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.RedPacketMain))
            {
                OpenRedPacketUIView(OpenRedPacketPanelType.HaveOpenPanel, moneyNum);
            }
            Singleton<RedPacketSignalManager>.Instance.ViewSignalManager.RedPacketOpenHaveOpenPanelSignal.Dispatch(moneyNum);
            RefreshState();
        }

        #region UI
        public void OpenRedPacketUIView(OpenRedPacketPanelType type, float num = 0f)
        {
            if (type == OpenRedPacketPanelType.WaitOpenPanel && !IsHaveRedCash)
            {
                CheckRedPacket();
                return;
            }
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam {
                UIName = UIDefine.Name.RedPacketMain,
                ShowParams = new object[] { type, num }
            });
        }

        public void SetCloseRedPacketNums()
        {
            CloseRedPacketNums++;
            if (CloseRedPacketNums >= 3)
            {
                CloseRedPacketNums = 0;
                Singleton<TowerModel>.Instance.ShowInterstitialAd(null, null, "show", "closeRed");
            }
        }
        #endregion
        public void OpenRedPacketShowVideoSuccess()
        {
            PhoneChipLocalData phoneChipLocalData = Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData;
            PhoneChipServerData phoneChipServerData = Singleton<ActivityModel>.Instance.serverActivityData.phoneChipServerData;
            LogManager.LogWarning("showVideoSuccess");
            phoneChipLocalData.openRedPacketCount++;
            phoneChipLocalData.lastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Singleton<ActivityModel>.Instance.SaveData();
            GameConstantsConfig gameConstantsConfig = ManagerMediator.ConfigManager.GameConstantsConfig;
            phoneChipLocalData.haveChouJiangTimes =
                Math.Min(phoneChipLocalData.showVideoCount, gameConstantsConfig.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX)
                + Math.Min(phoneChipLocalData.openRedPacketCount / gameConstantsConfig.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM, gameConstantsConfig.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX)
                + gameConstantsConfig.PHONE_EVERYDAY_FREE_CHANCE_NUM
                - phoneChipServerData.phoneDrawCount;
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshPhoneChipIconSignal.Dispatch();
            RedPacketHandleMessage.SendRedPackGainMsg();
            if (Singleton<ActivityModel>.Instance.OpenRedPacketType == OpenRedPacketType.VideoRedPacket)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.VideoRedpacketSignal.Dispatch();
            }
            else if (Singleton<ActivityModel>.Instance.OpenRedPacketType == OpenRedPacketType.LevelRedPacket)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.LevelRedpacketSignal.Dispatch();
            }
            Singleton<ActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;

            Singleton<RedPacketModel>.Instance.CloseRedPacketNums = 0;
        }
    }
}
