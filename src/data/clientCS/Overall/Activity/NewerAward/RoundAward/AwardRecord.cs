/*
 * Stores a prize id and its expiry as a string in local date format. The long constructor converts
 * a server timestamp to that form.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 中奖记录
    /// </summary>
    [Serializable]
    public class AwardRecord
    {
        /// <summary>
        /// 奖励ID
        /// </summary>
        public int awardID;

        /// <summary>
        /// 过期时间，用本地时间格式表达
        /// </summary>
        public string endTime;

        public AwardRecord()
        {

        }

        public AwardRecord(int awardID, string endTime)
        {
            this.awardID = awardID;
            this.endTime = endTime;
        }

        public AwardRecord(int awardID, long endTime)
        {
            this.awardID = awardID;
            // The stored text is later read back with DateTime.Parse, so it must stay in a format
            // that parsing accepts.
            this.endTime = SystemTimeManager.ConvertUTCDateTime(endTime).ToString();
        }
    }
}
