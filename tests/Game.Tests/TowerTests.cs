/*
 * Plays the board inside the shared running game: helpers click, drag and type into the GM panel,
 * then tests read TowerModel, TowerPlayerInfo and the on-screen texts. The constructor records
 * what it finds in found, applies a default State through Reset and holds the wave with IsGameEnd;
 * Dispose resets to found. Build, Hammer and AddTank read the first empty cell before acting and
 * return the path of the tank made there. Drop places a drop the same way, so later drags and
 * clicks can name what was created.
 */
using System;
using System.Linq;
using com.bribevex;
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
    /// The board, its drags, the battles, the drops and the pass-level panel, through the running game.
    /// Each test starts on level 1-1 with its wave held (no kill, reward or drop lands), an empty board,
    /// the guide done, 200 coins and ten free tanks; a battle starts by a GM jump. Afterwards the board,
    /// purse, top tank, pass and guide are put back as found, on a fresh wave (the guide reopens there).
    /// </summary>
    [Collection("game")]
    public class TowerTests : IDisposable
    {
        private const string Board = "TowerMain/Defense/";
        private readonly GameFixture game;
        private readonly State found;

        /// <summary>
        /// Everything Reset writes back. A new State is the default start: an empty 6 by 6 board,
        /// 66 zeroed buy counts, top 1, pass 1, 10 free tanks, 200 coins and guide group 6.
        /// </summary>
        private class State
        {
            public TowerData[,] towers = new TowerData[6, 6];
            public int[] buys = new int[66];
            public int top = 1, pass = 1, wait = 10, packets, guide = 6;
            public double coin = 200;
            public bool packetView = true;
        }

        public TowerTests(GameFixture game)
        {
            this.game = game;
            // Waits until the main view and its top tank exist, because reading the state and
            // Reset both go through them.
            game.Until(() => null != Main?.Defense.topTwrView);
            found = new State
            {
                towers = (TowerData[,])Info.Towers.Clone(), buys = (int[])Info.shopBuyNum.Clone(), top = Info.topData.level, pass = Info.passId,
                wait = Info.waitTwrCount, packets = Info.crtPassRedPacketCount, guide = Singleton<GuideManager>.Instance.curGroupIndex,
                coin = Info.Coin, packetView = Model.isGetRedPacketViewOpen,
            };
            Reset(new State());
            // The constructor's Reset ends on a fresh wave; this stops that wave again for the
            // test.
            Defense.IsGameEnd = true;
        }

        public void Dispose()
        {
            Reset(found);
        }

        private static TowerModel Model { get { return Singleton<TowerModel>.Instance; } }

        private static TowerPlayerInfo Info { get { return Model.playerInfo; } }

        private static TowerMainUIView Main { get { return Singleton<UIModel>.Instance.GetActiveUI(UIDefine.Name.TowerMain) as TowerMainUIView; } }

        private static DefenseElementView Defense { get { return Main.Defense; } }

        // the popups closed, the wave stopped, then the board, purse, guide and pass as in the state, on a fresh wave
        private void Reset(State s)
        {
            // Waits until the base shows its stand animation or the PassLevel panel is up, then a
            // few frames, before closing every other open UI.
            game.Until(() => "stand" == Defense.Jidi.startingAnimation || IsOpen(UIDefine.Name.PassLevel));
            game.Frames(3);
            foreach (UILoadState ui in Singleton<UIModel>.Instance.ActiveUIViews.Where(ui => ui.UIName != UIDefine.Name.TowerMain).ToArray())
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(ui.UIName);
            }
            Singleton<GuideManager>.Instance.CloseGuideView();
            Singleton<GuideManager>.Instance.curGroupIndex = s.guide;
            Singleton<GuideManager>.Instance.curGroupStep = 1;
            Defense.IsGameEnd = true;
            // Monsters are cleared with the end flag already set. Fifty frames later the towers
            // are removed and rebuilt from the state's board.
            Defense.ClearAllMsts();
            game.Frames(50);
            Defense.ClearAllTwrs();
            // Cloned again so that the test's changes to Info.Towers never reach the State kept
            // for Dispose.
            Info.Towers = (TowerData[,])s.towers.Clone();
            Defense.CreatTowers();
            Info.topData.level = s.top;
            Defense.topTwrView.Init(Defense, Info.topData);
            Info.shopBuyNum = (int[])s.buys.Clone();
            Info.Coin = s.coin;
            Info.waitTwrCount = s.wait;
            Info.crtPassRedPacketCount = s.packets;
            Model.isGetRedPacketViewOpen = s.packetView;
            Defense.ChangeCoin(0);
            Defense.ReflushWaitTower(0);
            Main.RefreshShopTank();
            Main.ReflushCrtPassRedPacketCount(s.packets);
            // passId is set one below s.pass before NextLevel, and the tests then find the game on
            // s.pass, which is 1-1 for the default.
            Info.passId = s.pass - 1;
            Defense.NextLevel(true, false);
        }

        // the wave played out to the PassLevel panel; its title
        private string Title()
        {
            game.Until(() => IsOpen(UIDefine.Name.PassLevel));
            game.Frames(2);
            // The title is read as the sprite name of imgTitle. The win and loss tests compare it
            // with a sprite name each.
            return game.Find("PassLevel/Panel/imgTitle").GetComponent<Image>().sprite.name;
        }

        private void Drag(string from, string to)
        {
            // Sources lie below Defense. A target that starts with TowerMain is a full path, and
            // any other target lies below Defense, so both the shop button and board cells can be
            // targets.
            EngineHost.Drag(game.Shown(Board + from), game.Shown(to.StartsWith("TowerMain") ? to : Board + to));
            game.Frames(2);
        }

        // the GM panel's add: a tank of the level, coins, a jump to a level
        private void GM(string tank, string coin = "", string jump = "")
        {
            game.Click(Board + "btnGM");
            game.TypeGm(tank, coin, jump);
            // If the GM action opened the Unlock panel, it is closed so that later clicks reach
            // the board.
            if (IsOpen(UIDefine.Name.Unlock))
            {
                game.Click("Unlock/Bg/CloseBtn");
            }
        }

        // a jump to the pass through the GM panel, until its wave starts
        private void Jump(int pass)
        {
            GM("", "", pass.ToString());
            // The wave has started once isGameEnd clears.
            game.Until(() => !Model.isGameEnd);
        }

        // a tank built on the first empty cell; its path below Defense
        private string Build(Action build)
        {
            // The first empty cell is read before the action because the new tank is expected
            // there. On an empty board, the tests find it at 0,1.
            TowerPos pos = Info.GetEmptyTwrPos(Model.FloorTypes);
            build();
            game.Until(() => null != Model.twrViews[pos.x, pos.y]);
            return "Twrs/Tank" + pos.x + "_" + pos.y;
        }

        private string Hammer()
        {
            return Build(() => game.Click("TowerMain/Bottom/WaitTwr"));
        }

        private string AddTank(int level)
        {
            return Build(() => GM(level.ToString()));
        }

        // a drop (TowerData.RedCoin or TreasureBox) landed on the first empty cell, as UpdateDrop lands it
        private string Drop(int level)
        {
            TowerPos pos = Info.GetEmptyTwrPos(Model.FloorTypes);
            // The cell gets a TowerData whose level is the drop code. Waiting for preDrops to
            // empty covers the landing, and the returned path lies under RedCoins or
            // TreasureBoxes.
            Info.Towers[pos.x, pos.y] = new TowerData { level = level };
            Defense.CreatDrop(pos, Info.Towers[pos.x, pos.y]);
            game.Until(() => !Defense.preDrops.Any());
            return (TowerData.RedCoin == level ? "RedCoins" : "TreasureBoxes") + "/Drop" + pos.x + "_" + pos.y;
        }

        [Fact]
        public void HammerBuildsAFreeTankAndCountsItDown()
        {
            Hammer();
            Assert.Equal(new[] { 1 }, TankLevels());
            // The text shows the free tanks left over the maximum of 10.
            Assert.Equal("9/10", game.Text("TowerMain/Bottom/WaitTwr/WaitCount/Value"));
        }

        [Fact]
        public void FreeTanksComeBackOneACooldownUpToTen()
        {
            game.Click("TowerMain/Bottom/WaitTwr");
            game.Until(() => 9 == Info.waitTwrCount);
            // Marks when the first free tank was used; the next one must come back 10 seconds
            // later, give or take 0.1 seconds.
            float used = Time.time;
            game.Until(() => 10 == Info.waitTwrCount);
            Assert.InRange(Time.time - used, 9.9f, 10.1f);
            // 310 more frames must not lift the shown count past 10/10.
            game.Frames(310);
            Assert.Equal("10/10", game.Text("TowerMain/Bottom/WaitTwr/WaitCount/Value"));
        }

        [Fact]
        public void QuickBuyPaysTheShownPriceForItsTankAndThePriceRises()
        {
            // With no buys, the level-1 price shows 100. Paying it leaves 200 - 100 = 100 coins,
            // and the next price shows 107.
            Assert.Equal("100", game.Text("TowerMain/Bottom/BuyTank/Price/Value"));
            Build(() => game.Click("TowerMain/Bottom/BuyTank"));
            Assert.Equal(new[] { 1 }, TankLevels());
            Assert.Equal(100, Info.Coin);
            Assert.Equal("107", game.Text("TowerMain/Bottom/BuyTank/Price/Value"));
        }

        [Fact]
        public void QuickBuyOffersTheBestTankItCanAffordAtMostFourBelowTheTop()
        {
            AddTank(10);
            // Adding 4984 to the 200 coins gives 5184. After the first buy the offer reads 6, four
            // below the level-10 top. The second buy leaves 1000 coins, and the offer falls to 4.
            GM("", "4984");
            Build(() => game.Click("TowerMain/Bottom/BuyTank"));
            Assert.Equal("6", game.Text("TowerMain/Bottom/BuyTank/Level/Value"));
            Build(() => game.Click("TowerMain/Bottom/BuyTank"));
            Assert.Equal(1000, Info.Coin);
            Assert.Equal("4", game.Text("TowerMain/Bottom/BuyTank/Level/Value"));
        }

        [Fact]
        public void WithNoFreeTanksTheHammerOpensSupplyAndShortOfCoinsQuickBuyOpensMoreGold()
        {
            Info.waitTwrCount = 0;
            game.Click("TowerMain/Bottom/WaitTwr");
            Assert.True(IsOpen(UIDefine.Name.Supply));
            game.Click("Supply/Bg/CloseBtn");
            // Taking 150 leaves 50 of the 200 coins, below the quick-buy price of 100, so MoreGold
            // opens and nothing is built.
            GM("", "-150");
            game.Click("TowerMain/Bottom/BuyTank");
            Assert.True(IsOpen(UIDefine.Name.MoreGold));
            game.Click("MoreGold/ContentPanel/Close");
            Assert.Empty(TankLevels());
            Assert.Equal(50, Info.Coin);
        }

        [Fact]
        public void DraggedTankMovesToAnEmptyCellAndTheBoardIsSaved()
        {
            // Hammer builds on 0,1. The drag moves the tank to 5,1, leaving 0,1 empty with the
            // view at that floor's position.
            Drag(Hammer(), "TwrFloors/TwrFloor5-1");
            Assert.Null(Info.Towers[0, 1]);
            Assert.Equal(Defense.twrFloors[5, 1].position, Model.twrViews[5, 1].transform.position);
            // A new GameRecord reads the stored role data, so the move must already be saved.
            GameRecord record = new GameRecord { RoleId = ManagerMediator.GameRecord.RoleId };
            Assert.Equal(1, ((TowerPlayerInfo)JsonUtil.ImportFromJsonContent(record.Role.playerInfo, typeof(TowerPlayerInfo))).Towers[5, 1].level);
        }

        [Fact]
        public void DraggedTankSwapsWithATankOfAnotherLevel()
        {
            string one = Hammer();
            // Level 1 on 0,1 dragged onto level 2 on 1,1: the levels change places, and the view
            // on 0,1 now uses template 2.
            Drag(one, AddTank(2));
            Assert.Equal(2, Info.Towers[0, 1].level);
            Assert.Equal(1, Info.Towers[1, 1].level);
            Assert.Equal(2, Model.twrViews[0, 1].Table.TemplateId);
        }

        [Fact]
        public void TankDroppedOnTheShopButtonIsSold()
        {
            Drag(Hammer(), "TowerMain/Bottom/btnShop");
            Assert.Empty(TankLevels());
            Assert.Null(Model.twrViews[0, 1]);
        }

        [Fact]
        public void TankDroppedOffTheTowerCellsOnADropOrOnATopLevelTwinStaysPut()
        {
            string tank = Hammer();
            // Floor 1-0 and a red coin drop both refuse the tank, so it stays on 0,1 with its view
            // at that floor.
            Drag(tank, "TwrFloors/TwrFloor1-0");
            Drag(tank, Drop(TowerData.RedCoin));
            Assert.Equal(1, Info.Towers[0, 1].level);
            Assert.Equal(Defense.twrFloors[0, 1].position, Model.twrViews[0, 1].transform.position);

            // Two level-66 tanks do not merge, so the board keeps 1, 66 and 66.
            Drag(AddTank(66), AddTank(66));
            Assert.Equal(new[] { 1, 66, 66 }, TankLevels());
        }

        [Fact]
        public void WonWaveOpensPassLevelAndContinueGoesToTheNextLevel()
        {
            AddTank(10);
            // A level-10 tank wins the wave of pass 1; Jump starts it through the GM panel.
            Jump(1);
            Assert.Equal("Image_ShengLi", Title());
            game.Click("PassLevel/Panel/btnContinue");
            game.Until(() => !IsOpen(UIDefine.Name.PassLevel));
            Assert.Equal(2, Info.passId);
            Assert.Equal("1-2", game.Text("TowerMain/Top/LevelNum/txLevelNum"));
        }

        [Fact]
        public void LostWaveGoesBackOneLevel()
        {
            // With an empty board, the wave of pass 2 is lost, and continuing goes back to pass 1.
            Jump(2);
            Assert.Equal("Image_ShiBai", Title());
            game.Click("PassLevel/Panel/btnContinue");
            game.Until(() => !IsOpen(UIDefine.Name.PassLevel));
            Assert.Equal(1, Info.passId);
        }

        [Fact]
        public void BossLevelWarnsAndItsWinOpensTheNextBigPassAfterAskingAboutRedPacketsLeft()
        {
            AddTank(10);
            // Pass 5 shows BossComing. With one red packet still counted, continuing asks first;
            // giving up goes on to 2-1, which is pass 6, with no packets left and the level-10
            // tank kept.
            Jump(5);
            Assert.NotNull(EngineHost.Find("UIRoot/UITop(Clone)/BossComing"));
            Info.crtPassRedPacketCount = 1;
            Title();
            game.Click("PassLevel/Panel/btnContinue");
            game.Click("PassLevel/TixinWnd/btnGiveUp");
            game.Until(() => "2-1" == game.Text("TowerMain/Top/LevelNum/txLevelNum"));
            Assert.Equal(6, Info.passId);
            Assert.Equal(0, Model.CrtPassRedPacketCount);
            Assert.Equal(new[] { 10 }, TankLevels());
        }

        [Fact]
        public void RedCoinLandingFromLevelTwoIsKeptAsABattleRedPacketWhichItsButtonOpens()
        {
            RedPacketModel redPacket = Singleton<RedPacketModel>.Instance;
            Jump(2);
            // From pass 2 a red coin lands on 0,1. Clicking it and keeping it makes the battle
            // count show 1/6 and leaves no red coin on the board.
            game.Until(() => 1 == Info.GetRedCoinCount() && !Defense.preDrops.Any());
            game.Click(Board + "RedCoins/Drop0_1");
            game.Click("RedPacketMain/Panel/WaitOpenPanel/WaitOpenBtn");
            game.Until(() => "1/6" == game.Text(Board + "btnCrtRedPacketCount/Text") && redPacket.IsHaveRedCash);
            Assert.Equal(0, Info.GetRedCoinCount());

            // Opening the kept packet through the count button must raise PlayerMoney and take the
            // count back to 0.
            float money = redPacket.PlayerMoney;
            game.Click(Board + "btnCrtRedPacketCount");
            game.Click("RedPacketMain/Panel/WaitOpenPanel/OpenBtn");
            game.Until(() => redPacket.PlayerMoney > money);
            Assert.Equal(0, Model.CrtPassRedPacketCount);
            game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
        }

        [Fact]
        public void OnceKeptForLaterRedCoinsCountStraightAwayUpToSix()
        {
            // With the view flag off, clicked red coins count at once. Five plus two coins would
            // make 7, but the count stops at 6 and RedPacketMain stays closed.
            Model.isGetRedPacketViewOpen = false;
            Info.crtPassRedPacketCount = 5;
            game.Click(Board + Drop(TowerData.RedCoin));
            game.Click(Board + Drop(TowerData.RedCoin));
            game.Until(() => 0 == Info.GetRedCoinCount() && "6/6" == game.Text(Board + "btnCrtRedPacketCount/Text"));
            Assert.Equal(6, Model.CrtPassRedPacketCount);
            Assert.False(IsOpen(UIDefine.Name.RedPacketMain));
        }

        [Fact]
        public void TreasureBoxOffersGoldWhichTheClaimAdds()
        {
            game.Click(Board + Drop(TowerData.TreasureBox));
            string offer = game.Text("ClaimItem/ContentPanel/ItemPanel/ItemNumImg/ItemNumTxt");
            game.Click("ClaimItem/ContentPanel/BottomPanel/ClaimBtnContainer/SingleClaimBtn");
            // The offer text must contain the gain over the starting 200 coins, and the box's cell
            // 0,1 is empty afterwards.
            game.Until(() => Info.Coin > 200);
            Assert.Contains((Info.Coin - 200).ToString(), offer);
            Assert.Null(Info.Towers[0, 1]);
        }

        [Fact]
        public void PassLevelDoubleAddsTheWaveRewardAgain()
        {
            AddTank(10);
            Jump(1);
            Title();
            // The coins above 200 after the won wave are its reward, shown on the panel. The
            // double button adds the same again, so a reward of 40 gives 200 + 80 = 280.
            double reward = Info.Coin - 200;
            Assert.Equal(reward.ToString(), game.Text("PassLevel/Panel/txBg/txCoinNum"));
            game.Click("PassLevel/Panel/btnGet");
            game.Until(() => Info.Coin > 200 + reward);
            Assert.Equal(200 + 2 * reward, Info.Coin);
        }

        [Fact]
        public void PassLevelRedPacketIsGainedFromTheServer()
        {
            RedPacketModel redPacket = Singleton<RedPacketModel>.Instance;
            AddTank(10);
            Jump(1);
            Info.crtPassRedPacketCount = 1;
            Title();
            // PlayerMoney is read once IsHaveRedCash is true. Clicking the first packet must then
            // raise it and bring the count to 0.
            game.Until(() => redPacket.IsHaveRedCash);
            float money = redPacket.PlayerMoney;
            game.Click("PassLevel/Panel/RedPacketRoot/PassLevelRedPacket (0)");
            game.Until(() => 0 == Model.CrtPassRedPacketCount);
            Assert.True(redPacket.PlayerMoney > money);
            Assert.Equal("已领取", game.Text("PassLevel/Panel/RedPacketRoot/PassLevelRedPacket (0)/txGetState"));
            game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
            game.Click("PassLevel/Panel/btnContinue");
        }
    }
}
