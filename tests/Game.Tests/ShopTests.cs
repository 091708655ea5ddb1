/*
 * Drives the shop, skill, supply, more-gold, claim and GM screens inside the one running game that
 * GameFixture shares. Each test clicks UI paths and waits for frames or conditions. It then reads
 * TowerModel's player info, the game log or the saved record. Because the game is shared, helpers
 * change state only for one test and restore it in finally blocks: PastGuide moves the guide
 * group, WithoutCoins empties the purse through the GM panel, and EndSkill stops the speed skill.
 * Prompts counts log lines, so assertions compare counts taken before and after a click rather
 * than absolute values.
 */
using System;
using System.Linq;
using com.bribevex;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using static Game.Tests.GameFixture;

namespace Game.Tests
{
    /// <summary>
    /// Tank shop, Supply, Skill, MoreGold, ClaimItem and GM, through clicks on the screens of the running game.
    /// </summary>
    [Collection("game")]
    public class ShopTests
    {
        /// <summary>
        /// Prefix of a shop row. The tank level follows the #, as in Row + "1/BuyBtn" for the
        /// level-1 row.
        /// </summary>
        private const string Row = "TankShop/ContentPanel/ListPanel/ShopScrollView/Viewport/Content/ShopElementView#";
        private readonly GameFixture game;

        public ShopTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// These read through the singleton on every call, so they follow whatever instance the
        /// game holds at that moment.
        /// </summary>
        private static TowerModel Model => Singleton<TowerModel>.Instance;
        private static TowerPlayerInfo Info => Model.playerInfo;
        private static GameConstantsConfig Config => ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;

        private static string Board()
        {
            // Levels of every board cell joined by commas, with an empty slot for an empty cell.
            // Two equal strings mean the board did not change.
            return string.Join(",", Info.Towers.Cast<TowerData>().Select(t => t?.level));
        }

        private int Prompts(TextDictType type)
        {
            // Counts log lines ending in the prompt text of the given type. Taken before and after
            // an action, the difference is how often that prompt was shown.
            return game.Log.Count(line => line.EndsWith("Prompt: " + ManagerMediator.TextDict.GetString(type)));
        }

        // an open screen pauses the battle; the coins a monster kill still owes (1.5 s on) come in before the test counts
        private void Open(string button, UIDefine.Name screen)
        {
            game.Click(button);
            game.Until(() => IsOpen(screen));
            game.Frames(50);
        }

        private void Gm(string tower, string coin, string level)
        {
            Open("TowerMain/Defense/btnGM", UIDefine.Name.GM);
            game.TypeGm(tower, coin, level);
        }

        // the shop opens from guide group 5 on: the test runs with the guide past it, then the guide is put back
        private void PastGuide(Action test)
        {
            GuideManager guide = Singleton<GuideManager>.Instance;
            int group = guide.curGroupIndex;
            // 6 is beyond the group from which the shop opens. The finally block restores the
            // group even when an assertion inside fails.
            guide.curGroupIndex = 6;
            try
            {
                test();
            }
            finally
            {
                guide.curGroupIndex = group;
            }
        }

        // the coins taken down to none through the GM panel for the test, then put back
        private void WithoutCoins(Action test)
        {
            Open("TowerMain/Defense/btnGM", UIDefine.Name.GM);
            double coin = Info.Coin;
            // Adds minus the current coins. The "R" round-trip format keeps the exact double, so
            // the purse lands on zero.
            game.TypeGm("", (-coin).ToString("R"), "");
            try
            {
                test();
            }
            finally
            {
                // Adds back the difference from the saved amount rather than the amount itself,
                // because coins gained or spent during the test are already in the purse.
                Gm("", (coin - Info.Coin).ToString("R"), "");
            }
        }

        private void CloseShop()
        {
            game.Click("TankShop/ContentPanel/TopPanel/CloseBtn");
            // Waits until the shop is reported closed before the caller goes on.
            game.Until(() => !IsOpen(UIDefine.Name.TankShop));
        }

