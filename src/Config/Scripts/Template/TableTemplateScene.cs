/*
 * Reads one scene row into a name, a resource path, scene and day types, two background music ids
 * and two entrance animation paths, and serves SceneName as its enum key and comment.
 * GetFirstCombatScene searches the loaded scene table for the first combat scene.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Class template for scene.
    /// </summary>
    public class TableTemplateScene : TableTemplateBase, ITableTemplateEnum
    {
        public string SceneName;
        public string SceneConfigResourcePath;
        public SceneType SceneType;
        public DayType DayType;
        public AudioId NormalBgmAudioId;
        public AudioId SpecialBgmAudioId;
        public string BigEntranceAnimationPath;
        public string SmallEntranceAnimationPath;

        public TableTemplateScene(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);


            // Parse and SkipField take no column argument, so call order must match the column
            // order; one column between the music ids and the animation paths is skipped.
            s.Parse(LineIndex, ref SceneName);
            s.Parse(LineIndex, ref SceneConfigResourcePath);
            // Enum cells that fail to parse fall back to the invalid value of their enum.
            s.Parse(LineIndex, ref SceneType, TypeUtils.GetEnumInvalid<SceneType>());
            s.Parse(LineIndex, ref DayType, TypeUtils.GetEnumInvalid<DayType>());
            s.Parse(LineIndex, ref NormalBgmAudioId, TypeUtils.GetEnumInvalid<AudioId>());
            s.Parse(LineIndex, ref SpecialBgmAudioId, TypeUtils.GetEnumInvalid<AudioId>());
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref BigEntranceAnimationPath);
            s.Parse(LineIndex, ref SmallEntranceAnimationPath);
        }

        #region ITableTemplateEnum
        public string EnumString
        {
            get
            {
                return SceneName;
            }
        }

        public string Comment
        {
            get
            {
                return SceneName;
            }
        }
        #endregion

        /// <summary>
        /// 获取第一个战斗场景
        /// </summary>
        /// <returns></returns>
        public static SceneId GetFirstCombatScene()
        {
            // Stays the invalid SceneId when no row has SceneType.Combat.
            var firstCombat = TypeUtils.GetEnumInvalid<SceneId>();

            // combat scene
            for (int i = 0, iMax = ManagerMediator.DataManager.GetTableRowCount<TableTemplateScene>(); i < iMax; ++i)
            {
                // Rows are scanned in line order, so the earliest combat row wins and its
                // TemplateId is cast to SceneId; the scene table must already be loaded in
                // DataManager.
                var tableTemplateScene = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateScene>(i);
                if (tableTemplateScene.SceneType == SceneType.Combat)
                {
                    firstCombat = (SceneId)tableTemplateScene.TemplateId;
                    break;
                }
            }

            return firstCombat;
        }
    }
}
