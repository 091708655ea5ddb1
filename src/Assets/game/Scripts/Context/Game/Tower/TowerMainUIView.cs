/*
 * Drives the main tower-defense screen. It binds the top bar, the bottom shop and boost buttons,
 * the defense line and the red-packet button. When the screen is shown, it registers tutorial
 * steps, fills the counters and picks the first shop tank. Each frame, Update ticks the defense
 * line and, unless the model marks the game paused or ended, counts down the boost cooldown and
 * boost duration; it then recomputes the pause flag from window focus and the topmost UI. The
 * offered shop tank level and its price are cached in two fields that RefreshShopTank sets
 * together, and the purchase handlers read them, spend coins, raise the per-level buy count, save
 * and pick again.
 */
using DG.Tweening;
using System;
using DG.Tweening.Core;
using TMPro;

using com.bribevex.Common;

using UnityEngine;
using UnityEngine.UI;

using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;
using Spine.Unity;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.Activity;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Tower
{
    public class TowerMainUIView : TowerBaseUIView
    {
        /// <summary>
        /// Shared with the defense line through Defense.Init(this), and ticked from this view's
        /// Update instead of on its own.
        /// </summary>
        [AutoUIInject("Defense")]
        public DefenseElementView Defense;        // 底部防线

        [AutoUIInject("RedPacketButtonElementView")]
        public RedPacketButtonElementView RedPacketButtonView;

        //上下半场背景
        [AutoUIInject("bg1")]
        public Image bg1;             // 挂载点1
        [AutoUIInject("bg2")]
        public Image bg2;             // 挂载点2

        [AutoUIInject("Top/LevelNum/txLevelNum")]
        public Text LevelNum;

        //顶部数量展示
        [AutoUIInject("Top/CoinNum/Value")]
        public Text CoinNum;
        [AutoUIInject("Top/CoinNum/Icon")]
        public Transform CoinIcon;
        [AutoUIInject("Top/CoinNum/LocationPoint")]
        public Transform LocationPoint;

        [AutoUIInject("Top/MoneyNum/Value")]
        public Text MoneyNum;
        [AutoUIInject("Top/MoneyNum/Icon")]
        public Transform MoneyIcon;           //货币金钱特效点
        [AutoUIInject("Top/MoneyNum")]
        public EventTriggerListener RedPacket;           //点击货币

        [AutoUIInject("Top/SettingBtn")]
        public EventTriggerListener SettingBtn;          //设置按钮

        //商店等级坦克展示，合成购买
        [AutoUIInject("Bottom/WaitTwr")]
        public EventTriggerListener WaitTwr;
        [AutoUIInject("Bottom/WaitTwr/WaitCount/Value")]
        public TextMeshProUGUI txWaitCount;
        [AutoUIInject("Bottom/WaitTwr/Level/Value")]
        public Text txWaitLevel;
        [AutoUIInject("Bottom/WaitTwr/SpineMask/WaterSpine")]
        public SkeletonGraphic WaterSpine;    //水面
        [AutoUIInject("Bottom/WaitTwr/waterEffect")]
        public Transform waterEffect;         //水面特效

        [AutoUIInject("Bottom/btnShop")]
        public EventTriggerListener btnShop;  //商店按钮
        [AutoUIInject("Bottom/btnShop/RedDot")]
        public GameObject ShopRedDot;         //商店红点
        [AutoUIInject("Bottom/btnShop/ShopTip")]
        public GameObject ShopTip;            //商店提示

        [AutoUIInject("Bottom/BuyTank")]
        public EventTriggerListener BuyTank;  //购买按钮
        [AutoUIInject("Bottom/BuyTank/Tank")]
        public Image ShopTank;
        [AutoUIInject("Bottom/BuyTank/DiZuo")]
        public Image DiZuo;
        [AutoUIInject("Bottom/BuyTank/Price/Value")]
        public TextMeshProUGUI Price;
        [AutoUIInject("Bottom/BuyTank/Level/Value")]
        public LinkImageText Level;           //坦克等级

        [AutoUIInject("Bottom/btnJiaSu")]
        public EventTriggerListener btnJiaSu;//加速
        [AutoUIInject("Bottom/btnJiaSu/txCd")]
        public TextMeshProUGUI txJasuCd;
        [AutoUIInject("Bottom/btnJiaSu/spineJiasu")]
        public SkeletonGraphic spineJiasu;
        [AutoUIInject("Bottom/btnJiaSu/RedPoint")]
        public GameObject JiasuRedPoint;

        /// <summary>
        /// Resolved from the same node path as txWaitLevel, but as a LinkImageText; InitAfterShow
        /// writes the top tank's table freeTowerLevel into it.
        /// </summary>
        [AutoUIInject("Bottom/WaitTwr/Level/Value")]
        public LinkImageText TankLevel;

        [AutoUIInject("Bottom/btnZhuanPan")]
        public EventTriggerListener btnZhuanPan;//转盘

        [AutoUIInject("Bottom/WaitTwr/waterMask")]
        public Transform waterMask;

        [AutoUIInject("Bottom/WaitTwr/spineChuizi")]
        public SkeletonGraphic spineChuizi;

        [AutoUIInject("Top/MoneyNum/Cash")]
        public EventTriggerListener btnCash;

        /// <summary>
        /// Its Image material receives the _Center and _Silder values that the result methods
        /// drive.
        /// </summary>
        [AutoUIInject("ResultMaskCircle")]
        public Transform ResultMaskCircle;

        [AutoUIInject("ActivityButtons/ActivityTip")]
        public ActivityTip ActivityTip;

 
        /// <summary>
        /// Starts true so focus does not pause the game before the first OnApplicationFocus call;
        /// DetectionPause reads it every frame.
        /// </summary>
        bool isFocus = true;
        /// <summary>
        /// 1-based level of the tank offered by the quick-buy button, indexed as level - 1 into
        /// TankDataList and shopBuyNum. It stays zero until RefreshShopTank runs, so
        /// RefreshTankPrice depends on that call coming first.
        /// </summary>
        private int randomShopTankLevel;
        /// <summary>
        /// Cost of the offered tank at its current buy count. RefreshPriceState and both purchase
        /// paths compare coins against this cached value rather than recomputing it.
        /// </summary>
        private double price;

        /// <summary>
        /// Runs once after the view is shown. AddGuide comes before Defense.Init, and
        /// RefreshShopTank must run before any purchase because it sets both randomShopTankLevel
        /// and price.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            ContextEntranceUtils.CanShellDestory = true;
            // Input.multiTouchEnabled is a global Unity setting, so single-touch stays in force
            // for every screen after this one, not only here.
            Input.multiTouchEnabled = false;

            AddGuide();
            Defense.Init(this);

            ReflushCrtPassRedPacketCount(Model.CrtPassRedPacketCount);

            RedPacketInit();
            // Refresh comes right after Init, with animation off and button refresh on, so the
            // button shows its current state without playing the red-packet animation on entry.
            RedPacketButtonView.Refresh(new RedPacketButtonParameter()
            {
                IsCanPlayRedPacketAnimation = false,
                IsRefreshButton = true
            });
            SetRedPacketMoney(Singleton<RedPacketModel>.Instance.PlayerMoney);

            Singleton<RedPacket.RedPacketModel>.Instance.CheckRedPacket();

            //开局商人坦克
            RefreshShopTank();

            // Shows the freeTowerLevel column of the table row keyed by the highest tank level,
            // not that level itself.
            TankLevel.text = ManagerMediator.DataManager.GetTableData<TableTemplateTower>(Model.GetTopLevelTank()).freeTowerLevel.ToString();

            RefreshMusicState();

            AllSDKManager.InitSDK();
        }

        /// <summary>
        /// Only starts the background music when the saved setting is on; with music off it stops
        /// nothing.
        /// </summary>
        public void RefreshMusicState()
        {
            if (ManagerMediator.GameRecord.System.IsMusicOn)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Bgm);
            }
        }

        /// <summary>
        /// 更新货币数量
        /// </summary>
        /// <param name="moneyNum"></param>
        public void SetRedPacketMoney(float moneyNum)
        {
            MoneyNum.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, moneyNum); ;
        }

        /// <summary>
        /// Unity message that only records focus; DetectionPause turns it into a pause on the next
        /// Update.
        /// </summary>
        private void OnApplicationFocus(bool focus)
        {
            isFocus = focus;
            Debug.Log("OnApplicationFocus:" + focus.ToString());
        }

        /// <summary>
        /// DetectionPause runs last, so a pause detected in this frame stops the timers only from
        /// the next frame on. Defense.Update runs even while the game is paused or ended.
        /// </summary>
        private void Update()
        {
            Defense.Update();
            if (!Model.isGamePause && !Model.isGameEnd)
            {
                JiaSuTimer();
                JiaSuHoldTimer();
            }

            // The water mask is visible only while this screen or the guide is topmost.
            waterMask.gameObject.SetActive(Model.TopUIName == UIDefine.Name.TowerMain || Model.TopUIName == UIDefine.Name.Guide);

            DetectionPause();
        }

        /// <summary>
        /// 监测游戏暂停
        /// </summary>
        public void DetectionPause()
        {
            // Losing focus pauses regardless of UI. With focus, any topmost UI other than
            // TowerMain pauses the game, including Guide, so the guide overlay stops the boost
            // timers while the water mask stays visible.
            if (isFocus == false)
            {
                Model.isGamePause = true;
                return;
            }
            UIDefine.Name curUIName = Model.TopUIName;
            switch (curUIName)
            {
                case UIDefine.Name.TowerMain:
                    Model.isGamePause = false;
                    break;
                default:
                    Model.isGamePause = true;
                    break;
            }
        }

        public void RedPacketInit()
        {
            RedPacketButtonView.Init();
        }

        public void RefreshRedPacket(RedPacketButtonParameter parameter)
        {
            RedPacketButtonView.Refresh(parameter);
        }

        /// <summary>
        /// Needs at least two sprite ids: index 0 goes to the first background and index 1 to the
        /// second; further entries are ignored.
        /// </summary>
        public void SetBgSprites(SpriteId[] spriteIds)
        {
            RSpriteLoader.SetSprite(bg1, spriteIds[0]);
            RSpriteLoader.SetSprite(bg2, spriteIds[1]);
        }

        /// <summary>
        /// 刷新商店坦克(DiZuo指坦克底座)
        /// </summary>
        public void RefreshShopTank()
        {
            // The level is picked first because the sprites, level label and price below all key
            // off randomShopTankLevel.
            randomShopTankLevel = GetRandomTankLevel();
            TableTemplateTower data = ManagerMediator.DataManager.GetTableData<TableTemplateTower>(randomShopTankLevel);
            Level.text = randomShopTankLevel.ToString();
            RSpriteLoader.SetSprite(ShopTank, data.towerSprite);
            RSpriteLoader.SetSprite(DiZuo, data.bgSprite);

            RefreshTankPrice();
        }

        /// <summary>
        /// 刷新坦克价格
        /// </summary>
        public void RefreshTankPrice()
        {
            // The price grows with how many times this level was bought from the shop, using the
            // level's base price and increase ratio; the index is level - 1 because levels start
            // at 1.
            price = Model.CalTankPriceByCount(Model.TankDataList[randomShopTankLevel - 1].basePrice, Model.playerInfo.shopBuyNum[randomShopTankLevel - 1], Model.TankDataList[randomShopTankLevel - 1].priceIncRatio);
            Price.text = StringUtils.ToLargeNum(price);
            RefreshPriceState();
        }

        /// <summary>
        /// 刷新坦克购买状态
        /// </summary>
        public void RefreshPriceState()
        {
            // Red when the player cannot afford the cached price, white otherwise; the shop red
            // dot is refreshed in the same call.
            if (Model.playerInfo.Coin < price)
                Price.color = Color.red;
            else
                Price.color = Color.white;
            RefreshShopRedDot();
        }

        /// <summary>
        /// 随机获取坦克等级
        /// </summary>
        /// <returns></returns>
        public int GetRandomTankLevel()
        {
            // Not random: returns the highest level in a band below the top tank that the player
            // can afford, or the band's upper end when none is affordable. Example: a top tank of
            // 10 gives a band from 6 down to 1; with coins for level 5 but not 6 the loop returns
            // 5, and with coins for none it returns 6.
            int topTankLevel = Model.GetTopLevelTank();
            // A top tank below 2, including zero, always offers level 1 without any price check.
            if (topTankLevel < 2)
            {
                return 1;
            }
            // Tops from 2 to 6 only consider levels 2 and 1.
            if (topTankLevel < 7)
            {
                for (int i = 2; i >= 1; i--)
                {
                    var _price = Model.CalTankPriceByCount(Model.TankDataList[i - 1].basePrice, Model.playerInfo.shopBuyNum[i - 1], Model.TankDataList[i - 1].priceIncRatio);
                    if (Model.playerInfo.Coin >= _price)
                    {
                        return i;
                    }
                }
                return 2;
            }
            else if (topTankLevel < 66)
            {
                // Tops from 7 to 65 start four levels below the top.
                for (int i = topTankLevel - 4; i >= 1; i--)
                {
                    var _price = Model.CalTankPriceByCount(Model.TankDataList[i - 1].basePrice, Model.playerInfo.shopBuyNum[i - 1], Model.TankDataList[i - 1].priceIncRatio);
                    if (Model.playerInfo.Coin >= _price)
                    {
                        return i;
                    }
                }
                return topTankLevel - 4;
            }
            else
            {
                // Tops of 66 and above start at the top level itself, so the offer can match the
                // best tank owned.
                for (int i = topTankLevel; i >= 1; i--)
                {
                    var _price = Model.CalTankPriceByCount(Model.TankDataList[i - 1].basePrice, Model.playerInfo.shopBuyNum[i - 1], Model.TankDataList[i - 1].priceIncRatio);
                    if (Model.playerInfo.Coin >= _price)
                    {
                        return i;
                    }
                }
                return topTankLevel;
            }
        }

        /// <summary>
        /// Opens the money screen after the button sound.
        /// </summary>
        public void OpenCashEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.MoneyMain });
        }
        /// <summary>
        /// 商店
        /// </summary>
        public void ShopEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // The shop button stays locked behind a prompt until the guide group index reaches 5.
            if(Singleton<GuideManager>.Instance.curGroupIndex < 5)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.FuncLock));
                return;
            }
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                new CommandParam() { UIName = UIDefine.Name.TankShop });
        }

        /// <summary>
        /// Opens the shop without the guide lock check, so guide group 4 can open it through its
        /// step callback.
        /// </summary>
        private void GuideShopCallBack()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                new CommandParam() { UIName = UIDefine.Name.TankShop });
        }

        /// <summary>
        /// 更新商店红点
        /// </summary>
        public void RefreshShopRedDot()
        {
            ShopRedDot.SetActiveSilent(Model.IsShowShopRedDot());
        }

        /// <summary>
        /// 随机购买坦克
        /// </summary>
        public void BuyTankEvent()
        {
            // The sound plays even when the purchase is then refused.
            ManagerMediator.AudioManager.PlayAudio(AudioId.BuyTank);
          
            // Compares against the cached price, so the amount shown on the button is the amount
            // charged.
            if (Singleton<TowerModel>.Instance.playerInfo.Coin < price)
            {
                ShowMoreGoldView();
                return;
            }

            // Coins are checked before slots, so a player short of both sees the more-gold screen
            // rather than the no-slot prompt.
            if (Singleton<TowerModel>.Instance.IsHaveEmptyPos())
            {
                // Order: spawn the tank, charge the price, raise this level's buy count (which
                // raises its next price), refresh the gift red dot, save, then pick the offer
                // again for the new coin total.
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.BuyTankSignal.Dispatch(randomShopTankLevel, CreatTowerType.QuickBuy);
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.ChangeCoinSignal.Dispatch(-price);
                Singleton<TowerModel>.Instance.playerInfo.shopBuyNum[randomShopTankLevel - 1] += 1;
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
                Singleton<TowerModel>.Instance.SaveData();
                
                RefreshShopTank();
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoPosForTank));
            }
        }

        /// <summary>
        /// 获取通关红包
        /// </summary>
        public void GetCrtPassRedPacketEvent()
        {
            // Each successful claim uses up one cleared-stage red packet. The count drops only
            // when ShowVideoRedPacket returns true; otherwise a wait prompt shows and the count
            // stays.
            if (Model.CrtPassRedPacketCount > 0)
            {
                // The open type is set even when ShowVideoRedPacket then returns false.
                Singleton<ActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.VideoRedPacket;
                if (Model.ShowVideoRedPacket())
                {
                    Model.CrtPassRedPacketCount--;
                }
                else
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.WaitRedPacket));
                }
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.FightRedLack));
            }
        }

        /// <summary>
        /// Same purchase steps as BuyTankEvent, registered as the callback for the buy step of
        /// guide group 5.
        /// </summary>
        private void GuideBuyTankCallBack()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.BuyTank);

            if (Singleton<TowerModel>.Instance.playerInfo.Coin < price)
            {
                ShowMoreGoldView();
                return;
            }

            if (Singleton<TowerModel>.Instance.IsHaveEmptyPos())
            {
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.BuyTankSignal.Dispatch(randomShopTankLevel, CreatTowerType.QuickBuy);
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.ChangeCoinSignal.Dispatch(-price);
                Singleton<TowerModel>.Instance.playerInfo.shopBuyNum[randomShopTankLevel - 1] += 1;
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
                Singleton<TowerModel>.Instance.SaveData();
                RefreshShopTank();
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoPosForTank));
            }
        }

        /// <summary>
        /// 设置
        /// </summary>
        public void SettingEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.Setting });
        }

        /// <summary>
        /// Opened whenever a purchase lacks coins.
        /// </summary>
        public void ShowMoreGoldView()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.MoreGold });
        }

        public void JiaSuEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

            // The skill screen opens only once the cooldown has run out; during cooldown a tap
            // just plays the sound.
            if (Model.skillCdTime <= 0)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam() { UIName = UIDefine.Name.Skill });
            }
        }

        /// <summary>
        /// Called each unpaused frame. The label shows the whole seconds left before this frame's
        /// deltaTime is subtracted, so the cooldown can end slightly below zero, which counts as
        /// ready.
        /// </summary>
        public void JiaSuTimer()
        {
            if (Model.skillCdTime > 0)
            {
                txJasuCd.text = SystemTimeManager.GetTimeDayHourMinuteSecondFormat((int)Model.skillCdTime);
                Model.skillCdTime -= Time.deltaTime;
                // Checking the current animation first makes the switch happen once per transition
                // instead of reinitialising the skeleton every frame.
                if (spineJiasu.startingAnimation == "time_1")
                {
                    spineJiasu.startingAnimation = "time_2";
                    spineJiasu.Initialize(true);
                }
                JiasuRedPoint.gameObject.SetActive(false);
            }
            else
            {
                if (spineJiasu.startingAnimation == "time_2")
                {
                    spineJiasu.startingAnimation = "time_1";
                    spineJiasu.Initialize(true);
                }
                JiasuRedPoint.gameObject.SetActive(true);
                RectTransformHelper.MakeGrey(spineJiasu.rectTransform, false);
            }
            // Uses the value after subtraction, so the label hides on the frame the cooldown
            // crosses zero.
            txJasuCd.gameObject.SetActive(Model.skillCdTime > 0);
        }

        //显示活动提示
        public void ShowActivityTip(ActivityTipInfo tipInfo)
        {
            ActivityTip.Reset(tipInfo);
        }

        /// <summary>
        /// 加速计时器
        /// </summary>
        public void JiaSuHoldTimer()
        {
            // The boost duration counts down only while unpaused. Once it reaches zero or below,
            // the speed rate is forced back to 1 and the duration is clamped to 0 on every frame
            // after.
            if (Model.skillHoldTime > 0)
            {
                Model.skillHoldTime -= Time.deltaTime;
            }
            else
            {
                Model.speedRate = 1;
                Model.skillHoldTime = 0;
            }
        }

        /// <summary>
        /// 引导数组
        /// </summary>
        public void AddGuide()
        {
            // Registers tutorial steps by group. Groups 1 and 3 point at the waiting tower, with
            // two steps and one step. Group 2 has one step with no target. Group 4 has two steps
            // on the shop button, and group 5 has one on the buy button. The delegates call the
            // highlighted button's action, using the guide-only variants for the shop and the
            // purchase.
            Singleton<GuideManager>.Instance.AddGuideData(1, new GuideStep(1, 1, 1, true, WaitTwr.transform,
               true, Vector3.zero, new Vector3(0.1f, -0.1f, 0), ManagerMediator.TextDict.GetString(TextDictType.Guide1_1), delegate { Defense.WaitTwrEvent(); }));
            Singleton<GuideManager>.Instance.AddGuideData(1, new GuideStep(1, 2, 1, true, WaitTwr.transform,
               true, Vector3.zero, new Vector3(0.1f, -0.1f, 0), ManagerMediator.TextDict.GetString(TextDictType.Guide1_2), delegate { Defense.WaitTwrEvent(); }));
            Singleton<GuideManager>.Instance.AddGuideData(2, new GuideStep(2, 1, 1, true, null,
                     true, Vector3.zero, Vector3.zero, ManagerMediator.TextDict.GetString(TextDictType.Guide2_1)));
            Singleton<GuideManager>.Instance.AddGuideData(3, new GuideStep(3, 1, 1, true, WaitTwr.transform,
               true, Vector3.zero, new Vector3(0.1f, -0.1f, 0), ManagerMediator.TextDict.GetString(TextDictType.Guide3_1), delegate { Defense.WaitTwrEvent(); }));
            Singleton<GuideManager>.Instance.AddGuideData(4, new GuideStep(4, 1, 1, true, btnShop.transform,
                      true, Vector3.zero, new Vector3(0.1f, -0.1f, 0), ManagerMediator.TextDict.GetString(TextDictType.Guide4_1), delegate { GuideShopCallBack(); }));
            Singleton<GuideManager>.Instance.AddGuideData(4, new GuideStep(4, 2, 1, true, btnShop.transform,
                      true, Vector3.zero, Vector3.zero, ManagerMediator.TextDict.GetString(TextDictType.Guide4_2)));
            Singleton<GuideManager>.Instance.AddGuideData(5, new GuideStep(5, 1, 1, true, BuyTank.transform,
                 true, Vector3.zero, new Vector3(0.1f, -0.1f, 0), ManagerMediator.TextDict.GetString(TextDictType.Guide5_1), delegate { GuideBuyTankCallBack(); }));
        }

        //刷新当前穿越通关红包
        public void ReflushCrtPassRedPacketCount(int count, bool isAdd = false)
        {
            // With isAdd set, the counter text changes only when Defense.MoveToBattleRedPacket
            // invokes its callback, so the new count appears after that move; otherwise it updates
            // at once. The text reads "count/limit", so a count of 2 with a limit of 5 shows
            // "2/5".
            if (isAdd == true)
            {
                Defense.MoveToBattleRedPacket(() =>
                {
                        Defense.txCrtRedPacketCount.text = string.Format("{0}/{1}", count, ManagerMediator.DataManager.ConfigManager.GameConstantsConfig.CRT_DROP_RED_PACKET_MAX_LIMIT);
                });
            }
            else
            {
                Defense.txCrtRedPacketCount.text = string.Format("{0}/{1}", count, ManagerMediator.DataManager.ConfigManager.GameConstantsConfig.CRT_DROP_RED_PACKET_MAX_LIMIT);
            }
        }

        #region 结算
        /// <summary>
        /// 结算
        /// </summary>
        public void ShowResultAni()
        {
            // Shows the mask and centres its circle on the base. The base's world position goes to
            // screen space through the UI camera, then to a local point in this view's rect.
            ResultMaskCircle.gameObject.SetActiveSilent(true);

            Vector3 worldPos = Singleton<UIModel>.Instance.UI2DCamera.WorldToScreenPoint(Defense.Jidi.transform.position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(), worldPos, Singleton<UIModel>.Instance.UI2DCamera, out Vector2 pos);
            // The centre is raised by 65 local units above the base's point.
            ResultMaskCircle.GetComponent<Image>().material.SetVector("_Center", new Vector4(pos.x, pos.y + 65, 0, 0));
            float radio = 1500;
            // Tweens the material's _Silder from 1500 down to 130 over 0.5 seconds. The getter
            // always returns the local start value, because the setter writes only to the
            // material.
            DOTween.To(() => radio, value => ResultMaskCircle.GetComponent<Image>().material.SetFloat("_Silder", value), 130, 0.5f);
        }

        /// <summary>
        /// 结算结束
        /// </summary>
        public void ShowResultEnd(Action _callBack)
        {
            float radio = 130;
            // Continues from 130 down to 0 over 0.3 seconds, then calls the callback if one was
            // given; the mask stays active until HideResultMask.
            DOTween.To(() => radio, value => ResultMaskCircle.GetComponent<Image>().material.SetFloat("_Silder", value), 0, 0.3f).OnComplete(() =>
            {
                if (_callBack != null)
                    _callBack();
            });
        }

        public void HideResultMask()
        {
            ResultMaskCircle.gameObject.SetActiveSilent(false);
        }
        #endregion
    }
}
