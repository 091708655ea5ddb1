/*
 * Drives the running game through GameFixture clicks, typed input and stepped frames to test red
 * packets, the cash-out form, the daily gold, video red packet and phone chip activities, the
 * server gift and the newer award. Each test checks what the UI text shows, what the models hold
 * and what the server replied, reading replies back from the fixture's log. The
 * [Collection("game")] attribute makes xUnit run these tests one at a time on one shared
 * GameFixture, so whatever one test leaves open or changed is seen by the next. For that reason
 * the constructor closes a red packet left open and zeroes the open time, and Dispose puts back
 * the three values captured by the field initializers. Tests that change saved activity data
 * restore those fields themselves and call SaveData. They also build a new ActivityModel to check
 * that a change reached more than the live instance.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using com.bribevex;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using static Game.Tests.GameFixture;

namespace Game.Tests
{
    /// <summary>
    /// Red packets, the cash-out, the activity icons and panels, and the server's refusals, through the running game.
    /// </summary>
    [Collection("game")]
    public class ActivityTests : IDisposable
    {
        /// <summary>
        /// Path prefix of the cash-out form inside RedPacketMain; Fill and the submit and close
        /// clicks append a control name to it.
        /// </summary>
        private const string Form = "RedPacketMain/Panel/FillInfoPanel/FillInfoPanel/";
        // a seed whose first Range(0, 100) and Range(0, 1000) fall on the gold rows of my_red_packet_luck and daily_gold
        private const int GoldSeed = 17;

        // the server's text for its refusal (409 in wrong_text_dict)
        private const string UsedUp = "今日次数已用完";

        private readonly GameFixture game;
        /// <summary>
        /// Both models come from Singleton&lt;...&gt;.Instance, and tests write their fields
        /// directly to steer the game into the branch under test.
        /// </summary>
        private readonly RedPacketModel redPacket = Singleton<RedPacketModel>.Instance;
        private readonly ActivityModel activity = Singleton<ActivityModel>.Instance;
        // what a test may set to reach a branch, put back after it
        private readonly long lastOpen = Singleton<RedPacketModel>.Instance.LastClickRedOpenTime;
        private readonly int cashLimit = Singleton<RedPacketModel>.Instance.CanGetCashLimit;
        /// <summary>
        /// Captured before any test runs its body, so the refusal test can expect this threshold in
        /// its tip text and Dispose can put it back after OpenForm sets it to 0.
        /// </summary>
        private readonly int tier = Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData.moneyLevels[3];

        public ActivityTests(GameFixture game)
        {
            this.game = game;
            // Field initializers run before this body, so lastOpen already holds the value from
            // before the zeroing, and Dispose restores it.
            redPacket.LastClickRedOpenTime = 0;
            // a red packet another test left open is closed as a player would, which runs the next check
            if ((Singleton<UIModel>.Instance.GetActiveUILoadState(UIDefine.Name.RedPacketMain)?.UIView as RedPacketMainUIView)?.OpenedPanel.activeSelf == true)
            {
                game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
            }
        }

        /// <summary>
        /// xUnit calls this after each test, pass or fail, so these three values come back even
        /// when an assertion stops a test early; anything else a test changes is restored only if
        /// the test reaches its own restoring lines.
        /// </summary>
        public void Dispose()
        {
            redPacket.LastClickRedOpenTime = lastOpen;
            redPacket.CanGetCashLimit = cashLimit;
            activity.localActivityData.phoneChipLocalData.moneyLevels[3] = tier;
        }

        /// <summary>
        /// Expected strings come from ManagerMediator.TextDict with the same arguments, so
        /// assertions compare against the dictionary entry rather than fixed wording.
        /// </summary>
        private static string Text(TextDictType type, params object[] args)
        {
            return ManagerMediator.TextDict.GetString(type, args);
        }

        /// <summary>
        /// A property read on each call, so a wait lambda sees coins added after the wait began.
        /// </summary>
        private static double Coin => Singleton<TowerModel>.Instance.playerInfo.Coin;

        /// <summary>
        /// Callers take this count before a click and wait for it to rise, so an older matching
        /// line cannot end the wait.
        /// </summary>
        private int Count(string part)
        {
            return game.Log.Count(line => line.Contains(part));
        }

        // a field of the last reply to action, e.g. Reply("redPackGain", "redPackTotal")
        private string Reply(string action, string field)
        {
            // Takes the last log line containing "->action{" and captures the field's value up to
            // the next comma, quote or brace, skipping an opening quote: "redPackTotal":"350",
            // gives 350 and "success":true gives true. Last throws when no line matches.
            return Regex.Match(game.Log.Last(line => line.Contains("->" + action + "{")), "\"" + field + "\":\"?([^,\"}]*)").Groups[1].Value;
        }

        // clicks path and waits for the prompt text
        private void Prompts(string path, string text)
        {
            int before = Count("Prompt: " + text);
            game.Click(path);
            // Ends only when a new prompt with exactly this text is logged; a click that shows
            // another prompt, or none, does not satisfy it.
            game.Until(() => Count("Prompt: " + text) > before);
        }

        // a red packet opened from the HUD once the server has one; the opened panel stays up
        private void GainPacket(string icon = "TowerMain/RedPacketButtonElementView/GetAD/Icon")
        {
            // Waits for IsHaveRedCash before the icon is clicked, since the video icon otherwise
            // only prompts WaitRedPacket, as the limits test shows.
            game.Until(() => redPacket.IsHaveRedCash);
            int gains = Count("->redPackGain");
            game.Click(icon);
            game.Click("RedPacketMain/Panel/WaitOpenPanel/OpenBtn");
            // Done on a new redPackGain reply; two more frames are then stepped before the caller
            // reads the opened panel.
            game.Until(() => Count("->redPackGain") > gains);
            game.Frames(2);
        }

        // MoneyMain's first tier to the form, its threshold at 0 and some money from the server
        private void OpenForm()
        {
            // A packet is gained only when the balance is zero or less, and its panel is closed so
            // the HUD money button can be reached.
            if (redPacket.PlayerMoney <= 0)
            {
                GainPacket();
                game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
            }
            // Both the cash limit and the first tier's threshold go to 0, so any positive balance
            // passes the tier check; Dispose restores both.
            redPacket.CanGetCashLimit = activity.localActivityData.phoneChipLocalData.moneyLevels[3] = 0;
            game.Click("TowerMain/Top/MoneyNum");
            game.Click("MoneyMain/Panel/TiXianPanel/Moneys/Money0");
            game.Click("MoneyMain/Panel/TiXianPanel/TiXianBtn");
            // Twenty frames for the form to come up before Fill looks for its inputs with Shown.
            game.Frames(20);
        }

        // back on the first quick tier, as MoneyMain opens at first, then closed
        private void CloseMoneyMain()
        {
            game.Click("MoneyMain/Panel/KuaiSu/JinE");
            game.Click("MoneyMain/Panel/Back");
        }

        private void Fill(string phone)
        {
            // Account and name are the same in every call; only the phone differs between the
            // accepted and the refused cases.
            EngineHost.Type(game.Shown(Form + "InputAcount"), "pay@example.com");
            EngineHost.Type(game.Shown(Form + "InputName"), "张三");
            EngineHost.Type(game.Shown(Form + "InputPhone"), phone);
        }

        // a jump through the GM panel to level, its other fields emptied (no level empties it too), then the 3 s big level change
        private void JumpTo(string level)
        {
            game.Click("TowerMain/Defense/btnGM");
            game.TypeGm("", "", level);
            game.Frames(100);
        }

        // the newer award through the main screen's activity tip, as it shows after every third pass
        private void OpenNewerAward()
        {
            activity.gameDetailData.lastTipActivityID = (int)ActivityType.NewerAward - 1;
            activity.ShowTip();
            game.Click("TowerMain/ActivityButtons/ActivityTip/GoButton");
            game.Until(() => IsOpen(UIDefine.Name.NewerAwardMain));
        }

        [Fact]
        public void HudRedPacketOpensAndShowsTheServersBalance()
        {
            GainPacket();

            // redPackTotal is in hundredths: 350 gives 3.5, which must equal PlayerMoney and
            // appear in the RedPacketBalance text, and after closing in the HUD's Yuan text.
            float total = int.Parse(Reply("redPackGain", "redPackTotal")) / 100f;
            Assert.Equal(total, redPacket.PlayerMoney);
            Assert.Equal(Text(TextDictType.RedPacketBalance, total), game.Find("RedPacketMain/Panel/OpenedPanel/MoneyNum").GetComponent<Text>().text);
            game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
            Assert.Equal(Text(TextDictType.Yuan, total), game.Find("TowerMain/Top/MoneyNum/Value").GetComponent<Text>().text);
        }

        [Fact]
        public void CashOutWithTheFormFilledPaysTheBalanceOut()
        {
            OpenForm();
            Fill("13800138000");
            // Counted before the submit so the wait ends only on this submit's redPackDraw reply.
            int draws = Count("->redPackDraw{");
            game.Click(Form + "SubFillInfo");
            game.Until(() => Count("->redPackDraw{") > draws);
            game.Frames(20);

            Assert.Equal("true", Reply("redPackDraw", "success"));
            // The balance after paying out is the reply's redPackTotal divided by 100, and the
            // order ID shown must be the reply's orderId.
            Assert.Equal(int.Parse(Reply("redPackDraw", "redPackTotal")) / 100f, redPacket.PlayerMoney);
            Assert.Equal(Reply("redPackDraw", "orderId"), game.Find("RedPacketMain/Panel/SubInfoPanel/SubInfoPanel/Id").GetComponent<Text>().text);
            game.Click("RedPacketMain/Panel/SubInfoPanel/SubInfoPanel/Close");
            CloseMoneyMain();
        }

        [Fact]
        public void CashOutIsRefusedBelowTheTierAndForABadPhone()
        {
            // First with the real threshold: the test expects the balance to be below the captured
            // tier, so choosing Money0 and cashing out shows RedPacketCashTip3 with that tier.
            game.Click("TowerMain/Top/MoneyNum");
            game.Click("MoneyMain/Panel/TiXianPanel/Moneys/Money0");
            game.Click("MoneyMain/Panel/TiXianPanel/TiXianBtn");
            Assert.Equal(Text(TextDictType.RedPacketCashTip3, tier), game.Find("RedPacketMain/Panel/TipPanel/TipPanel/Text").GetComponent<Text>().text);
            game.Click("RedPacketMain/Panel/TipPanel/TipPanel/Confirm");
            CloseMoneyMain();

            OpenForm();
            float money = redPacket.PlayerMoney;
            // Counts request lines (action=redPackDraw) rather than replies, to show the first
            // phone never reaches the server.
            int draws = Count("action=redPackDraw");
            // A ten-digit phone is refused by the client with RedPacketCashTip9, and the request
            // count must not change.
            Fill("1380013800");
            Prompts(Form + "SubFillInfo", Text(TextDictType.RedPacketCashTip9));
            Assert.Equal(draws, Count("action=redPackDraw"));
            // An eleven-character phone ending in a letter is sent; the test expects the failure
            // prompt, a last redPackDraw reply with success false, and an unchanged balance.
            Fill("1380013800x");
            Prompts(Form + "SubFillInfo", "提交失败！");
            Assert.Equal("false", Reply("redPackDraw", "success"));
            Assert.Equal(money, redPacket.PlayerMoney);
            game.Click(Form + "Close");
            CloseMoneyMain();
        }

        [Fact]
        public void OneDrawAfterTheSignDaysFlipsACardForGold()
        {
            // Sign days are set to QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM with no luck draws used, the
            // state in which the test expects the one draw to be offered; the originals come back
            // at the end.
            PhoneChipSignData sign = activity.localActivityData.redPacketSignData;
            (int days, long draws) = (sign.signCount, sign.signLuckCount);
            (sign.signCount, sign.signLuckCount) = (ActivityModel.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM, 0);
            game.Click("TowerMain/Top/MoneyNum");
            game.Click("MoneyMain/Panel/KuaiSu/JinE");
            game.Click("MoneyMain/Panel/ShuoMing/Button");
            game.Click("MoneyMain/OneDraw/Panel/ChouQu/Elements/ChouQuBtn");
            game.Until(() => activity.localActivityData.phoneChipLocalData.IsCashOutCanClick);
            double coins = Coin;
            // Seeded right before the card click, after the wait, so the click's Range calls are
            // the first after InitState, which GoldSeed relies on; a Range call in between could
            // move the draw off the gold row.
            UnityEngine.Random.InitState(GoldSeed);
            EngineHost.Click(game.Shown("MoneyMain/OneDraw/Panel/ChouQu/Elements/Element1"));
            game.Until(() => IsOpen(UIDefine.Name.ClaimItem));
            game.Click("ClaimItem/ContentPanel/BottomPanel/ClaimBtnContainer/SingleClaimBtn");
            // Waits for coins to rise by at least the Count of the single GOLD row of
            // my_red_packet_luck; Single throws if the table holds no such row or more than one.
            game.Until(() => Coin >= coins + ManagerMediator.DataManager.GetTable<TableTemplateMyRedPacketLuck>().Values
                .Cast<TableTemplateMyRedPacketLuck>().Single(row => row.ItemType == "GOLD").Count);

            Assert.Equal(1, sign.signLuckCount);
            // The live sign data must count the one draw, and so must a newly built ActivityModel.
            Assert.Equal(1, new ActivityModel().localActivityData.redPacketSignData.signLuckCount);
            game.Click("MoneyMain/OneDraw/Panel/Close");
            CloseMoneyMain();
            (sign.signCount, sign.signLuckCount) = (days, draws);
            // Saved after restoring so the saved copy also returns to the values from before the
            // test.
            activity.SaveData();
        }

        [Fact]
        public void DailyGoldGivesGoldAndCountsTheDay()
        {
            DailyGoldData daily = activity.localActivityData.dailyGoldData;
            int count = daily.dailyCount;
            double coins = Coin;
            // Same seed, so the first Range(0, 1000) lands on the gold row of daily_gold.
            UnityEngine.Random.InitState(GoldSeed);
            EngineHost.Click(game.Shown("TowerMain/ActivityButtons/DailyGold/openBtn"));
            game.Until(() => IsOpen(UIDefine.Name.ClaimItem));
            game.Click("ClaimItem/ContentPanel/BottomPanel/ClaimBtnContainer/SingleClaimBtn");
            GameConstantsConfig config = ManagerMediator.ConfigManager.GameConstantsConfig;
            // Minimum gain is DROP_COIN_MIN * GET_COIN * CrtTopBaseReward above the starting
            // coins, e.g. 2 * 5 * 10 = 100.
            game.Until(() => Coin >= coins + config.DROP_COIN_MIN * config.GET_COIN * Singleton<TowerModel>.Instance.CrtTopBaseReward);

            Assert.Equal(count + 1, daily.dailyCount);
            Assert.Equal(count + 1, new ActivityModel().localActivityData.dailyGoldData.dailyCount);
            daily.dailyCount = count;
            activity.SaveData();
        }

        [Fact]
        public void VideoRedPacketGainsAPacketThenCoolsDown()
        {
            VideoRedPacketData video = activity.localActivityData.videoRedPacketData;
            (int count, long claimed) = (video.dailyCount, video.lastClaimTime);
            // out of cool-down with none used today (a battle red packet counts as a video one)
            (video.dailyCount, video.lastClaimTime) = (0, 0);
            float money = redPacket.PlayerMoney;
            // Opened through the video icon rather than the HUD; GainPacket still waits for a
            // ready packet and a new redPackGain reply.
            GainPacket("TowerMain/ActivityButtons/VideoRedPacket/openBtn");

            Assert.True(redPacket.PlayerMoney > money);
            Assert.Equal(1, new ActivityModel().localActivityData.videoRedPacketData.dailyCount);
            // The claim time must lie within 5000 ServerTime units before now, so it was stamped
            // during this test rather than left at the 0 set above.
            Assert.InRange(ManagerMediator.SystemTimeManager.ServerTime - video.lastClaimTime, 0, 5000);
            game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
            (video.dailyCount, video.lastClaimTime) = (count, claimed);
            activity.SaveData();
        }

        [Fact]
        public void ActivityIconsRefuseAtTheirLimitsAndWithoutAPacket()
        {
            LocalActivityData local = activity.localActivityData;
            (int gold, int videos, long claimed) = (local.dailyGoldData.dailyCount, local.videoRedPacketData.dailyCount, local.videoRedPacketData.lastClaimTime);
            // At DAILY_COIN_TIME_LIMIT the daily gold icon only prompts ReachMaxReceiveCount and
            // the count stays at the limit.
            local.dailyGoldData.dailyCount = ActivityModel.DAILY_COIN_TIME_LIMIT;
            Prompts("TowerMain/ActivityButtons/DailyGold/openBtn", Text(TextDictType.ReachMaxReceiveCount));
            Assert.Equal(ActivityModel.DAILY_COIN_TIME_LIMIT, local.dailyGoldData.dailyCount);

            (local.videoRedPacketData.dailyCount, local.videoRedPacketData.lastClaimTime) = (0, ManagerMediator.SystemTimeManager.ServerTime);
            // A claim stamped now with none used today makes the video icon answer CoolingTime.
            Prompts("TowerMain/ActivityButtons/VideoRedPacket/openBtn", Text(TextDictType.CoolingTime));
            local.videoRedPacketData.dailyCount = ActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM;
            // At EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM the prompt becomes
            // TheGoldCoinUpperLimit instead.
            Prompts("TowerMain/ActivityButtons/VideoRedPacket/openBtn", Text(TextDictType.TheGoldCoinUpperLimit));
            (local.videoRedPacketData.dailyCount, local.videoRedPacketData.lastClaimTime) = (videos, 0);
            bool ready = redPacket.IsHaveRedCash;
            redPacket.IsHaveRedCash = false;
            // Out of cool-down and below the limit but with no packet ready, the icon prompts
            // WaitRedPacket; RedPacketMain must stay closed and OpenRedPacketType must stay Other.
            Prompts("TowerMain/ActivityButtons/VideoRedPacket/openBtn", Text(TextDictType.WaitRedPacket));
            redPacket.IsHaveRedCash = ready;
            Assert.False(IsOpen(UIDefine.Name.RedPacketMain));
            Assert.Equal(OpenRedPacketType.Other, activity.OpenRedPacketType);
            (local.dailyGoldData.dailyCount, local.videoRedPacketData.lastClaimTime) = (gold, claimed);
        }

        [Fact]
        public void ServerGiftOpensOnReachingItsLevelAndClaimsADoneTask()
        {
            ServerGiftState gift = activity.localActivityData.serverGiftState;
            int passId = Singleton<TowerModel>.Instance.playerInfo.passId;
            JumpTo("6");
            // The GM jump must land exactly on SERVER_GIFT_OPEN_LEVEL, where the gift icon opens
            // its panel.
            Assert.Equal(ActivityModel.SERVER_GIFT_OPEN_LEVEL, activity.gameDetailData.GameLevel);
            game.Click("TowerMain/ActivityButtons/ServerGift/openBtn");
            game.Frames(20);
            // Progress is read once the panel is up, before the first task element's claim button
            // is clicked.
            int progress = gift.completedProgress;
            game.Click("ServerGift/ContentPanel/DayListPanel/DailyTargetScrollView/Viewport/Content/TaskElementView/ClaimButton");

            // A new ActivityModel must show higher progress and task 1 among the received IDs.
            ServerGiftState saved = new ActivityModel().localActivityData.serverGiftState;
            Assert.True(saved.completedProgress > progress);
            Assert.Contains(1, saved.receivedTaskIDs);
            game.Click("ServerGift/ContentPanel/TopPanel/BackButton");
            JumpTo(passId.ToString());
            // Back at the passId read at the start, the test expects the icon's unlock prompt
            // naming SERVER_GIFT_OPEN_LEVEL and no ServerGift panel.
            Prompts("TowerMain/ActivityButtons/ServerGift/openBtn", "到达" + ActivityModel.SERVER_GIFT_OPEN_LEVEL + "层解锁");
            Assert.False(IsOpen(UIDefine.Name.ServerGift));
            JumpTo("");
        }

        [Fact]
        public void NewerAwardVideoTaskCountsOnTheServerAndShowsItsRecord()
        {
            const string award = "NewerAwardMain/ScrollView/Viewport/Content/AwardElementView(Clone)/ClaimBtn";
            OpenNewerAward();
            int draws = Count("->BEGINNER_DRAW{");
            game.Click(award);
            game.Until(() => Count("->BEGINNER_DRAW{") > draws);
            // The task ID is read from the request line (BEGINNER_DRAW with a space before the
            // brace), not the reply: "taskId":12 gives 12.
            int id = int.Parse(Regex.Match(game.Log.Last(line => line.Contains("BEGINNER_DRAW {")), "taskId\":(\\d+)").Groups[1].Value);
            // A Func so each call reads the current server data; counts of every drawData entry
            // with this ID are summed.
            Func<int> done = () => activity.serverActivityData.gcNewerAward.drawData.Where(d => d.id == id).Sum(d => d.count);
            int before = done();
            game.Click("NewerAwardMain/Close");
            // Reopening the award shows the count after the server answered the draw.
            OpenNewerAward();

            Assert.Equal(before + 1, done());
            // The claim button's text must show the new count as the first number of its "(done/"
            // pair.
            Assert.Contains("(" + done() + "/", game.Find(award + "/Text").GetComponent<Text>().text);

            game.Click("NewerAwardMain/ChouJiangJiLu");
            game.Until(() => IsOpen(UIDefine.Name.NewerAwardRecord));
            // Records are counted as taskId occurrences in the last BEGINNER_DRAW_RECORD reply;
            // the model's list must hold as many, and the No placeholder must show only when there
            // are none.
            int records = Regex.Matches(game.Log.Last(line => line.Contains("->BEGINNER_DRAW_RECORD{")), "taskId").Count;
            Assert.Equal(records, activity.serverActivityData.awardRecords.Count);
            Assert.Equal(records == 0, game.Find("NewerAwardRecord/Panel").transform.Find("No").gameObject.activeSelf);
            game.Click("NewerAwardRecord/Panel/Clsoe");
            game.Click("NewerAwardMain/Close");
        }

        [Fact]
        public void PhoneChipSignAndDrawAreAnsweredByTheServerUntilUsedUp()
        {
            PhoneChipServerData server = activity.serverActivityData.phoneChipServerData;
            PhoneChipLocalData local = activity.localActivityData.phoneChipLocalData;
            const string sign = "ChipMain/Panel/Activity/Viewport/Content/DailySign/QianDao";
            const string draw = "ChipMain/Panel/Activity/Viewport/Content/Lottery/StartTurn";
            game.Click("TowerMain/ActivityButtons/PhoneChip/openBtn");
            int chips = server.phoneChip;
            game.Click(sign);
            game.Until(() => server.phoneSignDay == 1);
            Assert.True(server.phoneChip > chips);
            // Bar width is 318 * phoneChip / 100, compared to 3 decimal places: 40 chips give
            // 127.2.
            Assert.Equal(318f * server.phoneChip / 100, game.Find("ChipMain/Panel/PhoneChip/Progress/ProgressBg/Mask").GetComponent<RectTransform>().sizeDelta.x, 3);
            game.Click("ClaimItem/ContentPanel/TitlePanel/CloseBtn");
            game.Click("ChipMain/Panel/Close");

            // signed again the same day: a client that has lost today's sign shows the button again
            (long signMs, int signed) = (server.phoneSignMs, server.phoneChip);
            // Clearing the sign time makes the client offer signing again; the server must refuse
            // with UsedUp and leave phoneChip unchanged before the time is put back.
            server.phoneSignMs = 0;
            game.Click("TowerMain/ActivityButtons/PhoneChip/openBtn");
            Prompts(sign, UsedUp);
            Assert.Equal(signed, server.phoneChip);
            server.phoneSignMs = signMs;

            // each draw answered by the server until it has none left for the day
            int times = local.haveChouJiangTimes;
            game.Click(draw);
            game.Until(() => IsOpen(UIDefine.Name.ClaimItem));
            // The first draw uses one local draw time.
            Assert.Equal(times - 1, local.haveChouJiangTimes);
            game.Click("ClaimItem/ContentPanel/TitlePanel/CloseBtn");
            // Each pass grants one local draw time, so only the server's daily count can stop the
            // loop, which ends once that count reaches PHONE_EVERYDAY_LUCK_DRAW_NUM_MAX.
            while (server.phoneDrawCount < ManagerMediator.ConfigManager.GameConstantsConfig.PHONE_EVERYDAY_LUCK_DRAW_NUM_MAX)
            {
                local.haveChouJiangTimes = 1;
                game.Click(draw);
                game.Until(() => IsOpen(UIDefine.Name.ClaimItem));
                game.Click("ClaimItem/ContentPanel/TitlePanel/CloseBtn");
            }
            int draws = server.phoneDrawCount;
            local.haveChouJiangTimes = 1;
            // With a local draw still allowed, the server refuses with UsedUp: its count stays the
            // same and no ClaimItem opens.
            Prompts(draw, UsedUp);
            Assert.Equal(draws, server.phoneDrawCount);
            Assert.False(IsOpen(UIDefine.Name.ClaimItem));
            // Left one below the starting value, matching the first draw the test made.
            local.haveChouJiangTimes = times - 1;
            game.Click("ChipMain/Panel/Close");
        }
    }
}
