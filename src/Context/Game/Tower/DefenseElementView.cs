/*
 * Runs the tower-merge defense board: it lays out a grid of floor cells from the current level's
 * background table, places the player's towers and drop items on it, spawns monsters along a path,
 * and turns tower shots into damage and coin rewards. Most state lives in the TowerModel singleton
 * (player info, the tower data grid, the view grid and level tables); this view reads and writes
 * it through wrapper properties and calls SaveData after changes. Init must run first. It sizes
 * the cells, allocates the grids and loads the level config, then a coroutine builds the map
 * before creating towers and starting the level. Update, called each frame, prunes finished
 * tweens, ticks drop spawning while play is active, refills free towers and resets the hammer
 * animation. Pointer callbacks on board towers handle drag to move, swap, merge or destroy, and
 * level end goes through the result UI.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Activity;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Common;
using com.bribevex.nativecode;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using Spine.Unity;
using TMPro;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// Acts as the hub that tower and monster element views call back into: they receive this
    /// instance in their Init and use its grid, damage and bullet methods.
    /// </summary>
    public class DefenseElementView : UIElementView
    {
        /// <summary>
        /// 炮塔父物体 - 管理炮塔UI元素
        /// </summary>
        [AutoUIInject("Twrs")]
        public RectTransform TwrsRoot;

        /// <summary>
        /// 炮塔位置父物体 - 管理炮塔位置UI元素
        /// </summary>
        [AutoUIInject("TwrFloors")]
        public RectTransform TwrFloorsRoot;

        /// <summary>
        /// 掉落 - 红包 - 父物体
        /// </summary>
        [AutoUIInject("RedCoins")]
        public Transform RedCoinsRoot;

        /// <summary>
        /// 空投宝箱 - 父物体
        /// </summary>
        [AutoUIInject("TreasureBoxes")]
        public Transform TreasureBoxesRoot;

        /// <summary>
        /// Floor cell transforms indexed [column, row], filled asynchronously by CreatMap; every
        /// tower, drop and monster path position is taken from these cells.
        /// </summary>
        public RectTransform[,] twrFloors;

        /// <summary>
        /// Parallel grid to TwrViews for red coin and treasure box drops; whether a cell shows a
        /// tower or a drop depends on the level stored in TwrDatas for that cell.
        /// </summary>
        public DropElementView[,] dropViews;

        /// <summary>
        /// Shows TopData, the highest tower level reached; unlike board towers it gets no pointer
        /// listeners, so it cannot be dragged.
        /// </summary>
        public TowerElementView topTwrView;

        /// <summary>
        /// Left and right copies reused by MergeTwr: both slide into the target cell to show the
        /// two source towers joining.
        /// </summary>
        [AutoUIInject("TipTower/TipTowerLeft")]
        public TipTowerElementView TipTowerLeft;

        [AutoUIInject("TipTower/TipTowerRight")]
        public TipTowerElementView TipTowerRight;

        /// <summary>
        /// Floating label placed above the drag target cell, reading either the combine or the
        /// change-position text.
        /// </summary>
        [AutoUIInject("TipTower/TipChange")]
        public Transform TipChange;

        [AutoUIInject("TipTower/TipChange/txTipChange")]
        public LinkImageText txTipChange;

        [AutoUIInject("btnGM")]
        public EventTriggerListener btnGM;

        /// <summary>
        /// Destination a red coin flies to in MoveToBattleRedPacket once the per-pass red packet
        /// count is at its limit.
        /// </summary>
        [AutoUIInject("btnCrtRedPacketCount")]
        public EventTriggerListener btnBattleRedPacket;

        /// <summary>
        /// Pulsing hint shown after a red coin reaches the button while the per-pass count is at
        /// the limit.
        /// </summary>
        [AutoUIInject("btnCrtRedPacketCount/fullTip")]
        public GameObject battleRedPacketFullTip;

        [AutoUIInject("btnCrtRedPacketCount/Text")]
        public TextMeshProUGUI txCrtRedPacketCount;

        /// <summary>
        /// Spine placed on the Dest cell by FillMap; SetJidiState switches it between stand,
        /// victory and failure animations.
        /// </summary>
        [AutoUIInject("Jidi")]
        public SkeletonGraphic Jidi;

        /// <summary>
        /// Spine placed on the Born cell by FillMap; LoadMonsters opens it before spawning and
        /// closes it after the last spawn.
        /// </summary>
        [AutoUIInject("Chushengdian")]
        public SkeletonGraphic Chushengdian;

        /// <summary>
        /// Owning main UI, set in Init; it holds the coin, level and wait-tower labels and the shop
        /// and buy buttons used as effect anchors.
        /// </summary>
        private TowerMainUIView main;
        /// <summary>
        /// Seconds since the hammer last played its tap animation; UpdateChuiziAnimState returns it
        /// to idle after 5 seconds.
        /// </summary>
        private float chuiziTime = 0;
        /// <summary>
        /// Coins earned from kills in the current small level; reset by StartSmallLevel and passed
        /// to the PassLevel UI by EndThisLevel.
        /// </summary>
        private double crtCoinCount;
        /// <summary>
        /// Seconds accumulated toward GameConfig.DROP_CD, which is in milliseconds; clicking any
        /// drop also resets it, delaying the next spawn.
        /// </summary>
        private float dropTime = 0;
        /// <summary>
        /// Handle to the running LoadMonsters coroutine, kept so NextLevel can stop spawning for
        /// the level being left.
        /// </summary>
        private Coroutine loadMstsCoroutine;
        /// <summary>
        /// Seconds toward the next free tower; a value of exactly 0 tells UpdateWaitTower to
        /// restart the water fill animation.
        /// </summary>
        private float waitTime = 0;

        public DefenseElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        /// <summary>
        /// The view grid is stored on TowerModel, not on this instance, so any code reading the
        /// model sees the same views.
        /// </summary>
        public TowerElementView[,] TwrViews
        {
            get { return Model.twrViews; }
            set { Model.twrViews = value; }
        }

        /// <summary>
        /// Resolved through the singleton on every access, so every board property below reads the
        /// live model.
        /// </summary>
        private TowerModel Model { get { return Singleton<TowerModel>.Instance; } }

        private TowerPlayerInfo PlayerInfo { get { return Model.playerInfo; } }

        /// <summary>
        /// Indexed [column, row] like twrFloors; null means an empty cell, and levels at or above
        /// TowerData.RedCoin mark drops, not towers.
        /// </summary>
        private TowerData[,] TwrDatas { get { return PlayerInfo.Towers; } }

        private TowerData TopData { get { return PlayerInfo.topData; } }

        /// <summary>
        /// Number of Tower-type floor cells in the current layout, recomputed by ResetLevelConfigs.
        /// </summary>
        private int CrtTwrFloorCount
        {
            get { return Model.crtTwrFloorCount; }
            set { Model.crtTwrFloorCount = value; }
        }

        private int LastTwrFloorCount
        {
            get { return Model.lastTwrFloorCount; }
            set { Model.lastTwrFloorCount = value; }
        }

        /// <summary>
        /// Assigning Coin also rewrites the coin label, saves, and dispatches the price refresh
        /// signal, so every coin change flows through this setter.
        /// </summary>
        private double Coin
        {
            get
            {
                return PlayerInfo.Coin;
            }
            set
            {
                PlayerInfo.Coin = value;
                main.CoinNum.text = value.ToLargeNum();
                Model.SaveData();
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.RefreshPriceStateSignal.Dispatch();
            }
        }

        /// <summary>
        /// Tower input needs both that no merge tween is running and that the tower main UI or the
        /// guide UI is on top.
        /// </summary>
        private bool CanInputTwr { get { return IsTwrsStop && (Model.IsTowerMainTop || Model.TopUIName == UIDefine.Name.Guide); } }

        /// <summary>
        /// 是否所有的炮塔都停止移动 exchange merge destory取合并操作
        /// </summary>
        private bool IsTwrsStop { get { return twrMoveTweeners.Count == 0; } }

        /// <summary>
        /// Set by GameFail and GameVictor, cleared by StartSmallLevel; the boss warning effect also
        /// waits on it to end.
        /// </summary>
        public bool IsGameEnd { get { return Model.isGameEnd; } set { Model.isGameEnd = value; } }

        private bool IsGamePause { get { return Model.isGamePause; } set { Model.isGamePause = value; } }

        /// <summary>
        /// Cell size derived in Init from the TwrsRoot rect: for example a 720-unit-wide root with
        /// 5 columns gives 144 per cell.
        /// </summary>
        public float TowerWidth { get; private set; }

        public float TowerHeight { get; private set; }

        public GameConstantsConfig GameConfig
        {
            get
            {
                return ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;
            }
        }

        /// <summary>
        /// Each assignment, including the ones in ResetLevelConfigs, also dispatches a ServerGift
        /// red-dot refresh.
        /// </summary>
        public TableTemplatePassLevel TablePassLevel
        {
            get { return Model.TablePassLevel; }
            set
            {
                Model.TablePassLevel = value;
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
            }
        }

        public TableTemplateBgArray TableBgArray
        {
            get { return Model.TableBgArray; }
            set { Model.TableBgArray = value; }
        }

        public FloorType[,] FloorTypes
        {
            get { return Model.FloorTypes; }
            set { Model.FloorTypes = value; }
        }

        public List<TowerPos> MonsterPosPath
        {
            get { return Model.MonsterPosPath; }
            set { Model.MonsterPosPath = value; }
        }

        /// <summary>
        /// World positions of the MonsterPosPath cells, built when LoadMonsters starts;
        /// CalMstMoveTime uses its length.
        /// </summary>
        public Vector3[] MonsterPath { get; private set; }

        /// <summary>
        /// Order matters here: cell sizes and grids must exist before ResetLevelConfigs and
        /// CreatMap, and towers are only created once every floor cell exists.
        /// </summary>
        public void Init(TowerMainUIView view)
        {
            main = view;
            TowerWidth = TwrsRoot.rect.width / GameConfig.TOWER_H_COUNHT;
            TowerHeight = TwrsRoot.rect.height / GameConfig.TOWER_V_COUNHT;

            twrFloors = new RectTransform[GameConfig.TOWER_V_COUNHT, GameConfig.TOWER_V_COUNHT];
            TwrViews = new TowerElementView[GameConfig.TOWER_V_COUNHT, GameConfig.TOWER_V_COUNHT];
            dropViews = new DropElementView[GameConfig.TOWER_V_COUNHT, GameConfig.TOWER_V_COUNHT];
            // Must run before CreatMap because FillMap reads TableBgArray and FloorTypes set here.
            ResetLevelConfigs();
            main.CoinNum.text = Coin.ToLargeNum();
            // Floors are spawned asynchronously, so tower creation waits for the callback;
            // CreatTwr and CreatDrop read twrFloors positions.
            ContextEntranceUtils.StaticStartCoroutine(CreatMap(() =>
            {
                CreatTowers();
                CreatTopTwr();
                // Credits free towers earned while the game was closed before the level starts.
                InitWaitTower();
                TipTowerLeft.gameObject.SetActive(false);
                TipTowerRight.gameObject.SetActive(false);
                TipChange.gameObject.SetActive(false);
                // Starts the level flow, including monster spawning, only after the board is fully
                // built.
                StartSmallLevel();
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.InitActivityIconSignal.Dispatch();
                // The GM button is visible only when NativeCodeGlobalInterface.IsDebug returns
                // true.
                btnGM.gameObject.SetActive(NativeCodeGlobalInterface.IsDebug());
            }));
        }

        public void Update()
        {
            // Rebuilds the list each frame without tweens that are no longer active, which is what
            // lets IsTwrsStop turn true again after a merge.
            twrMoveTweeners = twrMoveTweeners.Where(t => t.IsActive()).ToList();
            // Drop spawning pauses while the game is paused or ended; free tower refill and the
            // hammer idle check keep running.
            if (!IsGamePause && !IsGameEnd)
            {
                UpdateDrop();
            }
            UpdateWaitTower();
            UpdateChuiziAnimState();
        }

        /// <summary>
        /// Chooses the level row for PlayerInfo.passId and derives floor types, the count of tower
        /// cells, and the monster path from it.
        /// </summary>
        public void ResetLevelConfigs()
        {
            // The last table row supplies the chapter step, difficulty and reward values used once
            // passId runs past the table.
            int maxRow = ManagerMediator.DataManager.GetTableRowCount(typeof(TableTemplatePassLevel));
            TableTemplatePassLevel lastPass = ManagerMediator.DataManager.GetTableData<TableTemplatePassLevel>(maxRow);
            int bigPassId = lastPass.bigPassId;
            double diff = lastPass.diff;
            double rewardCoeff = lastPass.rewardCoeff;

            // Within the table the row is used as loaded.
            if (PlayerInfo.passId <= maxRow)
            {
                TablePassLevel = ManagerMediator.DataManager.GetTableData<TableTemplatePassLevel>(PlayerInfo.passId);
                TableBgArray = ManagerMediator.DataManager.GetTableData<TableTemplateBgArray>(TablePassLevel.bgArrayId);
            }
            else
            {
                // Wraps passId back into the table: with 30 rows, passId 65 gives 65 % 30 = 5, and
                // passId 60 gives 0, which maps to row 30.
                int passId = PlayerInfo.passId % maxRow == 0 ? maxRow : PlayerInfo.passId % maxRow;
                TableTemplatePassLevel tplp = ManagerMediator.DataManager.GetTableData<TableTemplatePassLevel>(passId);
                // A new object is built so the chapter, difficulty and reward edits below land on
                // it.
                TablePassLevel = new TableTemplatePassLevel
                {
                    bigPassId = tplp.bigPassId,
                    smallPassId = tplp.smallPassId,
                    name = tplp.name,
                    mstsDic = tplp.mstsDic,
                    diff = tplp.diff,
                    rewardCoeff = tplp.rewardCoeff,
                    isBoss = tplp.isBoss,
                    bgArrayId = tplp.bgArrayId,
                };
                TableBgArray = ManagerMediator.DataManager.GetTableData<TableTemplateBgArray>(TablePassLevel.bgArrayId);
                // Chapter offset example with 30 rows and a last-row bigPassId of 10: passId 65
                // uses row 5 plus 65 / 30 = 2 steps, so +20; passId 60 uses row 30 plus 60 / 30 -
                // 1 = 1 step, so +10.
                if (passId == maxRow)
                    TablePassLevel.bigPassId += (PlayerInfo.passId / maxRow - 1) * bigPassId;//版本扩大的时候大章节叠加
                else
                    TablePassLevel.bigPassId += PlayerInfo.passId / maxRow * bigPassId;//版本扩大的时候大章节叠加
                // Past the table, every level takes the last row's difficulty and reward
                // coefficient, whatever row it wrapped to.
                TablePassLevel.diff = diff; //版本扩大的时候额外增加难度
                TablePassLevel.rewardCoeff = rewardCoeff;//额外增加难度的时候收益增加
            }

            // The name is built after the offset, so wrapped levels display the shifted chapter
            // number.
            TablePassLevel.name = ManagerMediator.TextDict.GetString(TextDictType.PartAndLevel, TablePassLevel.bigPassId, TablePassLevel.smallPassId);
            FloorTypes = TableBgArray.FloorTypes;
            // Counts Tower floor cells across the whole layout; NextLevel copies the old value to
            // LastTwrFloorCount before this runs again.
            CrtTwrFloorCount = FloorTypes.Cast<FloorType>().Where(f => f == FloorType.Tower).Count();
            MonsterPosPath = TableBgArray.GetMonsterPath();
        }

        /// <summary>
        /// Spawns one floor effect per cell, waits until the bottom-right cell reports completion,
        /// then paints the map and runs the callback.
        /// </summary>
        public IEnumerator CreatMap(System.Action endCallBack = null)
        {
            bool isMapComplete = false;
            for (int i = 0; i < GameConfig.TOWER_V_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_H_COUNHT; j++)
                {
                    // Per-iteration copies, because C# for-loop variables are shared and the
                    // callbacks run later.
                    int i1 = i;
                    int j1 = j;
                    ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TwrFloor, TwrFloorsRoot).Play((go) =>
                    {
                        // Places the cell at its center: x grows right and y grows downward as
                        // negative values, so column 2, row 1 with 144x150 cells sits at (360,
                        // -225).
                        go.transform.localPosition = new Vector2(TowerWidth * (j1 + 0.5f), -TowerHeight * (i1 + 0.5f));
                        go.name = string.Format("TwrFloor{0}-{1}", j1, i1);
                        RectTransform rect = go.GetComponent<RectTransform>();
                        // Stored as [column, row], the indexing every other grid access in this
                        // class uses.
                        twrFloors[j1, i1] = rect;
                    }, (go) =>
                    {
                        // Only the bottom-right cell's second callback sets the flag, so the wait
                        // below is keyed to that one cell.
                        if (i1 == GameConfig.TOWER_V_COUNHT - 1 && j1 == GameConfig.TOWER_H_COUNHT - 1)
                        {
                            isMapComplete = true;
                        }
                    });
                }
            }
            // WaitUntil checks the flag once per frame.
            yield return new WaitUntil(() => { return isMapComplete; });
            FillMap();
            endCallBack?.Invoke();
        }

        /// <summary>
        /// Paints each floor cell for the current background table and decides whether its item
        /// image shows a decoration, moves a spine onto it, or hides.
        /// </summary>
        public void FillMap()
        {
            Dictionary<int, int> dic = TableBgArray.item_array;
            int floorStyle = TableBgArray.floorStyle;
            // Background sprites come from the same table row as the floors.
            main.SetBgSprites(TableBgArray.bgSpriteIds);
            for (int i = 0; i < GameConfig.TOWER_V_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_H_COUNHT; j++)
                {
                    FloorType type = FloorTypes[j, i];
                    RectTransform rect = twrFloors[j, i];
                    Image bg = rect.GetComponent<Image>();
                    int floorId = TableBgArray.floor_array[j, i];
                    TableTemplateFloor floor_tpl = ManagerMediator.DataManager.GetTableData<TableTemplateFloor>(floorId);
                    // floorStyle picks which of a floor template's sprites is used, so one layout
                    // can be reskinned.
                    bg.SetSprite(floor_tpl.spriteIds[floorStyle]);
                    // Flat key into item_array with row stride TOWER_V_COUNHT: column 2, row 3
                    // with a stride of 7 gives 2 + 3 * 7 = 23.
                    int xy = j + i * GameConfig.TOWER_V_COUNHT;
                    Image item = rect.transform.Find("item").GetComponent<Image>();

                    bool isNormalItem = dic.ContainsKey(xy);
                    // Enabled first because cells are reused across levels; each branch below then
                    // hides it again where needed.
                    item.gameObject.SetActive(true);

                    // A table decoration takes precedence: a cell listed in item_array never
                    // becomes the Born or Dest anchor.
                    if (isNormalItem)
                    {
                        TableTemplateFloor item_tpl = ManagerMediator.DataManager.GetTableData<TableTemplateFloor>(dic[xy]);
                        item.SetSprite(item_tpl.spriteIds[floorStyle]);
                        Model.SetImageNativeRatioSize(item, 120, true);
                    }
                    else if (type == FloorType.Born)
                    {
                        // The spawn spine moves to the Born cell, 15 local units below the item,
                        // converted through the item's parent into world space.
                        Chushengdian.transform.position = item.transform.parent.TransformPoint(item.transform.localPosition - new Vector3(0, 15, 0));
                        item.gameObject.SetActive(false);
                        Model.SetImageNativeRatioSize(item, 80, true);
                    }
                    else if (type == FloorType.Dest)
                    {
                        // Same placement for the Dest spine, 20 units below the item.
                        Jidi.transform.position = item.transform.parent.TransformPoint(item.transform.localPosition - new Vector3(0, 20, 0));
                        item.gameObject.SetActive(false);
                        Model.SetImageNativeRatioSize(item, 80, true);
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 开始小关卡
        /// </summary>
        public void StartSmallLevel()
        {
            // Clears the end flag and the per-level coin tally before anything can end the level
            // again.
            IsGameEnd = false;
            crtCoinCount = 0;
            SetJidiState(JidiState.Stand);
            main.LevelNum.text = TablePassLevel.name;
            // Boss levels first play a warning sound and the BossComing effect, then start
            // spawning after a delay.
            if (TablePassLevel.isBoss)
            {
                //播放警报声
                ManagerMediator.AudioManager.PlayAudio(AudioId.Warning);
                IUIDynamicEffectController ctrl = ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.BossComing);
                ctrl.Play((go) =>
                {
                    LifeTimeHelper life = go.GetComponent<LifeTimeHelper>();
                    // The lifetime is maxed so the effect stays up; the local coroutine ends it
                    // only once IsGameEnd turns true.
                    life.LifeTimeInSeconds = float.MaxValue;
                    ContextEntranceUtils.StaticStartCoroutine(CheckBossComingEffectEnd());

                    IEnumerator CheckBossComingEffectEnd()
                    {
                        yield return new WaitUntil(JudgeBossComingEffectEnd);
                        life.EndAction.Invoke();
                    }
                });

                // The banner child is hidden after 3.867 s, while monster loading begins slightly
                // earlier at 3.667 s.
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    ctrl.View.transform.Find("BossComing").gameObject.SetActive(false);
                }, 3.867f);

                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    endLoad();
                }, 3.667f);
            }
            else
            {
                endLoad();
            }

            // Shared tail: fires the first guide, starts monster spawning, and on every third pass
            // (playPassCount 3, 6, 9...) shows the activity tip 4 seconds later.
            void endLoad()
            {
                //第一天第一次的时候触发第一个引导
                Singleton<GuideManager>.Instance.FirstGuideTrigger();
                // Stored so NextLevel can stop this coroutine if the level changes before spawning
                // ends.
                loadMstsCoroutine = ContextEntranceUtils.StaticStartCoroutine(LoadMonsters());
                if (Model.playPassCount % 3 == 0 && Model.playPassCount > 0)
                {
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        Singleton<ActivityModel>.Instance.ShowTip();

                    }, 4f);
                }
            }
        }

        /// <summary>
        /// Wait condition for the boss effect: it ends when the level ends.
        /// </summary>
        private bool JudgeBossComingEffectEnd()
        {
            return IsGameEnd;
        }

        /// <summary>
        /// 游戏失败
        /// </summary>
        public void GameFail()
        {
            // The guard makes later failures or victories in the same level no-ops; monsters are
            // frozen and the result UI opens after 2 seconds.
            if (!IsGameEnd)
            {
                SetJidiState(JidiState.Failure);
                ManagerMediator.AudioManager.PlayAudio(AudioId.JidiLose);
                mstViews.ForEach((m) => { m.StopMove(); });
                IsGameEnd = true;
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    main.ShowResultEnd(() =>
                    {
                        EndThisLevel(false);
                    });
                }, 2);
            }
        }

        /// <summary>
        /// 游戏胜利
        /// </summary>
        public void GameVictor()
        {
            // Same guard as GameFail, but monsters are not stopped here.
            if (!IsGameEnd)
            {
                IsGameEnd = true;
                ManagerMediator.AudioManager.PlayAudio(AudioId.JidiWin);
                SetJidiState(JidiState.Victory);
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    main.ShowResultEnd(() =>
                    {
                        EndThisLevel(true);
                    });
                }, 2);
            }
        }

        public void EndThisLevel(bool isSuccess)
        {
            // Opens the PassLevel UI with the outcome and the coins earned this level as show
            // parameters.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            { UIName = UIDefine.Name.PassLevel, ShowParams = new object[] { isSuccess, crtCoinCount } });
        }

        /// <summary>
        /// Moves passId forward or back, reloads the level config, stops spawning, and either
        /// rebuilds the whole board with a chapter animation or only repaints it.
        /// </summary>
        public void NextLevel(bool isSuccess, bool? isBoss)
        {
            //不管成功与否检查下一大关 刷地图
            //成功往后推一关 失败找前一大关 找到前一关
            isBoss = isBoss ?? TablePassLevel.isBoss;
            if (isSuccess)
            {
                PlayerInfo.passId += 1;
            }
            else
            {
                // On failure, finds the lowest TemplateId sharing this chapter; if passId is not
                // that first level it steps back one, e.g. rows 11-20 and passId 14 goes to 13,
                // while passId 11 stays.
                int minlevelId = PlayerInfo.passId;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplatePassLevel>((p) =>
                {
                    if (p.bigPassId == TablePassLevel.bigPassId && p.TemplateId < minlevelId)
                    {
                        minlevelId = p.TemplateId;
                    }
                });
                if (minlevelId < PlayerInfo.passId)
                {
                    PlayerInfo.passId -= 1;
                }
            }
            // Records the old tower cell count before ResetLevelConfigs recomputes it for the new
            // layout.
            LastTwrFloorCount = CrtTwrFloorCount;
            ResetLevelConfigs();
            // Stops spawning left over from the previous level.
            if (loadMstsCoroutine != null)
            {
                ContextEntranceUtils.StaticStopCoroutine(loadMstsCoroutine);
            }

            // Only a won boss level changes chapter: the effect's first callback resets the red
            // packet count and rebuilds monsters, towers and map for the new layout, and the
            // second starts the level and saves.
            if (isBoss.Value && isSuccess)
            {
                //如果上一关是Boss则要进行动画表现
                Model.PlayBigLevelChangeEffect(() =>
                {
                    Model.CrtPassRedPacketCount = 0;
                    Model.isGetRedPacketViewOpen = true;
                    main.LevelNum.text = TablePassLevel.name;
                    SetJidiState(JidiState.Stand);
                    ClearAllMsts();
                    // Clearing towers resets their positions against the new FloorTypes, which
                    // ResetLevelConfigs has already loaded.
                    ClearAllTwrs();
                    FillMap();
                    CreatTowers();
                }, () =>
                {
                    StartSmallLevel();
                    Model.SaveData();
                });
            }
            else
            {
                //清小关卡主界面
                SetJidiState(JidiState.Stand);
                ClearAllMsts();
                FillMap();
                StartSmallLevel();
                Model.SaveData();
            }
        }

        /// <summary>
        /// 设置管理者佐伊的动画状态
        /// </summary>
        /// <param name="state"></param>
        public void SetJidiState(JidiState state)
        {
            // Initialize(true) restarts the spine with the new starting animation; Stand also
            // hides the result mask, while Victory and Failure show the result animation.
            switch (state)
            {
                case JidiState.Stand:
                    Jidi.startingAnimation = "stand";
                    Jidi.timeScale = 1;
                    Jidi.startingLoop = true;
                    Jidi.Initialize(true);
                    main.HideResultMask();
                    break;
                case JidiState.Victory:
                    Jidi.startingAnimation = "victory";
                    Jidi.startingLoop = true;
                    Jidi.timeScale = 1f;
                    Jidi.Initialize(true);
                    main.ShowResultAni();
                    break;
                case JidiState.Failure:
                    Jidi.startingAnimation = "failure";
                    Jidi.startingLoop = false;
                    // Failure plays once at half speed; the other states loop.
                    Jidi.timeScale = 0.5f;
                    Jidi.Initialize(true);
                    main.ShowResultAni();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置怪物出生点动画状态
        /// </summary>
        /// <param name="state"></param>
        public void SetChushengdiState(ChushengdianState state)
        {
            // Stand loops at normal speed; Guanbi and Dakai play once at half speed.
            switch (state)
            {
                case ChushengdianState.Stand:
                    Chushengdian.startingAnimation = "stand";
                    Chushengdian.startingLoop = true;
                    Chushengdian.timeScale = 1;
                    Chushengdian.Initialize(true);
                    break;
                case ChushengdianState.Guanbi:
                    Chushengdian.startingAnimation = "guanbi";
                    Chushengdian.startingLoop = false;
                    Chushengdian.timeScale = 0.5f;
                    Chushengdian.Initialize(true);
                    break;
                case ChushengdianState.Dakai:
                    Chushengdian.startingAnimation = "dakai";
                    Chushengdian.startingLoop = false;
                    Chushengdian.timeScale = 0.5f;
                    Chushengdian.Initialize(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 生成塔
        /// </summary>
        public void CreatTowers()
        {
            //遍历生成塔
            for (int i = 0; i < GameConfig.TOWER_V_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_H_COUNHT; j++)
                {
                    // Data drives creation: drop levels get drop views flying in from their icons,
                    // and every other non-null cell gets a tower view.
                    TowerData data = TwrDatas[j, i];
                    TowerPos pos = new TowerPos(j, i);
                    if (data != null)
                    {
                        if (data.level == TowerData.RedCoin || data.level == TowerData.TreasureBox)
                        {
                            CreatDrop(pos, data);
                        }
                        else
                        {
                            CreatTwr(new TowerPos(j, i), data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清空所有土塔 -刷新
        /// </summary>
        public void ClearAllTwrs()
        {
            // Tower data is reset against the current FloorTypes and saved before any view is
            // removed.
            PlayerInfo.ResetTwrPos(FloorTypes);
            Model.SaveData();
            //删除界面土塔 以及土塔数据
            for (int i = 0; i < GameConfig.TOWER_V_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_H_COUNHT; j++)
                {
                    if (TwrViews[j, i] != null)
                    {
                        // DestroyImmediate removes the views right away, so CreatTowers can refill
                        // the same cells in the same frame.
                        GameObject.DestroyImmediate(TwrViews[j, i].gameObject);
                        TwrViews[j, i] = null;
                    }
                    if (dropViews[j, i] != null)
                    {
                        GameObject.DestroyImmediate(dropViews[j, i].gameObject);
                        dropViews[j, i] = null;
                    }
                }
            }

            // preDrops holds placeholders for drops still in flight; they are removed here as
            // well.
            preDrops.ForEach((p) =>
            {
                ManagerMediator.UIDynamicEffectManager.Destroy(p);
            });
            preDrops.Clear();
        }

        /// <summary>
        /// 创建塔
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="data"></param>
        /// <param name="endCallBack"></param>
        public void CreatTwr(TowerPos pos, TowerData data, System.Action endCallBack = null)
        {
            // The view is registered in TwrViews only inside the async callback, so TwrViews can
            // still be null for this cell right after the call returns.
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.Tower, TwrsRoot).Play((go) =>
            {
                go.transform.position = twrFloors[pos.x, pos.y].position;
                go.name = string.Format("Tank{0}_{1}", pos.x, pos.y);
                TowerElementView tower = go.TouchAutoInjectUI<TowerElementView>();
                tower.Init(this, data);
                // Board towers get the press, drag and release handlers that drive moving,
                // swapping and merging.
                tower.listener.OnDownDelegate = OnTwrDownDelegate;
                tower.listener.OnDragDelegate = OnTwrDragDelegate;
                tower.listener.OnUpDelegate = OnTwrUpDelegate;
                TwrViews[pos.x, pos.y] = tower;
                // endCallBack runs after registration, so callers can rely on TwrViews holding the
                // new view.
                endCallBack?.Invoke();
            });
        }

        /// <summary>
        /// 创建左上角顶层塔
        /// </summary>
        public void CreatTopTwr()
        {
            TowerData data = TopData;
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.Tower, TwrsRoot).Play((go) =>
            {
                // Placed at (3 x TowerWidth, 0.95 x TowerHeight) in TwrsRoot space, above the
                // grid, whose cells all use negative y.
                go.transform.localPosition = new Vector2(TowerWidth * 3, TowerHeight * 0.95f);
                go.name = "topTwr";
                topTwrView = go.TouchAutoInjectUI<TowerElementView>();
                topTwrView.Init(this, data);
            });
        }

        /// <summary>
        /// 尝试重置顶层炮塔
        /// </summary>
        public void TryResetTopTower()
        {
            // Compares the best tower on the board with TopData; only a higher level opens the
            // unlock UI, updates the labels and top view, saves, and refreshes red dots.
            TowerData maxData = PlayerInfo.GetTopData();
            if (maxData.level > TopData.level)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.Unlock });
                TopData.level = maxData.level;
                // The free tower level depends on TopData, so the wait label changes along with
                // it.
                main.txWaitLevel.text = GetWaitTowerLevel().ToString();
                topTwrView.Init(this, TopData);
                main.TankLevel.text = ManagerMediator.DataManager.GetTableData<TableTemplateTower>(Model.GetTopLevelTank()).freeTowerLevel.ToString();
                Model.SaveData();
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(LevelRedPacket));
            }
        }

        /// <summary>
        /// 开启操作提示
        /// </summary>
        /// <param name="isMerge"></param>
        /// <param name="targetPos"></param>
        public void OpenTipChange(bool isMerge, TowerPos targetPos)
        {
            TipChange.gameObject.SetActive(true);
            if (isMerge)
            {
                txTipChange.text = ManagerMediator.TextDict.GetString(TextDictType.Combine);
            }
            else
            {
                txTipChange.text = ManagerMediator.TextDict.GetString(TextDictType.ChangePos);
            }
            // Snapped to the target cell in world space, then raised 95 local units so it sits
            // above the tower.
            TipChange.transform.position = twrFloors[targetPos.x, targetPos.y].transform.position;
            TipChange.transform.localPosition += new Vector3(0, 95, 0);
        }

        /// <summary>
        /// 关闭操作提示
        /// </summary>
        public void CloseTipChange()
        {
            TipChange.gameObject.SetActive(false);
        }

        /// <summary>
        /// 改变金币数量
        /// </summary>
        /// <param name="addCount"></param>
        public void ChangeCoin(double addCount)
        {
            // The Coin setter writes the final value and label at once; the tween then counts the
            // label up from the old value, e.g. 100 + 50 shows 150, then animates 100 to 150 over
            // 0.7 s.
            double tempCoin = Coin;
            Coin += addCount;
            DOTween.To(() => tempCoin, x =>
            {
                tempCoin = x;
                main.CoinNum.text = tempCoin.ToLargeNum();
            }, tempCoin + addCount, 0.7f);
            Model.SaveData();
            Singleton<TowerSignalManager>.Instance.ViewSignalManager.RefreshPriceStateSignal.Dispatch();
        }

        /// <summary>
        /// 按下塔处理函数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="evt"></param>
        public void OnTwrDownDelegate(GameObject go, PointerEventData evt)
        {
            // Press, drag and release work as one sequence: press records pressPos and shows
            // helpers, drag moves a floating copy, and release applies the result and clears
            // state.
            if (!CanInputTwr) { return; }
            // While the guide group index is below 3, presses are only taken while the guide UI is
            // active.
            if (Singleton<GuideManager>.Instance.curGroupIndex < 3 && !Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.Guide))
            { return; }
            main.ShopTip.gameObject.SetActive(true);
            TowerElementView target = go.GetComponent<TowerElementView>();
            // Dims the pressed tower to alpha 192/255, about 75%, while it is held.
            target.imgTower.color = new Color(255f, 255f, 255f, 192f) / 255f;

            //遍历找到此塔坐标
            for (int i = 0; i < GameConfig.TOWER_H_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_V_COUNHT; j++)
                {
                    if (TwrViews[i, j] == target)
                    {
                        pressPos = new TowerPos(i, j);
                    }
                }
            }
            //找到塔的屏幕坐标 获取位置
            RectTransformUtility.ScreenPointToWorldPointInRectangle(target.transform as RectTransform
                , evt.position, evt.pressEventCamera, out Vector3 pos);

            // TipTowerTouch is set asynchronously; the drag and release handlers move it and
            // release destroys it.
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TipTower).Play((tip) =>
            {
                TipTowerTouch = tip.TouchAutoInjectUI<TipTowerElementView>();
                TipTowerTouch.Init(TwrDatas[pressPos.x, pressPos.y]);
                TipTowerTouch.transform.position = pos;
            });

            //遍历所有相同塔并附加阴影
            List<TowerPos> samePos = PlayerInfo.GetSameLevelPos(pressPos);
            for (int i = 0; i < samePos.Count; i++)
            {
                TowerPos sp = samePos[i];
                IUIDynamicEffectController block = ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TowerBlock, TwrsRoot).Play((blockGo) =>
                {
                    blockGo.transform.position = twrFloors[sp.x, sp.y].transform.position;
                });
                twrBlocks.Add(block);
            }
        }

        /// <summary>
        /// Floating copy of the pressed tower that follows the finger during a drag.
        /// </summary>
        public TipTowerElementView TipTowerTouch;

        /// <summary>
        /// Invalid whenever no drag is active; drag and release ignore input until a press sets it.
        /// </summary>
        private TowerPos pressPos = TowerPos.Invalid;

        /// <summary>
        /// Cell nearest the pointer, recomputed on every drag and on release.
        /// </summary>
        private TowerPos minPos = TowerPos.Invalid;

        /// <summary>
        /// Scratch values from the last nearest-cell check, cleared on release.
        /// </summary>
        private TowerData targetData;
        private TowerData pressData;
        private FloorType targetType;

        /// <summary>
        /// 拖住塔处理函数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="evt"></param>
        public void OnTwrDragDelegate(GameObject go, PointerEventData evt)
        {
            // Moves the floating copy with the finger and shows a swap or combine hint over the
            // nearest tower cell.
            if (!CanInputTwr || pressPos == TowerPos.Invalid) { return; }
            //找到屏幕坐标对应世界坐标并把塔移到世界坐标
            RectTransformUtility.ScreenPointToWorldPointInRectangle(TipTowerTouch.transform as RectTransform
                , evt.position, evt.pressEventCamera, out Vector3 pos);
            //约束提示塔不能下到底下
            if (Model.TopUIName == UIDefine.Name.Guide)
            {
                Vector3 pos2 = TwrFloorsRoot.InverseTransformPoint(pos);
                pos2.x = Mathf.Clamp(pos2.x, 120, 240);
                pos2.y = Mathf.Clamp(pos2.y, -480, -240);
                pos = TwrFloorsRoot.TransformPoint(pos2);
            }
            TipTowerTouch.transform.position = pos;


            //遍历塔找到最近塔
            float minDis = float.MaxValue;
            for (int i = 0; i < GameConfig.TOWER_H_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_V_COUNHT; j++)
                {
                    float dis = Vector3.Distance(pos, twrFloors[i, j].position);
                    if (dis < minDis)
                    {
                        minDis = dis;
                        minPos = new TowerPos(i, j);
                    }
                }
            }

            targetData = TwrDatas[minPos.x, minPos.y];
            targetType = FloorTypes[minPos.x, minPos.y];
            pressData = TwrDatas[pressPos.x, pressPos.y];

            //判断自身与比较塔是同一个 或者目标为掉落物 获取目标不为塔
            if (pressPos == minPos || targetType != FloorType.Tower || targetData == null)
            {
                CloseTipChange();
                return;
            }

            // Any level at or above TowerData.RedCoin is a drop, which cannot be swapped or
            // merged.
            if (targetData != null && targetData.level >= TowerData.RedCoin)
            {
                CloseTipChange();
                return;
            }

            // Different levels hint a swap; equal levels hint a merge.
            if (targetData.level != pressData.level)
            {
                //不同塔 提示改变位置
                OpenTipChange(false, minPos);
                return;
            }

            if (targetData.level == pressData.level)
            {
                //相同塔 提示合并
                OpenTipChange(true, minPos);
            }


        }

        /// <summary>
        /// 塔抬起处理函数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="evt"></param>
        public void OnTwrUpDelegate(GameObject go, PointerEventData evt)
        {
            // The guard checks only IsTwrsStop, so a release still clears drag state when another
            // UI is on top; the CanInputTwr branch below then leaves the tower in place.
            if (!IsTwrsStop || pressPos == TowerPos.Invalid) { return; }
            main.ShopTip.gameObject.SetActive(false);
            //找到屏幕坐标对应世界坐标并把塔移到世界坐标
            RectTransformUtility.ScreenPointToWorldPointInRectangle(TwrsRoot
                , evt.position, evt.pressEventCamera, out Vector3 pos);

            //约束提示塔不能下到底下
            if (Model.TopUIName == UIDefine.Name.Guide)
            {
                Vector3 localPos = TwrFloorsRoot.InverseTransformPoint(pos);
                localPos.x = Mathf.Clamp(localPos.x, 120, 240);
                localPos.y = Mathf.Clamp(localPos.y, -480, -240);
                pos = TwrFloorsRoot.TransformPoint(localPos);
            }
            TipTowerTouch.transform.position = pos;
            //遍历塔找到最近塔
            float minDis = float.MaxValue;

            for (int i = 0; i < GameConfig.TOWER_H_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_V_COUNHT; j++)
                {
                    float dis = Vector3.Distance(pos, twrFloors[i, j].position);
                    if (dis < minDis)
                    {
                        minDis = dis;
                        minPos = new TowerPos(i, j);
                    }
                }
            }

            //对比当前成员与最近成员 塔等级 不同交换位置，相同合并升级 最近成员不存在为坠入绿色/底部为纯绿色
            targetData = TwrDatas[minPos.x, minPos.y];
            targetType = FloorTypes[minPos.x, minPos.y];
            pressData = TwrDatas[pressPos.x, pressPos.y];

            TowerElementView pressView = TwrViews[pressPos.x, pressPos.y];
            TowerElementView targetView = TwrViews[minPos.x, minPos.y];

            // Restores full opacity after the dim applied on press.
            pressView.imgTower.color = Color.white;

            //UI摄像机世界坐标
            Vector2 pos1 = Singleton<UIModel>.Instance.UI2DCamera.WorldToScreenPoint(main.btnShop.transform.position);
            Vector2 pos2 = evt.position;

            // Branch order decides the outcome and the first match wins: no input, destroy at
            // shop, stay, drop target, move to empty, swap, or merge.
            if (!CanInputTwr)
            {
                pressView.transform.position = twrFloors[pressPos.x, pressPos.y].transform.position;
            }
            else if (Vector3.Distance(pos1, pos2) < 80f)
            {
                DestroyTwr(pressPos);
            }
            else if (pressPos == minPos || targetType != FloorType.Tower)
            {
                //自身最近 | 目标不为塔 原位置
                pressView.transform.position = twrFloors[pressPos.x, pressPos.y].transform.position;
            }
            else if (targetData != null && targetData.level >= TowerData.RedCoin)
            {
                //特殊塔我方指定或空投宝箱目的地
                //目的地不为炮塔
                pressView.transform.position = twrFloors[pressPos.x, pressPos.y].transform.position;
            }
            else if (targetData == null)
            {
                //目的地为空
                MoveTwr(pressPos, minPos);
            }
            else if (targetData.level != pressData.level)
            {
                //炮塔等级不一样 不同塔
                if (pressView != null && targetView != null)
                {
                    ExchangeTwr(pressPos, minPos);
                }
                else
                {
                    pressView.transform.position = twrFloors[pressPos.x, pressPos.y].transform.position;
                }
            }
            else if (targetData.level == pressData.level)
            {
                //炮塔等级一样 相同塔
                if (targetData.level == 66)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ReachHighLevel));
                }
                else
                {
                    if (pressView != null && targetView != null)
                    {
                        MergeTwr(pressPos, minPos);
                        // A merge can create a new highest level, so the top tower is checked
                        // right after.
                        TryResetTopTower();
                    }
                    else
                    {
                        pressView.transform.position = twrFloors[pressPos.x, pressPos.y].transform.position;
                    }
                }
            }
            // One save covers whichever branch ran.
            Model.SaveData();

            // The fifth guide fires once no free towers remain and the board still has an empty
            // cell.
            if (PlayerInfo.waitTwrCount == 0 && Model.IsHaveEmptyPos())
            {
                Singleton<GuideManager>.Instance.FivthGuideTrigger();
            }

            // Clears the overlays, the floating copy, the hint and every drag field, so the next
            // drag needs a new press.
            twrBlocks.ForEach((t) =>
            {
                ManagerMediator.UIDynamicEffectManager.Destroy(t);
            });
            twrBlocks.Clear();

            if (TipTowerTouch)
            {
                Object.Destroy(TipTowerTouch.gameObject);
            }
            TipChange.gameObject.SetActive(false);
            pressPos = TowerPos.Invalid;
            pressData = null;
            minPos = TowerPos.Invalid;
            targetData = null;
            targetType = FloorType.TypeLess;
        }
        /// <summary>
        /// 销毁一个炮塔
        /// </summary>
        /// <param name="pos"></param>
        public void DestroyTwr(TowerPos pos)
        {
            // Clears both view and data for the cell; callers are responsible for saving.
            Object.DestroyImmediate(TwrViews[pos.x, pos.y].gameObject);
            TwrViews[pos.x, pos.y] = null;
            TwrDatas[pos.x, pos.y] = null;
        }

        /// <summary>
        /// 移动炮塔
        /// </summary>
        /// <param name="originPos"></param>
        /// <param name="targetPos"></param>
        public void MoveTwr(TowerPos originPos, TowerPos targetPos)
        {
            // Data moves first through PlayerInfo, then the same view object is re-indexed and
            // snapped to its new cell.
            PlayerInfo.MoveTwr(originPos, targetPos);

            //设置View层交换
            TwrViews[targetPos.x, targetPos.y] = TwrViews[originPos.x, originPos.y];
            TwrViews[targetPos.x, targetPos.y].transform.position = twrFloors[targetPos.x, targetPos.y].transform.position;
            TwrViews[originPos.x, originPos.y] = null;
        }

        /// <summary>
        /// 交换炮塔
        /// </summary>
        /// <param name="pos1"></param>
        /// <param name="pos2"></param>
        public void ExchangeTwr(TowerPos pos1, TowerPos pos2)
        {
            // Swaps the two view references through a temporary variable and snaps each onto its
            // new cell, matching the data swap.
            PlayerInfo.ExChangeTwr(pos1, pos2);

            TowerElementView twrView = TwrViews[pos1.x, pos1.y];
            TwrViews[pos1.x, pos1.y] = TwrViews[pos2.x, pos2.y];
            TwrViews[pos1.x, pos1.y].transform.position = twrFloors[pos1.x, pos1.y].transform.position;

            TwrViews[pos2.x, pos2.y] = twrView;
            TwrViews[pos2.x, pos2.y].transform.position = twrFloors[pos2.x, pos2.y].transform.position;
        }

        /// <summary>
        /// 合并炮塔
        /// </summary>
        /// <param name="originPos"></param>
        /// <param name="targetPos"></param>
        public void MergeTwr(TowerPos originPos, TowerPos targetPos)
        {
            // 触发合成引导步骤
            if (Singleton<GuideManager>.Instance.isGuideShowing)
            {
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.GuideClickEventSignal.Dispatch();
            }

            // Captured before PlayerInfo.MergeTwr changes the grid, so the two sliding copies show
            // the pre-merge level.
            TowerData data = TwrDatas[originPos.x, originPos.y];

            PlayerInfo.MergeTwr(originPos, targetPos);

            ManagerMediator.AudioManager.PlayAudio(AudioId.TankHeCheng);

            TowerElementView targetView = TwrViews[targetPos.x, targetPos.y];
            // The target is hidden while the copies slide in from 50 units left and right over 0.3
            // s; both tweens are tracked, which blocks input until they finish.
            targetView.gameObject.SetActive(false);
            TipTowerLeft.Init(data);
            TipTowerLeft.transform.position = TwrsRoot.transform.TransformPoint(targetView.transform.localPosition - new Vector3(50, 0, 0));
            TipTowerLeft.gameObject.SetActive(true);
            Tweener tweener = TipTowerLeft.transform.DOMove(targetView.transform.position, 0.3f).OnComplete(() =>
            {
                TipTowerLeft.gameObject.SetActive(false);
            });
            twrMoveTweeners.Add(tweener);

            TipTowerRight.Init(data);
            TipTowerRight.transform.position = TwrsRoot.transform.TransformPoint(targetView.transform.localPosition + new Vector3(50, 0, 0));
            TipTowerRight.gameObject.SetActive(true);
            Tweener tweener2 = TipTowerRight.transform.DOMove(targetView.transform.position, 0.3f).OnComplete(() =>
            {
                TipTowerRight.gameObject.SetActive(false);
                // When the right copy arrives, the target is re-initialized with the merged data,
                // the merge count is recorded, and the fire spine plays at 1.3x speed.
                targetView.Init(this, TwrDatas[targetPos.x, targetPos.y]);
                //增加界面等级火焰特效
                Singleton<TowerModel>.Instance.SetMergeNums(TwrDatas[targetPos.x, targetPos.y].level);
                targetView.gameObject.SetActive(true);
                //播放火特效
                ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.spineMerge, 0.767f).Play((spine) =>
                {
                    spine.transform.position = targetView.transform.position;
                    SkeletonGraphic skeletonMerge = spine.GetComponent<SkeletonGraphic>();
                    skeletonMerge.timeScale = 1.3f;
                    skeletonMerge.Initialize(true);
                });
            });
            twrMoveTweeners.Add(tweener2);


            //销毁原来塔并置空
            DestroyTwr(originPos);
        }

        /// <summary>
        /// 游戏开始时创建等级塔
        /// </summary>
        /// <param name="_level"></param>
        public void CreateTankByLevel(int _level, CreatTowerType type = CreatTowerType.Wait)
        {
            // Picks an empty tower cell; without one, a no-space prompt is shown and nothing is
            // created.
            TowerPos emptyPos = PlayerInfo.GetEmptyTwrPos(FloorTypes);
            if (emptyPos != TowerPos.Invalid)
            {
                //生成数据 等级为wait塔等级
                //保存数据
                TowerData creatTwrData = new TowerData();
                creatTwrData.level = _level;
                // Data is written and saved before the animation, so the saved board already holds
                // the tower while the copy is still flying.
                TwrDatas[emptyPos.x, emptyPos.y] = creatTwrData;

                Model.SaveData();
                //出生点界面表现 再生成塔 刷新显示
                ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TipTower).Play((tip) =>
                {
                    TipTowerElementView tipView = tip.TouchAutoInjectUI<TipTowerElementView>();
                    tipView.Init(creatTwrData);
                    // The flying copy starts from the hammer, shop button or quick-buy button,
                    // depending on where the tower came from.
                    switch (type)
                    {
                        case CreatTowerType.Wait:
                            tipView.transform.position = main.spineChuizi.transform.position;
                            break;
                        case CreatTowerType.Shop:
                            tipView.transform.position = main.btnShop.transform.position;
                            break;
                        case CreatTowerType.QuickBuy:
                            tipView.transform.position = main.BuyTank.transform.position;
                            break;
                        default:
                            break;
                    }
                    // Pops to 1.5x scale and back, one yoyo pair of 0.25 s each.
                    tipView.transform.DOScale(Vector3.one * 1.5f, 0.25f).SetLoops(2, LoopType.Yoyo);
                    ContextEntranceUtils.StaticStartCoroutine(Moving());
                    IEnumerator Moving()
                    {
                        Vector3 emptyPosition = twrFloors[emptyPos.x, emptyPos.y].position;
                        // Speed is distance / 0.5, so the flight always takes about 0.5 s: 300
                        // units gives 600 units per second.
                        float moveSpeedTake = Vector3.Distance(emptyPosition, tipView.transform.position) / 0.5f;
                        // MoveTowards lands exactly on the target, so this exact comparison ends
                        // the loop.
                        while (tipView.transform.position != emptyPosition)
                        {
                            tipView.transform.position = Vector3.MoveTowards(tipView.transform.position, emptyPosition, moveSpeedTake * Time.deltaTime);
                            yield return null;
                        }
                        // The real tower replaces the copy on arrival, and the copy is destroyed
                        // once the tower is registered.
                        CreatTwr(emptyPos, creatTwrData, () =>
                         {
                             Object.Destroy(tip);
                         });
                    }
                });

                // Only the wait source uses up one of the stored free towers.
                if (type == CreatTowerType.Wait)
                {
                    ReflushWaitTower(-1);
                }
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoPosForTank));
            }
            // Runs whether or not a cell was found.
            TryResetTopTower();
        }

        /// <summary>
        /// 等待塔时间到产出
        /// </summary>
        public void WaitTwrEvent()
        {
            // With no stored free towers a tap opens the Supply UI; otherwise it plays the hammer
            // and creates the tower 0.2 s later.
            if (PlayerInfo.waitTwrCount <= 0)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.Supply });
            }
            else
            {
                // The level is read now, before the delay, so a top-level change during the 0.2 s
                // does not affect it.
                int level = GetWaitTowerLevel();
                TowerPos pos = PlayerInfo.GetEmptyTwrPos(FloorTypes);

                if (pos != TowerPos.Invalid)
                {
                    chuiziTime = 0;
                    main.spineChuizi.startingAnimation = "tap";
                    main.spineChuizi.Initialize(true);
                    main.spineChuizi.timeScale = 1.4f;
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Hammer);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        CreateTankByLevel(level, CreatTowerType.Wait);
                    }, 0.2f);
                }
                else
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoPosForTank));
                }
            }
        }

        /// <summary>
        /// 游戏开始初始化等待塔
        /// </summary>
        public void InitWaitTower()
        {
            waitTime = 0;
            //进行时差计算补偿
            System.TimeSpan timeSpan = System.DateTime.Now.ToUniversalTime() - new System.DateTime(PlayerInfo.recoverWaitTicks);
            int addCount = (int)(timeSpan.TotalMilliseconds / GameConfig.FREE_TANK_CD);
            // Capped at the room left: with 10 slots and 7 stored, at most 3 are added.
            addCount = Mathf.Min(GameConfig.FREE_TANK_NUM - PlayerInfo.waitTwrCount, addCount);
            // ReflushWaitTower stamps the current time, so partial cooldown time left over from
            // the offline gap is not kept.
            ReflushWaitTower(addCount);
        }

        /// <summary>
        /// 刷新等待塔
        /// </summary>
        /// <param name="Count"></param>
        public void ReflushWaitTower(int Count)
        {
            // Count can be negative; CreateTankByLevel passes -1 when a free tower is used. The
            // timestamp is refreshed on every change.
            PlayerInfo.waitTwrCount += Count;
            PlayerInfo.recoverWaitTicks = System.DateTime.Now.ToUniversalTime().Ticks;
            Model.SaveData();
            main.txWaitLevel.text = GetWaitTowerLevel().ToString();
            // Shown as stored/maximum, e.g. 3/10.
            main.txWaitCount.text = string.Format("{0}/{1}", PlayerInfo.waitTwrCount, GameConfig.FREE_TANK_NUM);
            if (PlayerInfo.waitTwrCount == 0 && Model.IsHaveEmptyPos())
            {
                Singleton<GuideManager>.Instance.FivthGuideTrigger();
            }
        }

        /// <summary>
        /// 得到最高炮塔对应的等待炮塔等级
        /// </summary>
        /// <returns></returns>
        public int GetWaitTowerLevel()
        {
            // The free tower level comes from the tower table row for the current top level.
            return ManagerMediator.DataManager.GetTableData<TableTemplateTower>(TopData.level).freeTowerLevel;
        }

        /// <summary>
        /// 更新等待塔
        /// </summary>
        public void UpdateWaitTower()
        {
            // While below the maximum, a water spine rises over one cooldown and one free tower is
            // granted each time the timer passes FREE_TANK_CD.
            if (PlayerInfo.waitTwrCount < GameConfig.FREE_TANK_NUM)
            {
                if (waitTime == 0)
                {
                    main.WaterSpine.Initialize(true);
                    main.WaterSpine.transform.localPosition = new Vector3(-1.2f, -190f, 0);

                    if (waterSpineTweener != null && waterSpineTweener.IsActive())
                    {
                        waterSpineTweener?.Kill();
                    }

                    // The rise from y -190 to -67 lasts exactly one cooldown, e.g. 30000 ms gives
                    // 30 s; an earlier tween is killed first.
                    waterSpineTweener = main.WaterSpine.transform.DOLocalMove(new Vector3(-1.2f, -67f, 0), GameConfig.FREE_TANK_CD / 1000f).SetEase(Ease.Linear);
                }
                waitTime += Time.deltaTime;
                // waitTime is in seconds and the cooldown in milliseconds, hence the *1000.
                if ((waitTime * 1000) >= GameConfig.FREE_TANK_CD)
                {
                    waitTime = 0;
                    ReflushWaitTower(1);
                }
            }
            else
            {
                // At the maximum the timer stays at 0 and the water is shown full.
                waitTime = 0;
                main.WaterSpine.transform.localPosition = new Vector3(-1.2f, -67f, 0);
            }
        }

        public void UpdateChuiziAnimState()
        {
            // The hammer returns to idle 5 seconds after its last tap, but only while free towers
            // remain to tap for.
            chuiziTime += Time.deltaTime;
            if (chuiziTime > 5 && PlayerInfo.waitTwrCount > 0)
            {
                main.spineChuizi.startingAnimation = "stand";
                main.spineChuizi.Initialize(true);
                chuiziTime = 0;
            }
        }

        /// <summary>
        /// 加载怪物
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadMonsters()
        {
            // The flag stays false until every monster has spawned, so killing early monsters
            // cannot trigger victory.
            isAllMstShow = false;
            // Path cells are turned into world positions once, when spawning starts.
            MonsterPath = MonsterPosPath.Select((p) =>
            {
                return twrFloors[p.x, p.y].position;
            }).ToArray();

            List<int> mstIds = TablePassLevel.LoadMonsters();
            int i = 0;
            SetChushengdiState(ChushengdianState.Dakai);
            // Each spawn waits MONSTER_CD milliseconds, then for the game to be unpaused: 10
            // monsters with 1000 ms give the last spawn after about 10 s of play.
            while (i < mstIds.Count)
            {
                yield return new WaitForSeconds(GameConfig.MONSTER_CD / 1000f);
                yield return new WaitUntil(() => { return !IsGamePause; });
                int mstId = mstIds[i];
                CreatMst(mstId);
                i++;
            }
            // After the last spawn the spawn point closes and the second, fourth and, 1.5 s later,
            // third guides are triggered.
            SetChushengdiState(ChushengdianState.Guanbi);
            isAllMstShow = true;
            Singleton<GuideManager>.Instance.SecondGuideTrigger();
            ContextEntranceUtils.StaticStartCoroutine(DelayGuide());
            Singleton<GuideManager>.Instance.ForthGuideTrigger();
        }

        public IEnumerator DelayGuide()
        {
            yield return new WaitForSeconds(1.5f);
            Singleton<GuideManager>.Instance.ThirdGuideTrigger();
        }

        /// <summary>
        /// 创建一个怪物
        /// </summary>
        /// <param name="mstId"></param>
        public void CreatMst(int mstId)
        {
            // Boss level monsters are drawn 1.2 times larger.
            float scaler = TablePassLevel.isBoss ? 1.2f : 1;
            TableTemplateMonster tableMonster = ManagerMediator.DataManager.GetTableData<TableTemplateMonster>(mstId);
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.Monster, MstsRoot).Play((go) =>
            {
                MonsterElementView mstView = go.TouchAutoInjectUI<MonsterElementView>();
                mstView.transform.localScale = Vector3.one * scaler;
                mstView.Init(this, tableMonster);
                // Added to mstViews only once the effect exists, so targeting and the victory
                // check ignore monsters still loading.
                mstViews.Add(mstView);
            });
        }

        /// <summary>
        /// 销毁一个怪物
        /// </summary>
        /// <param name="mstView"></param>
        public void DestroyMst(MonsterElementView mstView)
        {
            // Membership is checked so a monster is destroyed and removed only once.
            if (mstViews.Contains(mstView))
            {
                mstViews.Remove(mstView);
                Object.DestroyImmediate(mstView.gameObject);
            }
        }

        /// <summary>
        /// 清除所有怪物
        /// </summary>
        public void ClearAllMsts()
        {
            mstViews.ForEach((m) => { Object.DestroyImmediate(m.gameObject); });
            mstViews.Clear();
        }

        /// <summary>
        /// 计算全地图怪物移动时间
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        public float CalMstMoveTime(float speed)
        {
            // Path cells x (TowerWidth - 1) / speed: 20 cells, 145-wide cells and speed 72 give 20
            // * 144 / 72 = 40 seconds.
            return MonsterPath.Length * (TowerWidth - 1) / speed;
        }

        /// <summary>
        /// 得到离目标最近的怪物
        /// </summary>
        /// <param name="towerView"></param>
        /// <returns></returns>
        public MonsterElementView GetRecentMst(TowerElementView towerView)
        {
            // Sorts every live monster by distance to the tower; returns null when none are alive.
            return mstViews.OrderBy((m) =>
            {
                return Vector3.Distance(m.transform.position, towerView.transform.position);
            }).FirstOrDefault();
        }

        /// <summary>
        /// 炮塔打怪
        /// </summary>
        /// <param name="tower"></param>
        /// <param name="monster"></param>
        public void CalDamage(TowerElementView tower, MonsterElementView monster)
        {
            // Unity's bool conversion skips the hit when either object has been destroyed.
            if (monster && tower)
            {
                TableTemplateTower tplTheTower = tower.Table;

                //计算破坏力 - 获取暴击率 - 剩余生命值
                double damge;
                // Random.Range with ints returns 0-99, so a criticalP of 25 crits 25% of the time;
                // crit and normal damage are fixed table values.
                if (Random.Range(0, 100) < tplTheTower.criticalP)
                {
                    damge = tplTheTower.criticalDamge;
                    CriticalShow(monster, damge);
                }
                else
                {
                    damge = tower.Table.atkDamage;
                    DamageShow(monster, damge);
                }

                // When SetHp reports true the monster counts as killed: the reward is rewardCoeff
                // x monster reward, e.g. 1.5 x 40 = 60.
                if (monster.SetHp(damge))
                {
                    double getCount = TablePassLevel.rewardCoeff * monster.table.reward;
                    // The level tally grows at once, while Coin itself is credited 1.5 s later by
                    // GetIconShow.
                    crtCoinCount += getCount;
                    GetIconShow(getCount, monster.transform.position);
                    DestroyMst(monster);
                    // Victory needs both an empty monster list and spawning finished.
                    if (mstViews.Count == 0 && isAllMstShow)
                    {
                        GameVictor();
                    }
                }
            }
        }

        /// <summary>
        /// 炮塔伤害数字表现
        /// </summary>
        /// <param name="monster"></param>
        /// <param name="damage"></param>
        public void DamageShow(MonsterElementView monster, double damage)
        {
            string dmgStr = damage.ToLargeNum();

            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TxDamage, 1).Play((tx) =>
            {
                tx.transform.position = monster.transform.position;
                tx.transform.Find("Text").GetComponent<LinkImageText>().text = dmgStr;
                // Picks TxDamageAnim0 or TxDamageAnim1; the int Range excludes 2.
                tx.transform.Find("Text").GetComponent<Animation>().Play("TxDamageAnim" + Random.Range(0, 2).ToString());
            });
        }

        /// <summary>
        /// 暴击数字表现
        /// </summary>
        /// <param name="monster"></param>
        /// <param name="damage"></param>
        public void CriticalShow(MonsterElementView monster, double damage)
        {
            string dmgStr = damage.ToLargeNum();
            // The crit number is wrapped in the localized BaoJi text.
            dmgStr = ManagerMediator.TextDict.GetString(TextDictType.BaoJi, dmgStr);

            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TxCritical, 1).Play((tx) =>
            {
                tx.transform.position = monster.transform.position;
                tx.transform.Find("Text").GetComponent<LinkImageText>().text = dmgStr;
            });
        }

        /// <summary>
        /// 获取金币表现特效
        /// </summary>
        /// <param name="getCount"></param>
        /// <param name="originPos"></param>
        public void GetIconShow(double getCount, Vector3 originPos)
        {
            // A coin particle flies toward the main UI's coin anchor, the coin icon animates at
            // 1.1 s, and at 1.5 s the coins are credited and the effect removed.
            IUIDynamicEffectController ctrl = ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.IconEffect).Play((icon) =>
            {
                icon.transform.position = originPos;
                icon.GetComponent<ParticalControl>().targetTrans = main.LocationPoint;
                icon.GetComponent<ParticalControl>().coinTrigger = main.CoinIcon.GetComponent<BoxCollider2D>();
            });

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                ChangeCoin(getCount);
                ManagerMediator.UIDynamicEffectManager.Destroy(ctrl);
            }, 1.5f);
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                main.CoinIcon.GetComponent<Animation>().Play();
            }, 1.1f);
        }

        /// <summary>
        /// 创建子弹特效的集合
        /// </summary>
        /// <param name="tower"></param>
        /// <param name="monster"></param>
        /// <param name="imgTwrTrans"></param>
        public void CreatBulletEffects(TowerElementView tower, MonsterElementView monster, Transform imgTwrTrans)
        {
            TableTemplateBullet TableBullet = tower.TableBullet;
            //计算子弹起始位置 探测位置
            Vector3 bltPosZero = TwrPosToBltPos(imgTwrTrans, new Vector3(0, TableBullet.bullettStart, 0));
            Vector3 bltPosLeft = TwrPosToBltPos(imgTwrTrans, new Vector3(-25, TableBullet.bullettStart, 0));
            Vector3 bltPosRight = TwrPosToBltPos(imgTwrTrans, new Vector3(25, TableBullet.bullettStart, 0));

            //炮火开火点
            Vector3 paohuoPosZero = TwrPosToBltPos(imgTwrTrans, new Vector3(0, TableBullet.kaihuoStart, 0));
            Vector3 paohuoPosLeft = TwrPosToBltPos(imgTwrTrans, new Vector3(-25, TableBullet.kaihuoStart, 0));
            Vector3 paohuoPosRight = TwrPosToBltPos(imgTwrTrans, new Vector3(25, TableBullet.kaihuoStart, 0));
            // The explosion point is the monster's local position with z flattened.
            Vector3 exploreScrPos = new Vector3(monster.transform.localPosition.x
                , monster.transform.localPosition.y, 0);
            // Turns the tower image's z rotation into the Euler angles used by muzzle, bullet and
            // laser effects.
            Vector3 towerEulerAngle = new Vector3(imgTwrTrans.transform.eulerAngles.z - 90f, -90f, 0);

            switch (TableBullet.type)
            {
                case BulletType.Single:

                    // Single: one muzzle flash and one bullet; its hit callback spawns the
                    // explosion and applies damage.
                    CreatPaoKouEffect(TableBullet.kaihuoName, paohuoPosZero, towerEulerAngle);
                    CreatFlyBullet(tower, bltPosZero, 0, exploreScrPos, monster.transform, towerEulerAngle, (explorePos) =>
                    {
                        ManagerMediator.UIDynamicEffectManager.Open(TableBullet.exPloName, BltsRoot).Play((explore) =>
                        {
                            explore.transform.localPosition = explorePos;
                        });

                        if (monster)
                        {
                            CalDamage(tower, monster);
                        }
                    });

                    break;

                case BulletType.Double:

                    CreatPaoKouEffect(TableBullet.kaihuoName, paohuoPosLeft, towerEulerAngle);
                    CreatPaoKouEffect(TableBullet.kaihuoName, paohuoPosRight, towerEulerAngle);
                    // Double: two flashes and two bullets offset by -20 and +20; only the left
                    // bullet explodes and deals damage, so each volley hits once.
                    CreatFlyBullet(tower, bltPosLeft, -20, exploreScrPos, monster.transform, towerEulerAngle, (explorePos) =>
                    {
                        ManagerMediator.UIDynamicEffectManager.Open(TableBullet.exPloName, BltsRoot).Play((explore) =>
                        {
                            explore.transform.localPosition = explorePos;
                        });
                        if (monster)
                        {
                            CalDamage(tower, monster);
                        }
                    });
                    CreatFlyBullet(tower, bltPosRight, 20, exploreScrPos, monster.transform, towerEulerAngle, null);
                    break;

                case BulletType.Laser:

                    // Laser hits at once; the tower stops searching for targets for 0.2 s after
                    // firing.
                    tower.canSearch = false;

                    CreatPaoKouEffect(TableBullet.kaihuoName, paohuoPosZero, towerEulerAngle);
                    CreatLaserBullet(TableBullet.bulletName, bltPosZero, exploreScrPos, towerEulerAngle);
                    ManagerMediator.UIDynamicEffectManager.Open(TableBullet.exPloName, BltsRoot).Play((explore) =>
                    {
                        explore.transform.localPosition = exploreScrPos;
                    });

                    if (monster)
                    {
                        CalDamage(tower, monster);
                    }

                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        tower.canSearch = true;
                    }, 0.2f);

                    break;
                case BulletType.Ball:
                    // Ball fires from the tower image's origin, not from the kaihuoStart offset.
                    paohuoPosZero = TwrPosToBltPos(imgTwrTrans, new Vector3(0, 0, 0));

                    CreatPaoKouEffect(TableBullet.kaihuoName, paohuoPosZero, towerEulerAngle);
                    CreatFlyBullet(tower, bltPosZero, 0, exploreScrPos, monster.transform, towerEulerAngle, (explorePos) =>
                    {
                        ManagerMediator.UIDynamicEffectManager.Open(TableBullet.exPloName, BltsRoot).Play((explore) =>
                        {
                            explore.transform.localPosition = explorePos;
                        });

                        if (monster)
                        {
                            CalDamage(tower, monster);
                        }
                    });
                    break;

                default:
                    break;
            }
        }

        private Vector3 TwrPosToBltPos(Transform imgTwrTrans, Vector3 twrPos)
        {
            // Tower image local point to world, then into BltsRoot local space, with z dropped.
            Vector3 bltPos = BltsRoot.InverseTransformPoint(imgTwrTrans.TransformPoint(twrPos));
            bltPos = new Vector3(bltPos.x, bltPos.y, 0);
            return bltPos;
        }

        public void CreatPaoKouEffect(UIDynamicEffectName bulletName, Vector3 startPos, Vector3 startEuler)
        {
            ManagerMediator.UIDynamicEffectManager.Open(bulletName, BltsRoot).Play((start) =>
            {
                start.transform.localPosition = startPos;
                start.transform.localEulerAngles = startEuler;
            });
        }

        /// <summary>
        /// 创建飞行子弹
        /// </summary>
        /// <param name="bltStartPos"></param>
        /// <param name="targetOffset"></param>
        /// <param name="desPos"></param>
        /// <param name="targetTrans"></param>
        /// <param name="exploreCallBack"></param>
        public void CreatFlyBullet(TowerElementView tower, Vector3 bltStartPos, float targetOffset, Vector3 desPos, Transform targetTrans, Vector3 startEulerAngle, System.Action<Vector3> exploreCallBack)
        {
            // Fixed flight speed of 600, passed to the bullet view with the target and callback.
            float flySpeed = 600;

            // The monster's local position is captured now, before the async spawn, and is passed
            // along as the original target point.
            Vector3 originTargetPos = targetTrans.transform.localPosition;
            ManagerMediator.UIDynamicEffectManager.Open(tower.TableBullet.bulletName, BltsRoot).Play((bullet) =>
            {
                BulletElementView bltView = bullet.TouchAutoInjectUI<BulletElementView>();
                if (tower.TableBullet.bulletName == UIDynamicEffectName.Zidan_05)
                {
                    ParticleSystem mainParticle = bullet.GetComponent<ParticleSystem>();
                    ParticleSystem midParticle = bullet.transform.Find("Zidan_05").GetComponent<ParticleSystem>();
                    ParticleSystem.MainModule mainStyle = mainParticle.main;
                    ParticleSystem.MainModule midStyle = midParticle.main;
                    // Zidan_05 particles simulate in BltsRoot space, so emitted particles stay in
                    // that space rather than moving with the bullet.
                    mainStyle.customSimulationSpace = BltsRoot;
                    midStyle.customSimulationSpace = BltsRoot;
                }

                bltView.transform.localPosition = bltStartPos;
                bltView.transform.localEulerAngles = startEulerAngle;
                bltView.transform.localScale = Vector3.one * 0.07f;

                // Ball bullets first grow from 0.07 to 0.18 scale while following the muzzle: the
                // rate is |0.18,0.18,0.18| / 0.5 ≈ 0.62 per second, so the 0.19 gap takes about
                // 0.31 s before launch.
                if (tower.TableBullet.type == BulletType.Ball)
                {
                    ContextEntranceUtils.StaticStartCoroutine(Moving());
                    IEnumerator Moving()
                    {
                        float timeTake = 0.5f;
                        Vector3 targetScale = Vector3.one * 0.18f;
                        float moveRate = Vector3.Distance(Vector3.zero, targetScale) / timeTake;
                        while (bltView.transform.localScale != targetScale)
                        {
                            bltView.transform.localScale = Vector3.MoveTowards(bltView.transform.localScale, targetScale, moveRate * Time.deltaTime);
                            // If the tower image is destroyed mid-charge, the last known muzzle
                            // point is kept.
                            if (!tower.imgTower.IsDestroyed())
                            {
                                bltStartPos = TwrPosToBltPos(tower.imgTower.transform, Vector3.zero);
                            }
                            bltView.transform.localPosition = bltStartPos;
                            yield return null;
                        }
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Attack);
                        bltView.Init(targetTrans, originTargetPos, targetOffset, flySpeed, exploreCallBack);
                    }
                }
                else
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Attack);
                    bltView.Init(targetTrans, originTargetPos, targetOffset, flySpeed, exploreCallBack);
                }
            });
        }

        /// <summary>
        /// 创建激光子弹
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="desPos"></param>
        public void CreatLaserBullet(UIDynamicEffectName laserName, Vector3 startPos, Vector3 desPos, Vector3 eulerAngle)
        {
            float attackDis = Vector3.Distance(startPos, desPos);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Attack);
            ManagerMediator.UIDynamicEffectManager.Open(laserName, 0.2f, BltsRoot).Play((laser) =>
            {
                laser.transform.localPosition = startPos;
                laser.transform.localEulerAngles = eulerAngle;
                // The beam length scales with distance over 75 units: 300 units gives a scale of 4
                // and a lengthScale of -8.
                float scaleRate = attackDis / 75;
                laser.GetComponent<ParticleSystemRenderer>().lengthScale = -2 * scaleRate;
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    Object.DestroyImmediate(laser);
                }, 0.2f);
            });
        }

        /// <summary>
        /// 创建星币或系统空投
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="data"></param>
        public void CreatDrop(TowerPos pos, TowerData data)
        {
            // Each drop uses two instances: a half-transparent placeholder at the target cell and
            // the real drop flying in from the money or coin icon over 0.8 s.
            UIDynamicEffectName name = UIDynamicEffectName.TreasureBox;
            Vector3 originPos = Vector3.zero;
            Vector3 targetPos = twrFloors[pos.x, pos.y].position;
            EventTriggerListener.PointerDelegate dropClick = null;
            Transform root = null;
            if (data.level == TowerData.RedCoin)
            {
                name = UIDynamicEffectName.RedCoin;
                originPos = main.MoneyIcon.position;
                dropClick = OnRedCoinClickDelegate;
                root = RedCoinsRoot;
            }
            else if (data.level == TowerData.TreasureBox)
            {
                name = UIDynamicEffectName.TreasureBox;
                originPos = main.CoinIcon.position;
                dropClick = OnAirDropClickDelegate;
                root = TreasureBoxesRoot;
            }
            IUIDynamicEffectController preController = ManagerMediator.UIDynamicEffectManager.Open(name, root).Play((drop) =>
            {
                drop.transform.position = targetPos;
                drop.transform.Find("Image").GetComponent<Image>().color = new Color(255f, 255f, 255f, 128f) / 255f;
            });
            // Tracked so ClearAllTwrs can remove placeholders of drops still in flight.
            preDrops.Add(preController);
            ManagerMediator.UIDynamicEffectManager.Open(name, root).Play((drop) =>
            {
                drop.transform.position = originPos;
                drop.name = string.Format("Drop{0}_{1}", pos.x, pos.y);
                DropElementView dropView = drop.TouchAutoInjectUI<DropElementView>();
                // Registered at the start of the flight, so GetDropPos finds it before it lands.
                dropViews[pos.x, pos.y] = dropView;
                drop.transform.DOMove(targetPos, 0.8f).OnComplete(() =>
                {
                    ManagerMediator.UIDynamicEffectManager.Destroy(preController);
                    preDrops.Remove(preController);
                    // Clicks are enabled only after landing, when the placeholder is removed.
                    dropView.listener.OnClickDelegate = dropClick;
                });
            });
        }

        /// <summary>
        /// 销毁空投
        /// </summary>
        public void DestroyDrop(TowerPos pos, float destoryDelay = 0)
        {
            // Clears data and grid entry at once; with a delay, the view object lives on so a
            // fly-away tween can finish.
            TwrDatas[pos.x, pos.y] = null;
            DropElementView view = dropViews[pos.x, pos.y];
            dropViews[pos.x, pos.y] = null;
            if (destoryDelay > 0)
            {
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    Object.DestroyImmediate(view.gameObject);
                }, destoryDelay);
            }
            else
            {
                Object.DestroyImmediate(view.gameObject);
            }
            Model.SaveData();
        }

        /// <summary>
        /// The red coin clicked last; MoveToBattleRedPacket and DestoryCrtDrop act on it.
        /// </summary>
        public DropElementView dropV { get; private set; }

        /// <summary>
        /// 红包掉落物点击函数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="evt"></param>
        public void OnRedCoinClickDelegate(GameObject go, PointerEventData evt)
        {
            // Resets the drop timer and disables further clicks on this coin.
            dropTime = 0;
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            dropV = go.GetComponent<DropElementView>();
            dropV.listener.OnClickDelegate = null;
            // While the red packet view flag is set, the click opens the red packet panel; opening
            // it destroys the coin, and its wait-open path clears the flag and then counts or
            // flies the coin like the plain path.
            if (Model.isGetRedPacketViewOpen)
            {
                Singleton<RedPacketModel>.Instance.OpenRedPacketUIView(OpenRedPacketPanelType.DropWaitOpenPanel, 0);
                Singleton<RedPacketModel>.Instance.OpenAction = () =>
                  {
                      DestoryCrtDrop();
                  };
                Singleton<RedPacketModel>.Instance.WaitOpenAction = () =>
                {
                    Model.isGetRedPacketViewOpen = false;
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.GetRedPacket);

                    if (Model.CrtPassRedPacketCount < GameConfig.CRT_DROP_RED_PACKET_MAX_LIMIT)
                    {
                        Model.CrtPassRedPacketCount += 1;
                    }
                    else
                    {
                        MoveToBattleRedPacket();
                    }
                };
            }
            else
            {
                // Under the per-pass limit the count goes up; at the limit the coin flies to the
                // button. With a limit of 5, counts 0-4 go up to 5 and the next click flies.
                if (Model.CrtPassRedPacketCount < GameConfig.CRT_DROP_RED_PACKET_MAX_LIMIT)
                {
                    Model.CrtPassRedPacketCount += 1;
                }
                else
                {
                    MoveToBattleRedPacket();
                }
            }
        }

        /// <summary>
        /// 空投点击函数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="evt"></param>
        public void OnAirDropClickDelegate(GameObject go, PointerEventData evt)
        {
            dropTime = 0;
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            DropElementView drop = go.GetComponent<DropElementView>();
            drop.listener.OnClickDelegate = null;
            TowerPos dropPos = GetDropPos(drop);
            DestroyDrop(dropPos);
            // The int Range with +1 makes DROP_COIN_MAX inclusive: base 200 with bounds 2 and 5
            // yields 400 to 1000.
            double getCount = Model.CrtTopBaseReward * Random.Range(GameConfig.DROP_COIN_MIN, GameConfig.DROP_COIN_MAX + 1);
            ClaimState state = GetRandomResult();
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.ClaimItem, ShowParams = new object[] { ItemType.GOLD, getCount, state } });
        }

        /// <summary>
        /// Weighted pick on a roll from 0 to 999 over cumulative weights, taken in the order the
        /// table's Values enumerate. With weights 700, 200, 100: 650 picks id 1, 850 id 2, 950 id
        /// 3.
        /// </summary>
        private ClaimState GetRandomResult()
        {
            int result = -1;
            int randomNumber = UnityEngine.Random.Range(0, 1000);
            int tatalWeight = 0;
            foreach (TableTemplateAirDrop tbl in ManagerMediator.DataManager.GetTable<TableTemplateAirDrop>().Values)
            {
                tatalWeight += tbl.weight;
                if (tatalWeight > randomNumber)
                {
                    result = tbl.TemplateId;
                    break;
                }
            }
            switch (result)
            {
                case 1:
                    return ClaimState.AirDropDouble;
                case 2:
                    return ClaimState.FiveRate;
                case 3:
                    return ClaimState.TenRate;
                // If the weights never exceed the roll, result stays -1 and the default
                // AirDropDouble is returned.
                default:
                    return ClaimState.AirDropDouble;
            }
        }

        /// <summary>
        /// 得到掉落物对应位置
        /// </summary>
        /// <param name="dropV"></param>
        /// <returns></returns>
        public TowerPos GetDropPos(DropElementView dropV)
        {
            // Finds a drop's cell by reference; Invalid when the view is not in the grid.
            TowerPos dropPos = TowerPos.Invalid;
            for (int i = 0; i < GameConfig.TOWER_H_COUNHT; i++)
            {
                for (int j = 0; j < GameConfig.TOWER_V_COUNHT; j++)
                {
                    if (dropViews[i, j] == dropV)
                    {
                        dropPos = new TowerPos(i, j);
                    }
                }
            }
            return dropPos;
        }

        /// <summary>
        /// 自动飞到顶层红包按钮
        /// </summary>
        public void MoveToBattleRedPacket(System.Action moveEndCallBack = null)
        {
            // Destroy is delayed 0.73 s so the view outlives the 0.61 s flight to the button under
            // its new parent.
            TowerPos dropPos = GetDropPos(dropV);
            DestroyDrop(dropPos, 0.73f);
            dropV.transform.SetParent(btnBattleRedPacket.transform);
            dropV.transform.DOMove(btnBattleRedPacket.transform.position, 0.61f).OnComplete(() =>
             {
                 moveEndCallBack?.Invoke();
                 // At the limit the full tip pops in over 0.5 s, pulses to 0.85 scale for 6 yoyo
                 // loops (3 s), then shrinks and hides.
                 if (Model.CrtPassRedPacketCount >= ManagerMediator.DataManager.ConfigManager.GameConstantsConfig.CRT_DROP_RED_PACKET_MAX_LIMIT)
                 {
                     battleRedPacketFullTip.SetActive(true);
                     battleRedPacketFullTip.transform.localScale = Vector3.zero;
                     battleRedPacketFullTip.transform.DOScale(Vector3.one, 0.5f).OnComplete(() =>
                     {
                         battleRedPacketFullTip.transform.DOScale(Vector3.one * 0.85f, 0.5f).SetEase(Ease.Linear).SetLoops(6, LoopType.Yoyo).OnComplete(() =>
                         {
                             battleRedPacketFullTip.transform.DOScale(Vector3.zero, 0.5f).OnComplete(()=> {
                                 battleRedPacketFullTip.SetActive(false);
                             });
                         });
                     });
                 }
             });
        }

        public void DestoryCrtDrop()
        {
            TowerPos dropPos = GetDropPos(dropV);
            DestroyDrop(dropPos);
        }

        /// <summary>
        /// 更新掉落物
        /// </summary>
        public void UpdateDrop()
        {
            // Every DROP_CD milliseconds it tries to place one drop in an empty tower cell; the
            // timer resets even when nothing is placed.
            dropTime += Time.deltaTime;

            if ((dropTime * 1000) >= GameConfig.DROP_CD)
            {
                dropTime = 0;

                TowerPos dropPos = PlayerInfo.GetEmptyTwrPos(FloorTypes);
                if (dropPos != TowerPos.Invalid)
                {
                    int redCoinCount = PlayerInfo.GetRedCoinCount();
                    int treasureBoxCount = PlayerInfo.GetTreasureBoxCount();
                    // No drops are placed while passId is below 2.
                    if (PlayerInfo.passId < 2) return;
                    TowerData drop = null;
                    // A red coin needs fewer than 2 on the board, PlayerMoney under
                    // RED_PACKET_CASH_MONEY_MAX / 100, and PlayerMoney x 100 plus this pass's
                    // count under ACT_RED_PACKET_CASH_MONEY_MAX; otherwise a treasure box if fewer
                    // than 2.
                    if (redCoinCount < 2 && Singleton<RedPacketModel>.Instance.PlayerMoney < GameConfig.RED_PACKET_CASH_MONEY_MAX / 100f
                        && (Singleton<RedPacketModel>.Instance.PlayerMoney * 100 + Model.CrtPassRedPacketCount) < GameConfig.ACT_RED_PACKET_CASH_MONEY_MAX)
                    {
                        drop = new TowerData() { level = TowerData.RedCoin };
                    }
                    else if (treasureBoxCount < 2)
                    {
                        drop = new TowerData() { level = TowerData.TreasureBox };
                    }
                    else
                    {
                        return;
                    }
                    // Data goes into the cell before the view flies in, then the board is saved.
                    TwrDatas[dropPos.x, dropPos.y] = drop;
                    CreatDrop(dropPos, drop);
                    Model.SaveData();
                }
            }
        }

        public void GMEvent()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            { UIName = UIDefine.Name.GM });
        }

        /// <summary>
        /// Parent for spawned monster views.
        /// </summary>
        [AutoUIInject("Msts")]
        public Transform MstsRoot;

        /// <summary>
        /// True only after LoadMonsters has spawned every monster of the level; CalDamage needs it
        /// for victory.
        /// </summary>
        private bool isAllMstShow;

        /// <summary>
        /// Coordinate space for muzzle, bullet, laser and explosion positions.
        /// </summary>
        [AutoUIInject("Blts")]
        public Transform BltsRoot;

        public List<IUIDynamicEffectController> preDrops = new List<IUIDynamicEffectController>();
        /// <summary>
        /// Active merge slide tweens; while any remain, IsTwrsStop is false and tower input is
        /// blocked.
        /// </summary>
        List<Tweener> twrMoveTweeners = new List<Tweener>();
        /// <summary>
        /// Same-level overlays created on press and removed on release.
        /// </summary>
        private List<IUIDynamicEffectController> twrBlocks = new List<IUIDynamicEffectController>();
        /// <summary>
        /// Water fill tween for the free tower cooldown, killed before each restart.
        /// </summary>
        private Tweener waterSpineTweener;
        /// <summary>
        /// Live monsters; used for targeting, the victory check, and stopping or clearing at level
        /// end.
        /// </summary>
        public List<MonsterElementView> mstViews = new List<MonsterElementView>();
    }
}