        [Fact]
        public void ShopBuyAddsTheTankTakesItsPriceAndRaisesIt()
        {
            // 1000 coins make the first row affordable. The empty cell is read before buying
            // because the bought tank is expected there.
            Gm("", "1000", "");
            TowerPos pos = Info.GetEmptyTwrPos(Model.FloorTypes);
            PastGuide(() =>
            {
                Open("TowerMain/Bottom/btnShop", UIDefine.Name.TankShop);
                double coin = Info.Coin, price = double.Parse(game.Text(Row + "1/BuyBtn/CanGet/Count"));
                game.Click(Row + "1/BuyBtn");

                Assert.Equal(1, Info.Towers[pos.x, pos.y].level);
                // The coins taken may exceed the shown price by up to one coin.
                Assert.InRange(coin - Info.Coin, price, price + 1);
                Assert.True(double.Parse(game.Text(Row + "1/BuyBtn/CanGet/Count")) > price);
                // A new GameRecord with the same RoleId reads the stored role data. This checks
                // that the buy count was saved, not only held in memory.
                string saved = new GameRecord { RoleId = ManagerMediator.GameRecord.RoleId }.Role.playerInfo;
                Assert.Equal(Info.shopBuyNum[0], ((TowerPlayerInfo)JsonUtil.ImportFromJsonContent(saved, typeof(TowerPlayerInfo))).shopBuyNum[0]);
                CloseShop();
            });

            // the bought tank taken off the board again
            game.Until(() => null != Model.twrViews[pos.x, pos.y]);
            // Removes the tank once its view exists, then saves so the stored board matches the
            // live one again.
            game.Find("TowerMain").GetComponent<TowerMainUIView>().Defense.DestroyTwr(pos);
            Model.SaveData();
        }

        [Fact]
        public void ShopSellsLevelsUpToTwoOrFourBelowTheTopForCoinsOnceTheGuideReachesIt()
        {
            GuideManager guide = Singleton<GuideManager>.Instance;
            int group = guide.curGroupIndex, old = Info.topData.level, locked = Prompts(TextDictType.FuncLock);
            // A group of at most 4 is before the shop's group, so the click must add one FuncLock
            // prompt and leave the shop closed. The group is restored straight after the click.
            guide.curGroupIndex = Math.Min(group, 4);
            game.Click("TowerMain/Bottom/btnShop");
            guide.curGroupIndex = group;
            Assert.Equal(locked + 1, Prompts(TextDictType.FuncLock));
            Assert.False(IsOpen(UIDefine.Name.TankShop));

            try
            {
                PastGuide(() => WithoutCoins(() =>
                {
                    // Checked at top levels 6 and 8. The shop must show one active row per level
                    // up to the top.
                    foreach (int top in new[] { 6, 8 })
                    {
                        Info.topData.level = top;
                        Open("TowerMain/Bottom/btnShop", UIDefine.Name.TankShop);
                        Transform rows = game.Find("TankShop/ContentPanel/ListPanel/ShopScrollView/Viewport/Content").transform;
                        Assert.Equal(top, Enumerable.Range(0, rows.childCount).Count(i => rows.GetChild(i).gameObject.activeSelf));
                        for (int level = 1; level <= top; level++)
                        {
                            // A level is for sale when it is 1 or 2, or at least four below the
                            // top. With top 8 that is levels 1 to 4; with top 6 only 1 and 2,
                            // since 2 + 4 = 6. Other rows show the UnLockTank tip for level + 4
                            // instead of a price.
                            bool sold = level <= 2 || level + 4 <= top;
                            Transform buy = game.Find(Row + level + "/BuyBtn").transform;
                            Assert.Equal(sold, buy.Find("CanGet").gameObject.activeSelf);
                            Assert.Equal(sold ? null : ManagerMediator.TextDict.GetString(TextDictType.UnLockTank, level + 4),
                                buy.Find("Tip").gameObject.activeSelf ? buy.Find("Tip").GetComponent<Text>().text : null);
                        }

                        // without coins the rows for sale refuse too
                        int poor = Prompts(TextDictType.GoldNotEnough), unmet = Prompts(TextDictType.ConNotEnough);
                        string board = Board();
                        // Levels 1 and top - 4 are for sale, but the empty purse gives two
                        // GoldNotEnough prompts. Level top - 3 is not for sale and gives one
                        // ConNotEnough. With top 6 the clicks go to rows 1, 2 and 3.
                        foreach (int level in new[] { 1, top - 4, top - 3 })
                        {
                            game.Click(Row + level + "/BuyBtn");
                        }
                        Assert.Equal(poor + 2, Prompts(TextDictType.GoldNotEnough));
                        Assert.Equal(unmet + 1, Prompts(TextDictType.ConNotEnough));
                        Assert.Equal(board, Board());
                        CloseShop();
                    }
                }));
            }
            finally
            {
                // The top level changed in the loop is put back even when an assertion fails.
                Info.topData.level = old;
            }
        }

