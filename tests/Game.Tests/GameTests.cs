/*
 * Drives the one game shared by the "game" collection the way a player would: clicks on screens
 * through the fixture, waits with Until and Frames, then checks singleton models, log lines
 * collected since start, the text EngineHost.PrintScreen reports and records read back through a
 * new GameRecord. Every test runs against the same game, so state one test leaves behind is seen
 * by the next. For that reason most tests close the panels they open, and those that change shared
 * data (turntable count, app info file) put it back at the end.
 */
using System.IO;
using System.Linq;
using com.bribevex;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using com.bribevex.shell;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using static Game.Tests.GameFixture;

namespace Game.Tests
{
    /// <summary>
    /// The game as a player meets it, through clicks on the screens of one running game.
    /// </summary>
    [Collection("game")]
    public class GameTests
    {
        /// <summary>
        /// Shared with every test in the collection; it is not recreated per test, so nothing here
        /// starts from a clean game.
        /// </summary>
        private readonly GameFixture game;

        /// <summary>
        /// xUnit hands in the collection fixture, started once before the first test.
        /// </summary>
        public GameTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void StartLogsInThroughTheServerAndOpensTheBoard()
        {
            // Assert.Single requires each startup line exactly once in the whole log, so a second
            // canvas setup, login or TowerMain open fails the test.
            foreach (string once in new[] { "UIStart canvases", "Login done", "OpenUI TowerMain" })
            {
                Assert.Single(game.Log, line => line.Contains(once));
            }
            Assert.True(Singleton<LoginModel>.Instance.IsLogin);
            Assert.False(string.IsNullOrEmpty(MessageManager.Instance.PlayerId));
            Assert.True(Singleton<RedPacketModel>.Instance.IsInitSuccess);
            Assert.True(IsOpen(UIDefine.Name.TowerMain));
        }

        [Fact]
        public void StartUploadsItsLogsMergedAndCompressedThenEmptiesLogZip()
        {
            string logZip = Path.Combine(Application.persistentDataPath, "logzip");
            // Both conditions are needed: an upload can reach the server folder before the game
            // deletes logzip, and the assertions below expect both done.
            game.Until(() => Directory.GetFiles(game.Uploads).Length > 0 && !Directory.Exists(logZip));
            // Exactly one .lzma upload means the logs were merged into a single file before
            // compressing.
            string upload = Assert.Single(Directory.GetFiles(game.Uploads, "*.log.lzma"));
            Assert.Empty(Directory.GetDirectories(Application.temporaryCachePath));
            // Decompressed beside the upload; the " [Log] " marker shows the file holds the game's
            // log lines.
            LZMAFile.DeCompress(upload, upload + ".log", null);
            Assert.Contains(" [Log] ", File.ReadAllText(upload + ".log"));
        }

        [Fact]
        public void MusicSwitchIsSavedAndReadBack()
        {
            // Read before the clicks so the check holds whichever state an earlier test left.
            bool before = ManagerMediator.GameRecord.System.IsMusicOn;
            game.Click("TowerMain/Top/SettingBtn");
            game.Click("Setting/Bg/Content/Music/Btn");
            game.Click("Setting/Bg/CloseBtn");

            Assert.False(IsOpen(UIDefine.Name.Setting));
            // A new GameRecord reads the stored record, so this checks the switch was saved and
            // not just changed in memory.
            Assert.Equal(!before, new GameRecord().System.IsMusicOn);
        }

        [Fact]
        public void DailySignCountsOnceADay()
        {
            // Kept as a reference so signCount is read from the same object after the clicks.
            PhoneChipSignData sign = Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData;
            int before = sign.signCount;
            game.Click("TowerMain/Top/MoneyNum");
            // Clicked twice on purpose: the count must rise by only one, since the second sign
            // falls on the same day.
            game.Click("MoneyMain/Panel/ShuoMing/Button");
            game.Click("MoneyMain/Panel/ShuoMing/Button");

            Assert.Equal(before + 1, sign.signCount);
            Assert.True(ManagerMediator.SystemTimeManager.IsToday(sign.lastSignTime));
            game.Click("MoneyMain/Panel/Back");
            Assert.False(IsOpen(UIDefine.Name.MoneyMain));
        }

