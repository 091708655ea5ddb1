/*
 * Holds one newcomer prize row together with how many times it has been drawn. The table id and
 * count are serializable fields, while the row object itself is marked NonSerialized.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using System;
using UnityEngine;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 奖励元素对象
    /// </summary>
    [Serializable]
    public class NewerAwardWrap
    {
        /// <summary>
        /// 表ID
        /// </summary>
        public int awardID;

        /// <summary>
        /// Not serialized, so only awardID survives a round trip, and this field must be looked up
        /// again afterwards.
        /// </summary>
        [NonSerialized]
        public TableTemplateNewerAward newerAward;

        /// <summary>
        /// 完成进度
        /// </summary>
        public int completedTimes;

        public NewerAwardWrap()
        {

        }

        public NewerAwardWrap(TableTemplateNewerAward newerAward)
        {
            this.awardID = newerAward.TemplateId;
            this.newerAward = newerAward;
            this.completedTimes = 0;
        }

        /// <summary>
        /// NewerAwardView passes the count from the server's drawData here, or 0 when no entry
        /// matches.
        /// </summary>
        public NewerAwardWrap(TableTemplateNewerAward newerAward, int progress)
        {
            this.awardID = newerAward.TemplateId;
            this.newerAward = newerAward;
            this.completedTimes = progress;
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void Reset()
        {
            this.completedTimes = 0;
        }
    }
}
