using System;
using UnityEngine;
namespace com.bribevex.Common
{
    /// <summary>
    /// Login settings for one channel ID. The FeiDou-prefixed names are kept as written.
    /// </summary>
    [Serializable]
    public class ChannelConfig: JsonData
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ChannelID;

        /// <summary>
        /// 第三方SDK登录获取账号信息的url
        /// </summary>
        public string FeiDouThirdRegF;

        /// <summary>
        /// 第三方的appId
        /// </summary>
        public int FeiDouThirdRegGameId;

        /// <summary>
        /// 第三方的渠道标识
        /// </summary>
        public int FeiDouThirdRegServerId;

        /// <summary>
        /// 第三方的通讯加密key
        /// </summary>
        public string FeiDouThirdRegKey;

    }
}