        [Fact]
        public void FirstTurntableDrawGainsARedPacketFromTheServer()
        {
            RedPacketModel redPacket = Singleton<RedPacketModel>.Instance;
            float money = redPacket.PlayerMoney;
            // The draw is only expected to reach the red-packet path once the model reports red
            // cash available.
            game.Until(() => redPacket.IsHaveRedCash);
            game.Click("TowerMain/ActivityButtons/Turntable/openBtn");
            game.Click("TurnTable/ContentPanel/BottomPanel/DrawBtn");
            game.Until(() => IsOpen(UIDefine.Name.RedPacketMain));

            Assert.True(redPacket.PlayerMoney > money);
            // Money is also persisted under the player id plus "PlayerMoney", and must match the
            // in-memory value.
            Assert.Equal(redPacket.PlayerMoney, PlayerPrefs.GetFloat(MessageManager.Instance.PlayerId + "PlayerMoney", 0));
            game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
            game.Click("TurnTable/ContentPanel/TitlePanel/CloseBtn");
        }

        [Fact]
        public void TurntableReopenedSpinsOnceForARedPacketDraw()
        {
            RedPacketModel redPacket = Singleton<RedPacketModel>.Instance;
            var turntable = Singleton<ActivityModel>.Instance.localActivityData.turntableData;
            // Saved so the count forced below can be restored for later tests.
            int total = turntable.totalCount;
            for (int draw = 0; draw < 2; draw++)
            {
                // every third draw takes the red-packet path
                turntable.totalCount = 3;
                game.Until(() => redPacket.IsHaveRedCash);
                game.Click("TowerMain/ActivityButtons/Turntable/openBtn");
                game.Click("TurnTable/ContentPanel/BottomPanel/DrawBtn");
                game.Until(() => IsOpen(UIDefine.Name.RedPacketMain));
                game.Frames(30);
                // Starting at 3, a single spin per draw gives 4; a second spin after reopening
                // would give 5.
                Assert.Equal(4, turntable.totalCount);
                game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
                game.Click("TurnTable/ContentPanel/TitlePanel/CloseBtn");
                // Waits for the panel to be gone so the next round opens it afresh.
                game.Until(() => !IsOpen(UIDefine.Name.TurnTable));
            }
            turntable.totalCount = total;
        }

        [Fact]
        public void BroadcastPlaysFromASavedIndexBeyondItsEntries()
        {
            GuangBoModel guangBo = GuangBoModel.Instance;
            guangBo.StopGuangBo();
            // Two past the last entry, out of the list's range.
            guangBo.DefaultGuangBoInfoIndex = guangBo.DefaultChannelGuangBoInfos.Count + 2;
            guangBo.PlayGuangBo();
            game.Until(() => Singleton<UIModel>.Instance.GuangBoColumn.activeSelf);
            // After playing, the index must lie between 1 and the entry count.
            Assert.InRange(guangBo.DefaultGuangBoInfoIndex, 1, guangBo.DefaultChannelGuangBoInfos.Count);
        }

        [Fact]
        public void PromptShowsOnScreenForItsLifetime()
        {
            // The prompt appears on screen as a Text line holding its message.
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("prompt shown");
            game.Frames(2);
            Assert.Contains("Text \"prompt shown\"", EngineHost.PrintScreen());
            // Sixty frames at the fixture's 1/30 s step is two seconds, after which the prompt
            // must be gone.
            game.Frames(60);
            Assert.DoesNotContain("Text \"prompt shown\"", EngineHost.PrintScreen());
        }

        [Fact]
        public void LoginAsksForTheNewerAwardAndItsReplyLowersTheWaitOverlay()
        {
            // The reply sets gcNewerAward; the extra frames let the overlays react before they are
            // checked.
            game.Until(() => null != Singleton<ActivityModel>.Instance.serverActivityData.gcNewerAward);
            game.Frames(60);
            Assert.False(Singleton<UIModel>.Instance.UIBlockRaycastShow);
            Assert.False(Singleton<UIModel>.Instance.IsShowWaitServerResponse);
        }

