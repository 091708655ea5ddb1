/*
 * Runs a three-card draw panel for the red-packet activity. Init reads the saved draw data and the
 * game constants, lays out the cards and shows the panel. Refresh then uses the day's draw count
 * to choose between the free button, the video button and the limit notice. A draw goes through
 * PlayChouQu, PlayWenHao to allow card clicks, and ClickEvent to count, save and pick a weighted
 * result. PlayXuanZhong reveals that result, and OpenPai grants gold if it was won and refreshes
 * the panel. _data, baseData and _index are shared across these steps, so Init must run before any
 * of the others.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Tower;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
namespace com.bribevex.Context.Game.Activity
{
    public class OneDrawElementView : UIElementView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Close;
        [AutoUIInject("Panel/ChouQu")] public Animation ChouQu;
        [AutoUIInject("Panel/ChouQu/Text")] public Text ChouQuValue;
        [AutoUIInject("Panel/ChouQu/Elements/ChouQuBtn")] public EventTriggerListener ChouQuBtn;
        [AutoUIInject("Panel/ChouQu/Elements/Video")] public EventTriggerListener Video;
        /// <summary>
        /// The card arrays are used in step: index i refers to the same card in Elements, Shows,
        /// Icons, Names and Animators. The modulo-3 placement below expects exactly three cards.
        /// </summary>
        [AutoUIInject("Panel/ChouQu/Elements/Element?", 1, 3)] public EventTriggerListener[] ClickElements;
        [AutoUIInject("Panel/ChouQu/Elements/Element?", 1, 3)] public Image[] Elements;
        [AutoUIInject("Panel/ChouQu/Elements/Element?/Show", 1, 3)] public GameObject[] Shows;
        [AutoUIInject("Panel/ChouQu/Elements/Element?/Show/Icon", 1, 3)] public Image[] Icons;
        [AutoUIInject("Panel/ChouQu/Elements/Element?/Show/Name/Text", 1, 3)] public Text[] Names;
        [AutoUIInject("Panel/ChouQu/Elements/Element?", 1, 3)] public Animator[] Animators;
        [AutoUIInject("Panel/ChouQu/WenHaos")] public GameObject WenHaos;

        [AutoUIInject("Panel/ChouQu/ShangXian")] public GameObject ShangXian;
        [AutoUIInject("Panel/ChouQu/ShangXian/Content/TiaoJian")] public Text TiaoJian;
        [AutoUIInject("Panel/ChouQu/ShangXian/ZhuLi")] public EventTriggerListener ZhuLi;

        /// <summary>
        /// The row won by the latest draw. PlayXuanZhong sets it, and OpenPai reads it and then
        /// clears it, so null means no prize is pending.
        /// </summary>
        public TableTemplateMyRedPacketLuck _redPacketLuck;
        
        private PhoneChipSignData _data;
        private GameConstantsConfig _config;
        private PhoneChipLocalData baseData;
        
        private bool _isFree = false;
        /// <summary>
        /// The card the player clicked; PlayXuanZhong puts the won item on this card.
        /// </summary>
        private int _index;
        
        /// <summary>
        /// The amount passed to Init, shown in the opportunity text and on the money card.
        /// </summary>
        private float _money;
        
        public OneDrawElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Init(float money)
        {
            baseData = Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData;
            _data = Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData;
            _config = ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;

            _money = money;
            Refresh();
            ChouQuValue.text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketHuoDeOpportunity, money);
            // The starting layout before any draw puts empty on card 0, money on card 1 and gold
            // on card 2, all face down.
            SetEmpty(0);
            SetJinBi(2);
            SetMoney(1);
            SetPaiImage(true);
            GameObjectHelper.SetActiveSilent(Transform.gameObject, true);
        }

        public void Refresh()
        {
            // Example: if the free limit were 1 and the maximum 3, a count of 0 shows the free
            // button and counts 1 and 2 show the video button. A count of 3 shows ShangXian with
            // neither button.
            _isFree = _data.signLuckCount < ActivityModel.SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM;
            var isShow = _data.signLuckCount < ActivityModel.SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX;//最大抽取次数
            GameObjectHelper.SetActiveSilent(ShangXian, !isShow);
            GameObjectHelper.SetActiveSilent(ChouQuBtn.gameObject, isShow && _isFree);
            GameObjectHelper.SetActiveSilent(Video.gameObject, isShow && !_isFree);
            // Close comes back here after PlayChouQu has hidden it.
            GameObjectHelper.SetActiveSilent(Close.gameObject, true);
        }

        public void PlayChouQu()
        {
            SetPaiImage(true);
            ChouQu.Play("OneDrawChouQu");
            // Close stays hidden while the draw animation plays, until Refresh shows it again.
            GameObjectHelper.SetActiveSilent(Close.gameObject, false);
        }

        public void PlayWenHao()
        {
            // The cash-out click flag is set here and cleared again in ClickEvent.
            baseData.IsCashOutCanClick = true;
            ChouQu.Play("OneDrawChouQuWenHaoAnimation");
            
            // Moves the first two cards to fixed anchored positions for the question-mark stage;
            // the third card keeps its position.
            Elements[0].rectTransform.anchoredPosition = new Vector2(-215.7f, 0f);
            Elements[1].rectTransform.anchoredPosition = new Vector2(3.5f, 0f);
        }

        public void SetPai()
        {
            SetPaiImage(false);
        }

        public void SetPaiImage(bool isInit = true)
        {
            for (var i = 0; i < Elements.Length; i++)
            {
                // When isInit is true, this shows the sliced card back with the card contents
                // visible. When it is false, it clears the sprite, switches to Simple and hides
                // the contents. Animators are disabled in both cases, so a card's open animation
                // starts only from PlayXuanZhong.
                Elements[i].SetSprite(isInit ? SpriteId.Activity_Image_SegmentationBack : SpriteId.None);
                Elements[i].type = isInit ? Image.Type.Sliced : Image.Type.Simple;//牌翻转
                GameObjectHelper.SetActiveSilent(Shows[i], isInit);
                Animators[i].enabled = false;
            }
        }
        //牌被点击
        public void ClickEvent(int index)
        {
            _index = index;
            baseData.IsCashOutCanClick = false;
            ChouQu.Stop();
            GameObjectHelper.SetActiveSilent(WenHaos, false);
            // The count is increased and saved with the server time at the click, before the
            // result is chosen. Refresh after the draw therefore sees the new count.
            Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signLuckCount ++;
            //点击之后保存
            Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signLuckTime = ManagerMediator.SystemTimeManager.ServerTime;
            Singleton<ActivityModel>.Instance.SaveData();
            
            foreach (var element in Elements)
            {
                // Resets every card to unit scale before the reveal.
                element.transform.localScale = Vector2.one;
            }
            PlayXuanZhong(GetCashOutIndex());
        }

        public int GetCashOutIndex()
        {
            // -1 means no row has been picked yet. The || short-circuits, so no table lookup is
            // made while index is still -1.
            int index = -1;
            //设置ID and 百分比转 抽中的位置 当权重为0时排除
            while (index == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateMyRedPacketLuck>(index + 1).Weight <= 0)
            {
                // Weighted pick: with ints, Random.Range excludes the upper bound, so random falls
                // in 0..WeightTotle-1. Rows with positive weight add to a running sum until the
                // sum exceeds random. Example with weights 50, 30 and 20 and a total of 100:
                // random 65 gives sums of 50 and then 80, so the second row is chosen. The outer
                // loop draws again while nothing has been picked.
                int random = UnityEngine.Random.Range(0, TableTemplateMyRedPacketLuck.WeightTotle);

                int wight = 0;
                bool isDone = false;
                ManagerMediator.DataManager
                    .TableTemplatesForeach<TableTemplateMyRedPacketLuck>(tableRow =>
                    {
                        //排除权重为0
                        if (tableRow.Weight <= 0) return;
                    
                        wight += tableRow.Weight;
                        // isDone keeps the first match, while the foreach still visits the
                        // remaining rows.
                        if (!isDone && wight > random)
                        {
                            index = tableRow.TemplateId - 1; //索引是从0开始的 ID是从1开始  |-1
                            isDone = true;
                        }
                    });
            }

            return index;
        }
        //翻开牌
        public void PlayXuanZhong(int index)
        {
            // index is zero-based, so the row id is index + 1. If the row is absent, the cards
            // stay unrevealed and _redPacketLuck stays null.
            _redPacketLuck = ManagerMediator.DataManager.GetTableData<TableTemplateMyRedPacketLuck>(index + 1);
            if (_redPacketLuck == null)
            {
                return;
            }

            // The won item goes on the clicked card, and the other two cards get the remaining
            // kinds by rotating modulo 3. Example: _index 2 with GOLD puts gold on card 2, empty
            // on card 0 and money on card 1. Any ItemType other than EMPTY or GOLD is shown as
            // money.
            if (_redPacketLuck.ItemType == "EMPTY")
            {
                SetEmpty(_index);
                SetJinBi((_index + 1) % 3);
                SetMoney((_index + 2) % 3);
            }
            else if (_redPacketLuck.ItemType == "GOLD")
            {
                SetJinBi(_index);
                SetEmpty((_index + 1) % 3);
                SetMoney((_index + 2) % 3);
            }
            else
            {
                SetMoney(_index);
                SetEmpty((_index + 1) % 3);
                SetJinBi((_index + 2) % 3);
            }

            // Only the clicked card's animator is enabled, and its open animation restarts from
            // time 0.
            Animators[_index].enabled = true;
            Animators[_index].Play("OneDrawOpen", 0, 0);
        }

        private void SetJinBi(int index)
        {
            Icons[index].SetSprite(SpriteId.Activity_Image_JinBiDa, true);
            Names[index].text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketDaLiangJinBi);
            // Icon scale depends on the kind: 0.5 for gold, 1 for empty and 1.6 for money.
            Icons[index].transform.localScale = new Vector2(0.5f, 0.5f);
        }

        private void SetEmpty(int index)
        {
            Icons[index].SetSprite(SpriteId.Activity_Image_XieXieCanYu, true);
            Names[index].text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketThankEnjoy);
            Icons[index].transform.localScale = Vector2.one;
        }

        private void SetMoney(int index)
        {
            Icons[index].SetSprite(SpriteId.Activity_Image_Red, true);
            Names[index].text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketOneYuanTiXian, _money);
            Icons[index].transform.localScale = new Vector2(1.6f, 1.6f);

        }

        public void OpenPai()
        {
            // Only a gold win opens the claim UI. It passes the row's Count as a double along with
            // the OnlySingleRate state; other outcomes just reset the panel.
            if (_redPacketLuck!=null && _redPacketLuck.ItemType == "GOLD")
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.ClaimItem,
                    ShowParams = new object[]{ItemType.GOLD, (double)_redPacketLuck.Count, ClaimState.OnlySingleRate}
                });
            }

            // Clearing the result and refreshing the buttons prepares the panel for the next draw,
            // using the updated count.
            _redPacketLuck = null;
            Refresh();
        }

        public void CloseOneDraw()
        {
            GameObjectHelper.SetActiveSilent(Transform.gameObject, false);
        }
        
        /// <summary>
        /// A successful video starts the same draw as the free button does; a failed video leaves
        /// the panel unchanged.
        /// </summary>
        public void ShowVideo()
        {
            //看视频
            IdiomSDKManager.ShowVideo(ShowVideoSuccess, ShowVideoFail, "rewardSuccess", "cashoutOpportunity");
        }

        private void ShowVideoSuccess()
        {
            PlayChouQu();
        }
        
        public void ShowVideoFail()
        {
        }
       
    }
}
