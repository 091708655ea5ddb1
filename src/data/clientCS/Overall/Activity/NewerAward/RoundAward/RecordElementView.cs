/*
 * Fills one row of the newcomer draw record list from an AwardRecord. It looks up the prize row by
 * id to show its name and icon. It also compares the stored expiry with the current server time to
 * decide whether the apology tip is shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;
using com.bribevex.SDK;
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 新人抽奖记录界面的表现对象
    /// </summary>
    public class RecordElementView : AutoInjectUI
    {

        /// <summary>
        /// 奖品图
        /// </summary>
        [AutoUIInject("Icon")]
        public Image Icon;

        /// <summary>
        /// 奖励名称
        /// </summary>
        [AutoUIInject("Name")]
        public LinkImageText Name;

        /// <summary>
        /// 获奖时间
        /// </summary>
        [AutoUIInject("Tip")]
        public LinkImageText TimeTip;

        /// <summary>
        /// 领奖提示
        /// </summary>
        [AutoUIInject("Tip1")]
        public LinkImageText ApologizeTip;

        public void Initialize(NewerAwardRecordUIView parentView, AwardRecord baseData)
        {
            var award = ManagerMediator.DataManager.GetTableData<TableTemplateNewerAward>(baseData.awardID);

            var timeNow = SystemTimeManager.ConvertUTCDateTime(ManagerMediator.SystemTimeManager.ServerTime);
            // Parsing uses the current culture, matching the ToString call in AwardRecord; the two
            // must agree or this call throws.
            var endTime = DateTime.Parse(baseData.endTime);
            // The record counts as expired once its end time is earlier than the server time
            // converted the same way; for example, a time one second past the end gives -1 seconds
            // and shows the tip.
            bool isApologize = (endTime - timeNow).TotalSeconds < 0 ? true : false;

            GameObjectHelper.SetActiveSilent(ApologizeTip.gameObject, isApologize);
            // The raw stored string is shown unchanged, not reformatted.
            TimeTip.text = baseData.endTime;

            Name.text = award.Name;
            RSpriteLoader.SetSprite(Icon, award.IconName, false);
        }

    }
}