        [Fact]
        public void TurntableReopenedShowsItsRewardsAndDrawMarksOnce()
        {
            // Before the first opening the red dot is shown.
            Assert.True(game.Find("TowerMain/ActivityButtons/Turntable/redDot").activeSelf);
            game.Click("TowerMain/ActivityButtons/Turntable/openBtn");
            game.Click("TurnTable/ContentPanel/TitlePanel/CloseBtn");
            game.Until(() => !IsOpen(UIDefine.Name.TurnTable));
            game.Click("TowerMain/ActivityButtons/Turntable/openBtn");

            // After closing and reopening, the wheel still has 8 slots and 5 draw marks, so
            // reopening adds no duplicates.
            Assert.Equal(8, game.Find("TurnTable/ContentPanel/TurnTablePanel/CenterPoint").transform.childCount);
            Assert.Equal(5, game.Find("TurnTable/ContentPanel/BottomPanel/DrawTimesRewardPanel/TimesUI/DrawGroup").transform.childCount);
            game.Click("TurnTable/ContentPanel/TitlePanel/CloseBtn");
        }

        [Fact]
        public void TuiaRewardCallbackAddsItsGoldToTheCoins()
        {
            double coins = Singleton<TowerModel>.Instance.playerInfo.Coin;
            // Sent straight to the SDK callback object as JSON; the coins must rise by the 500
            // gold at once.
            EngineHost.SendMessage("AllSDKCallBack", "OnSDKCallBack", "{\"result\":true,\"action\":\"tuiaReward\",\"gold\":500}");
            Assert.Equal(coins + 500, Singleton<TowerModel>.Instance.playerInfo.Coin);
        }

        [Fact]
        public void SoundEffectsSwitchedOffPlayNoShortSounds()
        {
            // Forced on so the first toggle turns effects off whatever an earlier test left.
            ManagerMediator.GameRecord.System.IsSoundEffectOn = true;
            game.Click("TowerMain/Top/SettingBtn");
            game.Click("Setting/Bg/Content/MusicEffect/Btn");
            game.Frames(35);
            game.Click("Setting/Bg/CloseBtn");
            // With effects off, closing Setting plays no "audio Close".
            Assert.DoesNotContain("audio Close", EngineHost.PrintScreen());

            game.Click("TowerMain/Top/SettingBtn");
            game.Click("Setting/Bg/Content/MusicEffect/Btn");
            game.Click("Setting/Bg/CloseBtn");
            // Turned back on, the close sound shows up, and the saved record holds the on state.
            Assert.Contains("audio Close", EngineHost.PrintScreen());
            Assert.True(new GameRecord().System.IsSoundEffectOn);
        }

        /// <summary>
        /// Opens the GM panel, types only a tank level, then waits until a tank of that level is on
        /// the board.
        /// </summary>
        private void AddTankThroughGM(int level)
        {
            game.Click("TowerMain/Defense/btnGM");
            game.TypeGm(level.ToString(), "", "");
            game.Until(() => TankLevels().Contains(level));
        }

        [Fact]
        public void UnlockShowsEachNewTopLevel()
        {
            foreach (int level in new[] { 4, 5 })
            {
                AddTankThroughGM(level);
                game.Until(() => IsOpen(UIDefine.Name.Unlock));
                // The unlock name text starts with "Lv" and the level, e.g. "Lv4 " for the first
                // round.
                Assert.StartsWith("Lv" + level + " ", game.Find("Unlock/Bg/Content/Name/NameText").GetComponent<Text>().text);
                game.Click("Unlock/Bg/CloseBtn");
            }
        }