        [Fact]
        public void HammerWithNoFreeTanksLeftOpensSupplyWhichGivesTen()
        {
            // a full count first stops the free tanks' own refill clock
            Info.waitTwrCount = Config.FREE_TANK_NUM;
            // One frame lets the game see the full count before it drops to zero.
            game.Frames(1);
            Info.waitTwrCount = 0;
            game.Click("TowerMain/Bottom/WaitTwr");
            Assert.True(IsOpen(UIDefine.Name.Supply));
            game.Click("Supply/Bg/Content/ViedoBtn");

            Assert.Equal(10, Info.waitTwrCount);
            Assert.False(IsOpen(UIDefine.Name.Supply));
        }

        private void EndSkill()
        {
            // Clears the hold and cooldown times and resets the speed rate, so later tests start
            // with the skill stopped.
            Model.skillCdTime = Model.skillHoldTime = 0;
            Model.speedRate = 1;
        }

        [Fact]
        public void SkillPaidWithCoinsSpeedsTheTowersUpThenCoolsDown()
        {
            Gm("", "10000", "");
            Open("TowerMain/Bottom/btnJiaSu", UIDefine.Name.Skill);
            // The price is read from the panel text before the click, then compared with the coins
            // actually taken.
            double coin = Info.Coin, price = double.Parse(game.Text("Skill/Panel/txCoinNum"));
            game.Click("Skill/Panel/btnCoin");
            try
            {
                Assert.InRange(coin - Info.Coin, price, price + 1);
                Assert.Equal(Config.JIASU_COIN, Model.speedRate);
                // The config times are divided by 1000 to compare with the model's values. A
                // one-second window allows for the time that has passed since the click.
                Assert.InRange(Model.skillHoldTime, Config.JIASU_TIME / 1000f - 1, Config.JIASU_TIME / 1000f);
                Assert.InRange(Model.skillCdTime, Config.JIASU_CD / 1000f - 1, Config.JIASU_CD / 1000f);
                game.Until(() => !IsOpen(UIDefine.Name.Skill));
                // While the cooldown runs, the skill button must not open the panel again.
                game.Click("TowerMain/Bottom/btnJiaSu");
                Assert.False(IsOpen(UIDefine.Name.Skill));
            }
            finally
            {
                EndSkill();
            }
        }

        [Fact]
        public void SkillByVideoCostsNoCoinsAndShortOfCoinsOpensMoreGold()
        {
            Open("TowerMain/Bottom/btnJiaSu", UIDefine.Name.Skill);
            double coin = Info.Coin;
            // The video button sets the rate to JIASU_VIDEO and leaves the coins untouched.
            game.Click("Skill/Panel/btnAudio");
            game.Until(() => !IsOpen(UIDefine.Name.Skill));
            Assert.Equal(Config.JIASU_VIDEO, Model.speedRate);
            Assert.Equal(coin, Info.Coin);
            EndSkill();

            WithoutCoins(() =>
            {
                game.Click("TowerMain/Bottom/btnJiaSu");
                // With no coins, the coin button swaps the skill panel for MoreGold and leaves the
                // speed rate at 1.
                game.Click("Skill/Panel/btnCoin");
                Assert.True(IsOpen(UIDefine.Name.MoreGold));
                Assert.False(IsOpen(UIDefine.Name.Skill));
                Assert.Equal(1, Model.speedRate);
                game.Click("MoreGold/ContentPanel/Close");
            });
        }

        [Fact]
        public void QuickBuyShortOfCoinsOpensMoreGoldWhoseVideoGivesGold()
        {
            MoreGoldData daily = Singleton<ActivityModel>.Instance.localActivityData.moreGoldData;
            int count = daily.dailyCount;
            WithoutCoins(() =>
            {
                Open("TowerMain/Bottom/BuyTank", UIDefine.Name.MoreGold);
                double coin = Info.Coin;
                game.Click("MoreGold/ContentPanel/GreenBtn");
                game.Until(() => IsOpen(UIDefine.Name.ClaimItem));

                // The gold must be a whole multiple of CrtTopBaseReward * GET_COIN * 2, with the
                // multiple between DROP_COIN_MIN and DROP_COIN_MAX. For example, a base of 10 and
                // a GET_COIN of 3 give steps of 60, so 300 gold is a multiple of 5.
                double gold = Info.Coin - coin, times = gold / (Model.CrtTopBaseReward * Config.GET_COIN * 2);
                Assert.Equal(Math.Floor(times), times);
                Assert.InRange(times, Config.DROP_COIN_MIN, Config.DROP_COIN_MAX);
                // The claim text is the ClaimGold format filled with the gold in ToLargeNum form.
                Assert.Equal(string.Format(ManagerMediator.TextDict.GetString(TextDictType.ClaimGold), gold.ToLargeNum()),
                    game.Text("ClaimItem/ContentPanel/ItemPanel/ItemNumImg/ItemNumTxt"));
                // A successful video raises the daily count by one.
                Assert.Equal(count + 1, daily.dailyCount);
                game.Click("ClaimItem/ContentPanel/BottomPanel/ClaimBtnContainer/HasClaimedBtn");
                Assert.False(IsOpen(UIDefine.Name.ClaimItem));
            });
        }

