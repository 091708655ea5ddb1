/*
 * Runs a prize turntable. A draw first plays a rewarded video. It then either asks the server for
 * a red packet or picks a weighted random prize, spins the wheel with DOTween, and applies the
 * prize when the spin ends. targetItem is set before each spin and read by ShowRewardPanel.
 * isTurntableRotating blocks the draw, close and claim buttons while a spin runs. baseData is the
 * shared turntable record: it holds daily, total and draw counts, the red-packet amount, and a
 * bonus of gold that can be claimed every TURNTABLE_REWARD_DRAWTIMES draws. Each change to it is
 * saved through ActivityModel.
 */
#region

using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace com.bribevex.Context.Game.Tower
{
    public class TurnTableUIView : TowerBaseUIView
    {
        [AutoUIInject("ContentPanel/TitlePanel/CloseBtn")] public EventTriggerListener CloseBtn;
        [AutoUIInject("ContentPanel/TurnTablePanel/CenterPoint")] public Transform CenterPoint;
        [AutoUIInject("ContentPanel/TurnTablePanel/PointerImg")] public Transform PointerImg;
        [AutoUIInject("ContentPanel/BottomPanel/DrawBtn")] public EventTriggerListener DrawBtn;

        [AutoUIInject("ContentPanel/BottomPanel/DrawTimesRewardPanel/ClaimBtn")]
        public EventTriggerListener ClaimBtn;

        /// <summary>
        /// Same path as ClaimBtn: the image on that button, whose sprite shows whether the bonus
        /// can be claimed.
        /// </summary>
        [AutoUIInject("ContentPanel/BottomPanel/DrawTimesRewardPanel/ClaimBtn")]
        public Image ClaimBtnImg;

        [AutoUIInject("ContentPanel/BottomPanel/DrawTimesRewardPanel/TimesUI/TipsTxt")]
        public LinkImageText TipsTxt;

        [AutoUIInject("ContentPanel/BottomPanel/DrawTimesRewardPanel/TimesUI/DrawGroup")]
        public Transform DrawGroup;

        [AutoUIInject("ContentPanel")] public Transform ContentPanel;

        [AutoUIInject("ContentPanel/BottomPanel/TipText")]
        public Text TipText;

        /// <summary>
        /// True spins the reward disc around CenterPoint; false spins PointerImg instead.
        /// </summary>
        private bool rotateTable = true;
        /// <summary>
        /// Full turns added to each spin before it stops on the target.
        /// </summary>
        private int rotateRounds = 3;
        private float rotateDuration = 3;
        /// <summary>
        /// Number of turntable rows, read when the view is created; it sets the slice angle.
        /// </summary>
        private int rewardElementCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateTurntable>();
        private TableTemplateTurntable targetItem;
        /// <summary>
        /// Degrees per slice, 360 / rewardElementCount; e.g. 8 rows give 45.
        /// </summary>
        private float elementAngle;
        private bool isTurntableRotating;
        private List<Image> drawTimesImgs = new List<Image>();
        private TurntableData baseData;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            DrawBtn.OnClickDelegate = (go, eventData) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // The daily limit is checked before the video, so a player at the limit only sees
                // the prompt.
                if (baseData.dailyCount >= ActivityModel.TURNTABLE_TIME_LIMIT)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.TheGoldCoinUpperLimit));
                    return;
                }
                if (!isTurntableRotating)
                {
                    //播放激励视频
                    IdiomSDKManager.ShowVideo(() => DrawClick(),() => { },"turntableDraw");
                }
            };
            CloseBtn.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                if (!isTurntableRotating)
                {
                    // Closing shrinks the panel over 0.3 s and sends the close signal only when
                    // the tween completes.
                    ContentPanel.DOScale(0f, 0.3f).OnComplete(() =>
                    {
                        Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                    });
                }
            };
            ClaimBtn.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                if (!isTurntableRotating)
                {
                    ClaimTimesReward();
                }
            };
            // Assigned after the handlers are set but before InitializeView; the handlers read it
            // at click time.
            baseData = Singleton<ActivityModel>.Instance.localActivityData.turntableData;
            InitializeView();
        }

        private void InitializeView()
        {
            GameObject targetObject = null;
            //圆盘奖励创建
            elementAngle = 360f / rewardElementCount;
            isTurntableRotating = false;
            int residueDegree = ActivityModel.TURNTABLE_TIME_LIMIT - baseData.dailyCount;
            TipText.text = ManagerMediator.TextDict.GetString(TextDictType.ResidueDegreeDes, residueDegree);
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTurntable>(rewardItem =>
            {
                // Places each prize clockwise from TemplateId 1 at 0 degrees; e.g. with 45-degree
                // slices, TemplateId 3 sits at -90.
                float rotateAngle = -elementAngle * (rewardItem.TemplateId - 1);
                // Prefabs load through a callback, so elements may appear after this method
                // returns.
                RInstancePrefabLoader.Load(ActivityModel.TurnTableRewardViewResourcesPath, true, CenterPoint, (isOK, resultObject) =>
                {
                    if (isOK)
                    {
                        targetObject = resultObject as GameObject;
                        targetObject.GetComponent<RewardElement>().InitializeView(rewardItem, Vector3.forward * rotateAngle);
                    }
                }, false);
                
            });
            //领取图片创建
            for (int i = 0; i < ActivityModel.TURNTABLE_REWARD_DRAWTIMES; i++)
            {
                // Marker images are added to drawTimesImgs in load order; RefreshDrawTimesReward
                // indexes all TURNTABLE_REWARD_DRAWTIMES of them, so it needs every image loaded.
                RInstancePrefabLoader.Load(ActivityModel.TurnTableTimesElementPath, true, DrawGroup, (isOK, resultObject) =>
                {
                    if (isOK)
                    {
                        targetObject = resultObject as GameObject;
                        var targetImg = targetObject.GetComponent<Image>();
                        drawTimesImgs.Add(targetImg);
                        if (i == ActivityModel.TURNTABLE_REWARD_DRAWTIMES - 1)
                        {
                            RefreshDrawTimesReward();
                        }
                    }
                }, false);
                //加一层图片懒加载，显示次数错乱
                ManagerMediator.TaskQueueManager.DelayAction(() => { RefreshDrawTimesReward(); }, 0.5f);
            }
        }

        private void RefreshDrawTimesReward()
        {
            // e.g. with a limit of 5 and 2 draws, the tip shows 3 and the first two markers are
            // lit; at 5 or more the tip switches to the claim text.
            int residueCount = ActivityModel.TURNTABLE_REWARD_DRAWTIMES - baseData.drawTimes;
            if (residueCount > 0)
            {
                LanguageManager.SetText(TipsTxt, string.Format(ManagerMediator.TextDict.GetString(TextDictType.TurnTableClaimTip),residueCount)); 
            }
            else
            {
                LanguageManager.SetText(TipsTxt, ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTitle));
            }
            for (int i = 0; i < ActivityModel.TURNTABLE_REWARD_DRAWTIMES; i++)
            {
                if (i < baseData.drawTimes)
                {
                    drawTimesImgs[i].transform.GetChild(0).gameObject.SetActiveSilent(true);
                }
                else
                {
                    drawTimesImgs[i].transform.GetChild(0).gameObject.SetActiveSilent(false);
                }
            }

            // The button sprite changes once enough draws have gathered to make the bonus
            // claimable.
            if (baseData.drawTimes < ActivityModel.TURNTABLE_REWARD_DRAWTIMES)
            {
                RSpriteLoader.SetSprite(ClaimBtnImg, SpriteId.Image_ZhuanPan_LingQu);
            }
            else
            {
                RSpriteLoader.SetSprite(ClaimBtnImg,SpriteId.Button_GuanQia1);
            }
        }

        private void DrawClick()
        {
            // Every third total draw can become a server-decided red packet instead of a random
            // prize.
            if (HasRedPacket())
            {
                RequestRedpacket();
            }
            else
            {
                StartRotate(GetRandomItem());
            }
        }

        private void RequestRedpacket()
        {
            // Marks the pending red packet before the request, so the record shows a red-packet
            // draw is in progress.
            baseData.isTurntableRedpacket = true;
            // The one-shot listener is added before the message is sent, so the response cannot
            // arrive unheard.
            Singleton<Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.TurntableRedpacketSignal
                .AddOnce(() =>
                {
                    if (baseData.redpacketNum / 100f < 0.5)
                    {
                        targetItem = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateTurntable>(5);
                        StartRotate(6);
                    }
                    else
                    {
                        targetItem = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateTurntable>(1);
                        StartRotate(2);
                    }
                });
            RedPacketHandleMessage.SendRedPackGainMsg();
        }

        private void StartRotate(int targetId)
        {
            Transform rotateTrans = null;
            Debug.Log($"TargetID:{targetId}");
            // Set before the tween starts and cleared only in its completion callback; the buttons
            // check it.
            isTurntableRotating = true;
            int rotateAngle;

            if (rotateTable)
            {
                // The disc turns the opposite way to the pointer, so the target slice still ends
                // under the pointer.
                rotateAngle = -GetRotateAngle(targetId);
                rotateTrans = CenterPoint;
            }
            else
            {
                rotateAngle = GetRotateAngle(targetId);
                rotateTrans = PointerImg.transform;
            }

            // Tweens eulerAngles toward the target z angle over rotateDuration seconds.
            DOTween.To(() => rotateTrans.eulerAngles, x => rotateTrans.eulerAngles = x, Vector3.forward * rotateAngle,
                rotateDuration).OnComplete(() =>
            {
                //目标ID展示
                isTurntableRotating = false;
                ShowRewardPanel();
            });
        }

        private void ClaimTimesReward()
        {
            // Only claimable once drawTimes reaches the threshold; otherwise the click does
            // nothing.
            if (baseData.drawTimes < ActivityModel.TURNTABLE_REWARD_DRAWTIMES)
            {
                return;
            }
            double reward = ActivityModel.TURNTABLE_REWARD_GOLD * Singleton<TowerModel>.Instance.CrtTopBaseReward;
            // Subtracts one threshold's worth instead of resetting to 0, so draws beyond it carry
            // over.
            baseData.drawTimes -= ActivityModel.TURNTABLE_REWARD_DRAWTIMES;
            SignalManager.ViewSignalManager.ChangeCoinSignal.Dispatch(reward);
            Singleton<ActivityModel>.Instance.SaveData();
            RefreshDrawTimesReward();
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
            {
                UIName = UIDefine.Name.ClaimItem, ShowParams = new object[] {ItemType.GOLD, reward, ClaimState.HasClaimed},
            });
        }

        private int GetRandomItem()
        {
            int targetId = -1;

            // Weighted pick over a 0 to 999 roll: e.g. weights 500, 300, 200 and a roll of 650
            // give running sums 500, then 800, which is greater than 650, so the second row wins.
            int rand = UnityEngine.Random.Range(0, 1000);
            int sum = 0;
            foreach (TableTemplateTurntable rewardItem in
                     ManagerMediator.DataManager.GetTable<TableTemplateTurntable>().Values)
            {
                sum += rewardItem.weight;

                if (sum > rand)
                {
                    targetItem = rewardItem;
                    targetId = rewardItem.TemplateId;
                    break;
                }
            }

            // If the weights sum to no more than the roll, this returns -1 and targetItem keeps
            // its previous value.
            return targetId;
        }

        private bool HasRedPacket()
        {
            // PlayerMoney is scaled by 100 before it is compared with the cap; at or above the
            // cap, no red packet is offered.
            if (Singleton<Game.RedPacket.RedPacketModel>.Instance.PlayerMoney * 100 >=
                ActivityModel.ACT_RED_PACKET_CASH_MONEY_MAX)
                return false;
            // Requires totalCount to be a multiple of 3 (0, 3, 6, ...) and a red packet to be
            // available.
            if (baseData.totalCount % 3 != 0 ||
                !Singleton<Game.RedPacket.RedPacketModel>.Instance.IsHaveRedCash)
                return false;
            return true;
        }

        private int GetRotateAngle(int itemIndex)
        {
            // e.g. 3 rounds, 45-degree slices and target 3 give 1080 - 90 = 990; the disc turns to
            // -990, which moves the slice placed at -90 to -1080, i.e. 0, under the pointer.
            return 0 + rotateRounds * 360 - Mathf.RoundToInt((itemIndex - 1) * elementAngle);
        }

        private void ShowRewardPanel()
        {
            ItemType type = GetTypeByID(targetItem.itemId);
            double reward = 0;
            // All three counters rise on every completed spin, whatever prize type comes up.
            baseData.drawTimes += 1;
            baseData.dailyCount += 1;
            baseData.totalCount += 1;
            int residueDegree = ActivityModel.TURNTABLE_TIME_LIMIT - baseData.dailyCount;
            TipText.text = ManagerMediator.TextDict.GetString(TextDictType.ResidueDegreeDes, residueDegree);
            Singleton<Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal
                .Dispatch(typeof(Turntable));
            switch (type)
            {
                case ItemType.GOLD:
                {
                    // Gold scales with the tower's current top base reward; e.g. a count of 2 and
                    // a base of 50 give 100.
                    reward = targetItem.count * Singleton<TowerModel>.Instance.CrtTopBaseReward;
                    SignalManager.ViewSignalManager.GetCoinShowSignal.Dispatch(reward, transform.position);
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                    {
                        UIName = UIDefine.Name.ClaimItem, ShowParams = new object[] {type, reward, ClaimState.HasClaimed},
                    });
                    break;
                }
                case ItemType.REDPACKET:
                {
                    Singleton<ActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;
                    //发完奖励服务器会给我发一个红包并打开,这里需要做个标记
                    Singleton<Game.RedPacket.RedPacketModel>.Instance.OpenRedPacketUIView(
                        Game.RedPacket.OpenRedPacketPanelType.HaveOpenPanel, baseData.redpacketNum / 100f);
                    // The new balance is the won amount in units of 100 plus the detail record's
                    // red-packet money; the pending flag and amount are then cleared for the next
                    // packet.
                    Singleton<Game.RedPacket.RedPacketModel>.Instance.SetPlayerMoney(baseData.redpacketNum / 100f +
                        Singleton<ActivityModel>.Instance.gameDetailData.RedpacketMoney);
                    baseData.isTurntableRedpacket = false;
                    baseData.redpacketNum = 0;
                    break;
                }
                case ItemType.FREETANK:
                {
                    reward = targetItem.count;
                    // Free tanks are added straight to the player's waiting count.
                    Singleton<TowerModel>.Instance.playerInfo.waitTwrCount += (int)targetItem.count;
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                    {
                        UIName = UIDefine.Name.ClaimItem, ShowParams = new object[] {type, reward, ClaimState.HasClaimed},
                    });
                    break;
                }
            }
            // Refreshes the bonus display and saves after any prize type, including types with no
            // case here.
            RefreshDrawTimesReward();
            Singleton<ActivityModel>.Instance.SaveData();
        }

        public static ItemType GetTypeByID(int id)
        {
            // Looks up the item table row for the given id and returns its type.
            return ManagerMediator.DataManager.GetTableData<TableTemplateItem>(id).ItemType;
        }
    }
}
