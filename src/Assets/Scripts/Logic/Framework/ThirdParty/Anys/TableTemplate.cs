/*
 * Turns the tables of an unpacked data package into row objects, keyed first by row class and then
 * by each row's id, and runs the follow-up steps once every table is in. LoadTables looks up each
 * packaged table name in s_TableDefines, creates one row object per valid row through its (int
 * lineIndex) constructor and lets the row read its own columns in MapData. The filled dictionary
 * is then passed to AllTablePostImportData, which calls PostImportData on every row and refreshes
 * dependent data. Each MapData calls base.MapData first, then Parse and SkipField with only the
 * row index, so the order of those calls decides which column each field gets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.SDK.UI;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK;
using System.Linq;
using com.bribevex.Activity;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Tower;
using DataPacker;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    /// <summary>
    /// Static registry and loader; all state lives in s_TableDefines and in the dictionary the
    /// caller passes in.
    /// </summary>
    public static class TableLoader
    {

        /// <summary>
        /// Returns the registry's live key collection rather than a copy, so it lists exactly the
        /// table names LoadTables will accept.
        /// </summary>
        public static ICollection<string> AllTableNames
        {
            get
            {
                return s_TableDefines.Keys;
            }
        }

        /// <summary>
        /// Resolves a table name to its row class; for an unregistered name it logs an error and
        /// returns null, so callers must check the result.
        /// </summary>
        public static System.Type TableTemplate(string keys)
        {
            System.Type tableTemplate = null;
            if (s_TableDefines.TryGetValue(keys, out tableTemplate) == false)
            {
                LogManager.LogError("find table error");
            }
            return tableTemplate;
        }
        /// <summary>
        /// 表格的解析
        /// </summary>
        /// <param name="tableUnPacker"></param>
        /// <param name="loadedTables"></param>
        public static void LoadTables(TableUnPacker tableUnPacker, IDictionary<System.Type, IDictionary<int, IData>> loadedTables)                                                    
         {
            LogManager.Log("Begin Load Tables");
            // A null unpacker returns before the try block, so IsRegisterComplete is not set on
            // this path.
            if (tableUnPacker == null) return;

            try
            {
                // Everything is unpacked first because TableCount, TableNames and TableContents
                // are read afterwards as parallel lists indexed by table.
                tableUnPacker.UnpackAll();
                for (int table = 0; table < tableUnPacker.TableCount; table++)
                {
                    var tableName = tableUnPacker.TableNames[table];
                    // Tables in the package with no entry in s_TableDefines are skipped without a
                    // log.
                    if (!s_TableDefines.ContainsKey(tableName))
                    {
                        continue;
                    }
                    var tableType = s_TableDefines[tableName];
                    // Skipping a type that is already present keeps the Add below from throwing on
                    // a second load, and keeps the first loaded copy.
                    if (loadedTables.ContainsKey(tableType)) //判断已经加载
                    {
                        continue;
                    }
                    var tableContent = tableUnPacker.TableContents[table];
                    // All serializers share the unpacker's StringCache.
                    var tableSerializer = new TableSerializer(tableName, tableContent, tableUnPacker.StringCache);
                    //行数必须大于0
                    if (tableSerializer.RowCount <= 0)
                    {
                        LogManager.LogError(tableName, ": invalid row count [", tableSerializer.RowCount, "]");
                        continue;
                    }
                    // The PowerCollections OrderedDictionary keeps its entries sorted by key, so
                    // rows are later enumerated in ascending id order, not file order.
                    var tableDictionary = new Wintellect.PowerCollections.OrderedDictionary<int, IData>();
                    for (int i = 0, iend = tableSerializer.RowCount; i < iend; i++)
                    {
                        // Rows that fail CheckRow are dropped without a log.
                        if (tableContent == null || i < 0 || !tableSerializer.CheckRow(i))
                        {
                            continue;
                        }
                        if (s_TableDefines.ContainsKey(tableName) == false)
                        {
                            LogManager.LogError("没有注册表格", tableName);
                            continue;
                        }
                        // The row index i is passed as the constructor argument, which becomes
                        // LineIndex for every Parse call of that row; the as cast gives null for a
                        // class that does not implement ITableTemplateBase.
                        var tableTemplate = ReflectionUtils.New(s_TableDefines[tableName], i) as ITableTemplateBase;
                        if (tableTemplate == null)
                        {
                            LogManager.LogError("没有注册表格", tableName);
                            continue ;
                        }
                        // TemplateId is read only after MapData, since the id comes from the
                        // columns base.MapData parses.
                        tableTemplate.MapData(tableSerializer);

                        // On a duplicate id the first row wins; each later row with that id is
                        // logged and discarded.
                        if (!tableDictionary.ContainsKey(tableTemplate.TemplateId))
                        {
                            var kv = new KeyValuePair<int, IData>(tableTemplate.TemplateId, tableTemplate);
                            tableDictionary.Add(kv);
                        }
                        else
                        {
                            LogManager.LogError("表格存在相同Id table :", tableName, "  Id: ", tableTemplate.TemplateId);
                        }
                    }
                    // The dictionary is registered even when every row was skipped, so the type
                    // still counts as loaded.
                    loadedTables.Add(tableType, tableDictionary);
                }
                // The flag is set on success and in the catch below alike; after an exception the
                // tables added before it stay in loadedTables.
                ManagerMediator.DataManager.IsRegisterComplete = true;
            }
            catch (System.Exception e)
            {
                ManagerMediator.DataManager.IsRegisterComplete = true;
                LogManager.LogError(e);
            }
        }


        /// <summary>
        /// 导入数据后的后续处理
        /// </summary>
        public static IEnumerator AllTablePostImportData(IDictionary<System.Type, IDictionary<int, IData>> loadedTables)
        {
            // A coroutine; outside play mode it finishes at once without touching any row.
            if (!Application.isPlaying) { yield break; }

            // PostImportData runs for every row of every table before the text dictionary and
            // sprite indexes are rebuilt, so those later steps see post-processed rows.
            foreach (var table in loadedTables)
            {
                foreach (var kvp in table.Value)
                {
                    kvp.Value.PostImportData();
                }
            }
            //刷新语言
            ManagerMediator.TextDict.ReInit();
            // Each yield spreads the work over separate frames.
            yield return null;
            //格子需要后置处理下索引
            TableTemplateSprite.CalcSpriteIndex();

            // Copies the release-build debug log switch from the client config, which must
            // therefore be loaded by now.
            Singleton<LogManager>.Instance.DebugLogInReleaseBuild = ManagerMediator.ConfigManager.ClientConfig.DebugLogInReleaseBuild;
            yield return null;
        }



        /// <summary>
        /// Maps each table name in the package to the row class built for it; a table whose name is
        /// missing here is never loaded.
        /// </summary>
        public static readonly IDictionary<string, System.Type> s_TableDefines = new Dictionary<string, System.Type>
        {
            { "animation", typeof(TableTemplateAnimation) },
            { "audio", typeof(TableTemplateAudio) },
            { "bg_array", typeof(TableTemplateBgArray) },
            { "bullet", typeof(TableTemplateBullet) },                  
            { "client_guangbo", typeof(TableTemplateClientGuangbo) },
            { "effect", typeof(TableTemplateEffect) },
            { "floor_id", typeof(TableTemplateFloor) },
            { "level", typeof(TableTemplatePassLevel) },
            { "message_box", typeof(TableTemplateMessageBox) },
            { "model", typeof(TableTemplateModel) },
            { "model_audio", typeof(TableTemplateModelAudio) },
            { "monster", typeof(TableTemplateMonster) },
            { "scene", typeof(TableTemplateScene) },
            { "sprite", typeof(TableTemplateSprite) },
            { "tank", typeof(TableTemplateTower) },
            { "text_dict", typeof(TableTemplateTextDict) },
            { "voice", typeof(TableTemplateVoice) },
            { "wrong_text_dict", typeof(TableTemplateWrongTextDict) },
            { "chou_jiang", typeof(TableTemplateNewerAward) },
            { "kai_fu_hao_li", typeof(TableTemplateDailyTask) },
            { "rank_list", typeof(TableTemplateRankList) },
            { "phone_sign", typeof(TableTemplatePhoneSign) },
            { "item", typeof(TableTemplateItem) },
            { "phone_draw_show", typeof(TableTemplatePhoneDrawShow) },
            { "red_packet_level", typeof(TableTemplateRedPacketLevel) },
            { "language", typeof(TableTemplateLanguage) },
            { "zhuan_pan", typeof(TableTemplateTurntable) },
            { "my_red_packet_luck", typeof(TableTemplateMyRedPacketLuck) },
            { "daily_gold", typeof(TableTemplateDailyGold) },
            { "coin_rate", typeof(TableTemplateAirDrop) },
        };
    }
    /// <summary>
    /// 通货掉落概率
    /// </summary>
    public class TableTemplateAirDrop : TableTemplateBase
    {
        /// <summary>
        /// 对应物品的id，见物品表
        /// </summary>
        public int itemId;
        /// <summary>
        /// 暴出物品的总概率
        /// </summary>
        public int rate;
        /// <summary>
        /// 该物品的概率
        /// </summary>
        public int weight;
        /// <summary>
        /// lineIndex is the row this object reads in MapData.
        /// </summary>
        public TableTemplateAirDrop(int lineIndex) : base(lineIndex) { }

        /// <summary>
        /// Columns after the base ones, in order: item id, total rate, this item's weight.
        /// </summary>
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref itemId);
            s.Parse(LineIndex, ref rate);
            s.Parse(LineIndex, ref weight);
        }
    }
    public class TableTemplateAnimation : TableTemplateBase, ITableTemplateEnum
    {
        private string _animationString;
        public TableTemplateModelAudio.AudioType AudioType;
        //动画播放完成后是否关闭声音，true:关闭；false:不关闭
        private int _stopPlayWhenAnimationStop;

        public TableTemplateAnimation(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _animationString);
            // An unreadable cell falls back to the enum's invalid value from TypeUtils.
            s.Parse(LineIndex, ref AudioType, TypeUtils.GetEnumInvalid<TableTemplateModelAudio.AudioType>());
            s.Parse(LineIndex, ref _stopPlayWhenAnimationStop);

        }

        /// <summary>
        /// Any non-zero cell counts as true, e.g. 1 or 2 both stop the sound.
        /// </summary>
        public bool StopPlayWhenAnimationStop { get { return _stopPlayWhenAnimationStop != 0; } }

        #region ITableTemplateEnum 接口实现

        public string EnumString
        {
            get
            {
                return _animationString;
            }
        }

        /// <summary>
        /// Returns the same string as EnumString.
        /// </summary>
        public string Comment
        {
            get
            {
                return _animationString;
            }
        }

        #endregion
    }

    public class TableTemplateAudio : TableTemplateBase, ITableTemplateEnum
    {
        private string _audioEnumString;
        private string _audioPath;

        /// <summary>
        /// Filled from the third column with the enum's invalid value as fallback.
        /// </summary>
        public AudioManager.AudioTypeSource.AudioType AudioType;
        public bool IsLoop;
        public bool IsFadeIn;
        public bool IsFadeOut;
        public float DefaultVolume;

        public string ResourcePath { get; private set; }

        public TableTemplateAudio(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            s.Parse(LineIndex, ref _audioEnumString);
            s.Parse(LineIndex, ref _audioPath);
            s.Parse(LineIndex, ref AudioType, TypeUtils.GetEnumInvalid<AudioManager.AudioTypeSource.AudioType>());
            s.Parse(LineIndex, ref IsLoop);
            s.Parse(LineIndex, ref IsFadeIn);
            s.Parse(LineIndex, ref IsFadeOut);
            s.Parse(LineIndex, ref DefaultVolume);

            // Derived once here from the raw path, so it only holds a value after MapData has run.
            ResourcePath = PathUtils.GetResourcePathFromAudioPath(_audioPath);
        }

        #region ITableTemplateEnum 接口实现

        public string EnumString
        {
            get
            {
                return _audioEnumString;
            }
        }

        /// <summary>
        /// Returns the raw path as written in the table, not ResourcePath.
        /// </summary>
        public string Comment
        {
            get
            {
                return _audioPath;
            }
        }

        #endregion
    }

    /// <summary>
    /// One 6 by 6 map layout: floor ids per cell, items placed on cells, background sprites and a
    /// style number.
    /// </summary>
    public class TableTemplateBgArray : TableTemplateBase
    {
        public int[,] floor_array;//地图id
        public Dictionary<int, int> item_array;//道具id
        public SpriteId[] bgSpriteIds;//背景
        public int floorStyle;//地图样式

        /// <summary>
        /// The fixed sizes set here bound what MapData accepts: 36 floor cells and at most 3
        /// background sprites.
        /// </summary>
        public TableTemplateBgArray(int lineIndex) : base(lineIndex){
            floor_array = new int[6, 6];
            bgSpriteIds = new SpriteId[3];
            item_array = new Dictionary<int, int>();
        }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            string str = null;
            s.Parse(LineIndex, ref str);
            // The first column is a comma list of floor ids; entry k goes to floor_array[k % 6, k
            // / 6], e.g. entry 8 lands at [2, 1]. Fewer than 36 entries or a non-number throws,
            // and LoadTables' catch then ends the whole load; entries past 36 are ignored.
            string[] parts = str.Split(',');
            int[] arraySrc = parts.Select((str1) => { return int.Parse(str1); }).ToArray();
            for (int j = 0; j < floor_array.GetLength(1); j++){
                for (int i = 0; i < floor_array.GetLength(0); i++){
                    floor_array[i, j] = arraySrc[i + j * floor_array.GetLength(0)];
                }
            }
            s.Parse(LineIndex, ref str);
            // The second column is a comma list of "a_b" pairs stored as key a - 1 and value b,
            // e.g. "3_10" gives key 2, value 10; a repeated key throws from Dictionary.Add.
            foreach (var part in str.Split(',')){
                string[] item_parts = part.Split('_');
                item_array.Add(int.Parse(item_parts[0]) - 1, int.Parse(item_parts[1]));
            }

            s.Parse(LineIndex, ref str);
            parts = str.Split(',');
            for (int i = 0; i < parts.Length; i++){
                // Each name must match a SpriteId member or Enum.Parse throws; a fourth name
                // overruns the 3-slot array.
                bgSpriteIds[i] = (SpriteId)Enum.Parse(typeof(SpriteId), parts[i]);
            }

            s.Parse(LineIndex, ref floorStyle);
        }
        /// <summary>
        /// Builds a new array on each get by looking up every floor id in the floor table, so the
        /// floor table must be loaded and the result is not cached.
        /// </summary>
        public FloorType[,] FloorTypes{
            get{
                FloorType[,] floorTypes = new FloorType[6, 6];
                for (int j = 0; j < floor_array.GetLength(1); j++){
                    for (int i = 0; i < floor_array.GetLength(0); i++){
                        floorTypes[i, j] = ManagerMediator.DataManager.GetTableData<TableTemplateFloor>(floor_array[i, j]).type;
                    }
                }
                return floorTypes;
            }
        }
        /// <summary>
        /// Collects every Born, Road and Dest cell and chains them into a walk that starts at a
        /// Born cell and grows by repeatedly appending a cell that TowerPos.IsNeighbor accepts
        /// against the last cell added.
        /// </summary>
        public List<TowerPos> GetMonsterPath(){
            var seed = new Dictionary<TowerPos, FloorType>();
            var floorTypes = FloorTypes;
            for (int j = 0; j < floor_array.GetLength(1); j++){
                for (int i = 0; i < floor_array.GetLength(0); i++){
                    var type = floorTypes[i, j];
                    if (type == FloorType.Born || type == FloorType.Road || type == FloorType.Dest)
                        seed.Add(new TowerPos(i, j), type);
                }
            }
            // Sorting on the boolean puts Born cells first, so floors[0] is the starting cell when
            // one exists.
            var floors = seed.OrderByDescending((kp => kp.Value == FloorType.Born)).ToList();
            var path = new List<TowerPos>();
            path.Add(floors[0].Key); floors.Remove(floors[0]);
            while (floors.Count > 0){
                int count = floors.Count;
                // Only the first matching cell in list order is taken, so at a fork the other
                // branch is not followed.
                for (int i = 0; i < floors.Count; i++){
                    var cur = floors[i];
                    if (TowerPos.IsNeighbor(cur.Key, path.Last())){
                        path.Add(cur.Key);
                        floors.Remove(cur);
                        break;
                    }
                }
                //剩下的路块都接不上路径
                if (count == floors.Count) break;
            }
            return path;
        }
    }
    /// <summary>
    /// Bullet visuals: flight, muzzle and destroy effect names plus the start frame of the first
    /// two.
    /// </summary>
    public class TableTemplateBullet : TableTemplateBase{
        public BulletType type;
        public UIDynamicEffectName bulletName;
        public float bullettStart;//子弹动效的开始帧
        public UIDynamicEffectName kaihuoName;
        public float kaihuoStart;//开火动效的开始帧
        public UIDynamicEffectName exPloName;//销毁动效
        public TableTemplateBullet(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s){
            base.MapData(s);
            // Each enum column falls back to its invalid value when the cell cannot be read.
            s.Parse(LineIndex, ref type, TypeUtils.GetEnumInvalid<BulletType>());
            s.Parse(LineIndex, ref bulletName, TypeUtils.GetEnumInvalid<UIDynamicEffectName>());
            s.Parse(LineIndex, ref bullettStart);
            s.Parse(LineIndex, ref kaihuoName, TypeUtils.GetEnumInvalid<UIDynamicEffectName>());
            s.Parse(LineIndex, ref kaihuoStart);
            s.Parse(LineIndex, ref exPloName, TypeUtils.GetEnumInvalid<UIDynamicEffectName>());
        }
    }
    public class TableTemplateClientGuangbo : TableTemplateBase
    {
        /// <summary>
        /// Static lookup by TemplateId shared by all instances; it is only filled by InitData, not
        /// by LoadTables.
        /// </summary>
        public static readonly Dictionary<int, TableTemplateClientGuangbo> sClientGuangBoDic = new Dictionary<int, TableTemplateClientGuangbo>();
        public static bool IsInitedData
        {
            // True once InitData has added at least one row and until ClearData empties the
            // dictionary.
            get { return sClientGuangBoDic.Count > 0; }
        }

        public int ContentId;
        public com.bribevex.Context.Game.GuangBo.GuangBoDefine.GuangBoChannelType GuangBoChannelType;
        public int Priority;
        public bool IsClientGuangBo;
        public string[] GuangBoTimes;
        public bool IsCanControl;

        public string Content
        {
            get
            {
                // Resolved through LanguageManager on each get, so the text follows the current
                // language.
                return LanguageManager.ToContent(ContentId);
            }
        }
        public TableTemplateClientGuangbo(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // The first column after the base fields is not read.
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref ContentId);
            s.Parse(LineIndex, ref GuangBoChannelType, TypeUtils.GetEnumInvalid<com.bribevex.Context.Game.GuangBo.GuangBoDefine.GuangBoChannelType>());
            s.Parse(LineIndex, ref Priority);
            s.Parse(LineIndex, ref IsClientGuangBo);
            s.Parse(LineIndex, ref GuangBoTimes);
            s.Parse(LineIndex, ref IsCanControl);
        }

        /// <summary>
        /// Overridden with an empty body, so post-import does nothing for this table.
        /// </summary>
        public override void PostImportData()
        {
        }

        /// <summary>
        /// Refills the lookup from the loaded table; Add throws if two rows share an id, which
        /// LoadTables already prevents.
        /// </summary>
        public static void InitData()
        {
            sClientGuangBoDic.Clear();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateClientGuangbo>(delegate (TableTemplateClientGuangbo tableRow)
            {
                sClientGuangBoDic.Add(tableRow.TemplateId, tableRow);
                //添加默认广播
                if (tableRow.GuangBoChannelType == com.bribevex.Context.Game.GuangBo.GuangBoDefine.GuangBoChannelType.彩条广播)
                {
                    // Rows on the 彩条广播 channel are also added to the model's default list, which
                    // this method does not clear.
                    Singleton<com.bribevex.Context.Game.GuangBo.GuangBoModel>.Instance.DefaultChannelGuangBoInfos.Add(
                        new com.bribevex.Context.Game.GuangBo.GuangBoInfo(true, tableRow.TemplateId, tableRow.IsCanControl));
                }
            }, null);
        }

        /// <summary>
        /// Empties only the lookup; entries added to the model's default list stay.
        /// </summary>
        public static void ClearData()
        {
            sClientGuangBoDic.Clear();
        }
    }
    public class TableTemplateEffect : TableTemplateBase, ITableTemplateEnum
    {
        //Id的枚举值
        private string _effectIdString;
        private string _name;

        public readonly EffectDatabase EffectDatabaseValue = new EffectDatabase();

        public TableTemplateEffect(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _effectIdString);
            s.Parse(LineIndex, ref _name);//备注
            // The effect data reads its own columns from the same row, continuing after the note
            // column.
            EffectDatabaseValue.MapData(s, LineIndex);
        }

        #region ITableTemplateEnum 接口实现

        public string EnumString
        {
            get
            {
                return _effectIdString;
            }
        }


        public string Comment
        {
            get
            {
                return _name;
            }
        }

        #endregion
    }
    public class TableTemplateFloor : TableTemplateBase{
        public FloorType type;
        public SpriteId[] spriteIds;

        public TableTemplateFloor(int lineIndex) : base(lineIndex) {
            // Slot 0 is never filled by MapData and keeps the enum's default value.
            spriteIds = new SpriteId[3];
        }
        public override void MapData(ITableSerializer s){
            base.MapData(s);
            // The two sprite columns go to slots 1 and 2.
            s.Parse(LineIndex, ref spriteIds[1], TypeUtils.GetEnumInvalid<SpriteId>());
            s.Parse(LineIndex, ref spriteIds[2], TypeUtils.GetEnumInvalid<SpriteId>());
            int typeInt = 0;
            s.Parse(LineIndex, ref typeInt);
            // The int is cast without a range check, so a number outside FloorType still yields a
            // value.
            type = (FloorType)typeInt;
        } 
    }
    public class TableTemplateMessageBox : TableTemplateBase, ITableTemplateEnum
    {
        private string _enumString;

        public com.bribevex.Context.UI.UIDefine.Name UIName;
        public int TitleId;
        public int Content1Id;
        public int Content2Id;
        public int WarningContentId;
        public int ConfirmTextId;
        public int CancelTextId;
        public bool IsClose;
        public TableTemplateMessageBox(int lineIndex) : base(lineIndex) { }

        /// <summary>
        /// Text fields hold only language ids; each getter resolves the text anew on every call.
        /// </summary>
        public string Title{
            get { return LanguageManager.ToContent(TitleId); }
        }
        public string Content1{
            get { return LanguageManager.ToContent(Content1Id); }
        }
        public string Content2{
            get { return LanguageManager.ToContent(Content2Id); }
        }
        public string WarningContent{
            get { return LanguageManager.ToContent(WarningContentId); }
        }
        public string ConfirmText{
            get { return LanguageManager.ToContent(ConfirmTextId); }
        }
        public string CancelText{
            get { return LanguageManager.ToContent(CancelTextId); }
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _enumString);
            s.Parse(LineIndex, ref UIName, TypeUtils.GetEnumInvalid<com.bribevex.Context.UI.UIDefine.Name>());
            // The skipped columns sit between the id columns and are not read.
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref TitleId);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref Content1Id);
            s.SkipField(LineIndex);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref Content2Id);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref WarningContentId); 
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref ConfirmTextId);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref CancelTextId);
            s.Parse(LineIndex, ref IsClose);
        }

        #region ITableTemplateEnum 接口实现

        public string EnumString{
            get {
                return _enumString;
            }
        }
        public string Comment{
            get{
                // Returns the resolved Content1 text, so it depends on the language data being
                // loaded.
                return Content1;
            }
        }
        #endregion 
    }

    /// <summary>
    /// Model resource paths and the ids of the model audio and bullet rows it uses.
    /// </summary>
    public class TableTemplateModel : TableTemplateBase
    {
        public string ModelResourcePath;
        public string DeadMatPath;
        public float DeadMatDelayTime;
        public int ModelAudioId;
        public int BulletId;
	    public string BaseTexturePath;
        public string BaseLowTexturePath;

        public TableTemplateModel(int lineIndex) : base(lineIndex) { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // The first column after the base fields is skipped.
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref ModelResourcePath);
            s.Parse(LineIndex, ref DeadMatPath);
            s.Parse(LineIndex, ref DeadMatDelayTime);
            s.Parse(LineIndex, ref ModelAudioId);
            s.Parse(LineIndex, ref BulletId);
            s.Parse(LineIndex, ref BaseTexturePath);
            s.Parse(LineIndex, ref BaseLowTexturePath);
        }
    }
}