        [Fact]
        public void MoreGoldPastItsDailyLimitGivesNothingAndCloses()
        {
            MoreGoldData daily = Singleton<ActivityModel>.Instance.localActivityData.moreGoldData;
            int count = daily.dailyCount, limit = Prompts(TextDictType.ReachMaxReceiveCount);
            // Setting the count at the limit means the next green-button click must be refused.
            // The finally block puts the count back.
            daily.dailyCount = Config.MORE_COIN_TIME_LIMIT;
            try
            {
                WithoutCoins(() =>
                {
                    Open("TowerMain/Bottom/BuyTank", UIDefine.Name.MoreGold);
                    double coin = Info.Coin;
                    game.Click("MoreGold/ContentPanel/GreenBtn");
                    game.Frames(3);
                    Assert.Equal(limit + 1, Prompts(TextDictType.ReachMaxReceiveCount));
                    Assert.False(IsOpen(UIDefine.Name.MoreGold));
                    Assert.Equal(coin, Info.Coin);
                });
            }
            finally
            {
                daily.dailyCount = count;
            }
        }

        // a reward of a million, so that the coins of monster kills meanwhile cannot pass for it
        [Theory]
        [InlineData(ClaimState.AirDropDouble, "SingleClaimBtn", 1)]
        [InlineData(ClaimState.AirDropDouble, "DoubleClaimBtn", 2)]
        [InlineData(ClaimState.FiveRate, "FiveClaimBtn", 5)]
        [InlineData(ClaimState.TenRate, "TenClaimBtn", 10)]
        public void ClaimItemGivesItsGoldTimesTheClaimButtonsRate(ClaimState state, string button, int rate)
        {
            double coin = Info.Coin;
            // Opens ClaimItem straight through the open signal, with gold as the item, 1e6 as the
            // amount and the claim state.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.ClaimItem, ShowParams = new object[] { ItemType.GOLD, 1e6, state }
            });
            game.Click("ClaimItem/ContentPanel/BottomPanel/ClaimBtnContainer/" + button);
            game.Frames(50);

            // The gain is floored in millions. A gain of 2,000,340, for example, gives 2.
            Assert.Equal(rate, Math.Floor((Info.Coin - coin) / 1e6));
            Assert.False(IsOpen(UIDefine.Name.ClaimItem));
            // Removes the claimed gold and anything else gained, so the purse ends as it started.
            Gm("", (coin - Info.Coin).ToString("R"), "");
        }

        [Fact]
        public void GmAddsTheTypedCoinsAndJumpsToTheTypedLevel()
        {
            int pass = Info.passId;
            Open("TowerMain/Defense/btnGM", UIDefine.Name.GM);
            double coin = Info.Coin;
            game.TypeGm("", "1234", "3");
            try
            {
                Assert.Equal(coin + 1234, Info.Coin);
                Assert.Equal(3, Info.passId);
                game.Until(() => game.Text("TowerMain/Top/LevelNum/txLevelNum") == "1-3");
            }
            finally
            {
                // the jump's board change ends before the jump back
                game.Frames(60);
                // Jumps back to the saved pass and removes the 1234 coins. The 100 frames after
                // that let the jump settle.
                Gm("", "-1234", pass.ToString());
                game.Frames(100);
            }
        }

        [Theory]
        [InlineData("x", "x", "x")]
        [InlineData("67", "", "0")]
        public void GmIgnoresWhatIsNoNumberOrOutOfRange(string tower, string coin, string level)
        {
            Open("TowerMain/Defense/btnGM", UIDefine.Name.GM);
            string board = Board();
            double coins = Info.Coin;
            int pass = Info.passId;
            game.TypeGm(tower, coin, level);

            Assert.Equal(board, Board());
            Assert.Equal(coins, Info.Coin);
            Assert.Equal(pass, Info.passId);
            Assert.False(IsOpen(UIDefine.Name.GM));
        }
    }
}
