/*
 * Defines the broadcast channels, and a table from each channel to the UIs that limit broadcasts
 * to that channel when topmost; the table is created empty here.
 */
using System.Collections.Generic;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.GuangBo
{
    public static class GuangBoDefine
    {
        /// <summary>
        /// 广播频道
        /// </summary>
        public enum GuangBoChannelType
        {
            /// <summary>
            /// Value 0 is the default channel.
            /// </summary>
            All = 0,        //默认频道，轮播彩条广播
            彩条广播 = 1,
        }

        /// <summary>
        /// 这些界面在最上层时只播该频道（没有列出的界面播All）
        /// </summary>
        public static readonly Dictionary<GuangBoChannelType, List<UIDefine.Name>> sGuangBoUIDic = new Dictionary<GuangBoChannelType, List<UIDefine.Name>>();
    }
}
