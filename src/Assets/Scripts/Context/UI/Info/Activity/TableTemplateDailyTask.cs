/*
 * Describes one row of the daily task table: a day, a sort position, a task type, a target and a
 * reward. Its ItemName serves as a format string filled with the target and current values.
 */
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    public class TableTemplateDailyTask : TableTemplateBase
    {
        public string ItemName;

        /// <summary> 对应天 </summary>
        public int ItemDayIndex;

        /// <summary> 显示层级 </summary>
        public int ItemSortIndex;

        /// <summary> 任务类型 </summary>
        public DailyTaskType ItemType;

        /// <summary> 目标值 </summary>
        public int ItemValue;

        /// <summary> 奖励值 </summary>
        public int ItemRewardValue;

        public TableTemplateDailyTask(int lineIndex) : base(lineIndex)
        {
        }

        /// <summary>
        /// Columns are read in declaration order after the base columns, so the order must match
        /// the table layout; MAP_LEVEL is passed as the extra argument when parsing the type.
        /// </summary>
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref ItemName);
            s.Parse(LineIndex, ref ItemDayIndex);
            s.Parse(LineIndex, ref ItemSortIndex);
            s.Parse<DailyTaskType>(LineIndex, ref ItemType, DailyTaskType.MAP_LEVEL);
            s.Parse(LineIndex, ref ItemValue);
            s.Parse(LineIndex, ref ItemRewardValue);
        }
    }
}