        [Fact]
        public void LevelRedPacketOpensOnceOnADoubleClickAndIsHandledOnce()
        {
            AddTankThroughGM(3);
            // A level-3 tank opens Unlock only if it is a new top level, which depends on earlier
            // tests.
            if (IsOpen(UIDefine.Name.Unlock))
            {
                game.Click("Unlock/Bg/CloseBtn");
            }
            LevelRedPacketData levelData = Singleton<ActivityModel>.Instance.localActivityData.levelRedPacketData;
            game.Until(() => Singleton<RedPacketModel>.Instance.IsHaveRedCash);
            game.Click("TowerMain/ActivityButtons/LevelRedPacket/openBtn");
            // Request and reply log counts taken before opening, so only this test's traffic is
            // compared.
            int gains = game.Log.Count(line => line.Contains("action=redPackGain")), replies = game.Log.Count(line => line.Contains("->redPackGain"));
            string openBtn = game.Shown("RedPacketMain/Panel/WaitOpenPanel/OpenBtn");
            // Two clicks with no frame between them act as a double click on the same button.
            EngineHost.Click(openBtn);
            EngineHost.Click(openBtn);
            game.Until(() => game.Log.Count(line => line.Contains("->redPackGain")) > replies);
            game.Frames(5);

            // Only one more request went out, and the level red packet is marked claimed at level
            // 3.
            Assert.Equal(gains + 1, game.Log.Count(line => line.Contains("action=redPackGain")));
            Assert.Equal(3, levelData.claimedLevel);
            Assert.Equal(OpenRedPacketType.Other, Singleton<ActivityModel>.Instance.OpenRedPacketType);
            game.Click("RedPacketMain/Panel/OpenedPanel/CloseBtn");
        }

        [Fact]
        public void CashOutRecordShowsItsOwnAmount()
        {
            // Injected directly; amount 2335 is shown as 23.35, i.e. the amount divided by 100.
            RedPacketHandleMessage.HandleRedPackMessage(new GCRedPackDrawRecord { recordExist = true, amount = 2335, orderId = "100010001" });
            game.Click("TowerMain/Top/MoneyNum");
            game.Click("MoneyMain/Panel/CurMoney/TiXian");

            Assert.Equal("提现金额：23.35元", game.Find("RedPacketMain/Panel/RecordInfoPanel/RecordInfoPanel/Cash").GetComponent<Text>().text);
            game.Click("RedPacketMain/Panel/RecordInfoPanel/RecordInfoPanel/Close");
            game.Click("MoneyMain/Panel/Back");
        }

        [Fact]
        public void DebugOverlayShowsLogAndFpsAndElevenTwoFingerTapsToggleIt()
        {
            // 31 frames of 1/30 s give the overlay a full second to report 30.0 FPS.
            game.Frames(31);
            Assert.Contains("gui FPS: 30.0", EngineHost.PrintScreen());
            Assert.Contains("gui Log: ", EngineHost.PrintScreen());
            // Taps 1 to 10 leave the overlay up, tap 11 hides it, and tap 22 shows it again, so
            // every eleventh tap toggles it.
            for (int i = 1; i <= 22; i++)
            {
                EngineHost.TwoFingerTap();
                game.Frames(1);
                Assert.Equal(i < 11 || i == 22, EngineHost.PrintScreen().Contains("gui "));
            }
        }

        [Fact]
        public void LauncherDownloadsTheAppInfoAndItsRetryBoxTriesAgain()
        {
            Assert.StartsWith("http://127.0.0.1:", ConfigManager.AppInfoConfig.ServerBaseURL);
            ShellLoadingUiView loading = Singleton<com.bribevex.shell.UIManager>.Instance.ShellLoadingUiView;
            Assert.False(loading.gameObject.activeSelf);

            string appInfo = Path.Combine(game.Cdn, "appinfo.json");
            string text = File.ReadAllText(appInfo);
            // Deleting the file makes the next launcher pass fail its download and show the retry
            // box.
            File.Delete(appInfo);
            ContextEntranceUtils.StaticStartCoroutine(UnitySingletonPersistent<Shell>.Instance.InitNext());
            ShellMessageBoxUiView box = Singleton<com.bribevex.shell.UIManager>.Instance.ShellMessageBoxUiView;
            game.Until(() => box.gameObject.activeSelf);
            // Rewritten with RedTime 45 before the retry, so 45 proves the retry fetched the file
            // again.
            File.WriteAllText(appInfo, text.Replace("\"RedTime\":\"30\"", "\"RedTime\":\"45\""));
            EngineHost.Click("UIRoot/ShellMessageBoxUiView/Panel/Confirm");
            game.Until(() => !box.gameObject.activeSelf && !loading.gameObject.activeSelf);
            Assert.Equal(45, ConfigManager.AppInfoConfig.GetAppRedTime());

            // an app info with no entry for this package: its getters give the defaults
            File.WriteAllText(appInfo, text.Replace("com.bribevex.tower", "com.other.app"));
            ContextEntranceUtils.StaticStartCoroutine(UnitySingletonPersistent<Shell>.Instance.InitNext());
            // Waiting for a value other than 45 shows the new file was read; 60 is the default
            // when no entry matches.
            game.Until(() => 45 != ConfigManager.AppInfoConfig.GetAppRedTime() && !loading.gameObject.activeSelf);
            Assert.Equal(60, ConfigManager.AppInfoConfig.GetAppRedTime());
            Assert.False(ConfigManager.AppInfoConfig.IsNextVersion());
            // Original file restored and reloaded until RedTime is 30 again, so later tests see
            // the starting app info.
            File.WriteAllText(appInfo, text);
            ContextEntranceUtils.StaticStartCoroutine(UnitySingletonPersistent<Shell>.Instance.InitNext());
            game.Until(() => 30 == ConfigManager.AppInfoConfig.GetAppRedTime() && !loading.gameObject.activeSelf);
        }

        [Fact]
        public void HallIsEnteredBehindTheLoadingScreenWhichClosesOnceLoaded()
        {
            SceneModel scene = Singleton<SceneModel>.Instance;
            // The loading screen must have closed, with the Hall current and its task queue fully
            // processed.
            game.Until(() => !IsOpen(UIDefine.Name.SceneLoading));
            Assert.Equal(SceneId.Hall, scene.CurrentSceneId);
            Assert.Equal(1f, scene.LoadSceneTaskQueue.ProcessedPercent);
            int opened = game.Log.FindIndex(line => line.Contains("OpenUI SceneLoading"));
            int main = game.Log.FindIndex(line => line.Contains("OpenUI TowerMain"));
            // In the log, loading opens before TowerMain opens, and TowerMain opens before loading
            // closes.
            Assert.True(opened >= 0 && opened < main && main < game.Log.FindIndex(line => line.Contains("CloseUI SceneLoading")));
        }

        [Fact]
        public void PauseOpensTheAntiAddictionBoxWhoseRealNameFormEndsIt()
        {
            // With no ID card saved, pausing must bring up the anti-addiction box.
            ManagerMediator.GameRecord.System.IdCard = null;
            EngineHost.Pause(true);
            game.Until(() => IsOpen(UIDefine.Name.AntiAddiction));
            Assert.True(Singleton<TowerModel>.Instance.isGamePause);
            EngineHost.Pause(false);
            game.Click("AntiAddiction/Panel/Confirm");
            game.Until(() => IsOpen(UIDefine.Name.RealNameAuthentication));
            EngineHost.Type(game.Shown("RealNameAuthentication/Panel/Name"), "张三");
            // The 5-character number leaves the form open; the 18-character one closes it.
            foreach (string idCard in new[] { "12345", "11010519491231002X" })
            {
                EngineHost.Type(game.Shown("RealNameAuthentication/Panel/IdCard"), idCard);
                game.Click("RealNameAuthentication/Panel/Confirm");
                Assert.Equal(idCard.Length != 18, IsOpen(UIDefine.Name.RealNameAuthentication));
            }
            // The accepted number is read back from storage.
            Assert.Equal("11010519491231002X", new GameRecord().System.IdCard);

            // Once an ID card is saved, another pause and resume must not reopen the box.
            EngineHost.Pause(true);
            EngineHost.Pause(false);
            game.Frames(5);
            Assert.False(IsOpen(UIDefine.Name.AntiAddiction));
        }

        /// <summary>
        /// Each button must run its own action: right gives "yes", left gives "no".
        /// </summary>
        [Theory]
        [InlineData("RightButton", "yes")]
        [InlineData("LeftButton", "no")]
        public void MessageBoxAnswerRunsItsActionAndClosesIt(string button, string answer)
        {
            string answered = null;
            Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(new OpenMessageBoxCommand.CommandParam(
                MessageBoxDictType.ExitTishi, () => answered = "yes", () => answered = "no", "title", "content", null, "yes", "no", 0, false));
            game.Until(() => IsOpen(UIDefine.Name.MessageBox));
            game.Click("MessageBox/Panel/" + button);

            Assert.Equal(answer, answered);
            Assert.False(IsOpen(UIDefine.Name.MessageBox));
        }
    }
}
