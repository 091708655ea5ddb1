/*
 * Looks up language-table rows by id through DataManager and returns the text for the current
 * static language setting; a missing row is logged and gives an empty string.
 */
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// 多语言：language 表里当前语言的文本
    /// </summary>
    public static class LanguageManager
    {
        /// <summary>
        /// Number of declared LanguageType members, computed once when the class is initialised.
        /// </summary>
        public static readonly int LanguageTypeCount = System.Enum.GetValues(typeof(LanguageType)).Length;

        /// <summary>
        /// Mutable global; a change affects only later ToContent calls.
        /// </summary>
        public static LanguageType LanguageType = LanguageType.SimplifiedChinese;

        public static string ToContent(int id)
        {
            TableTemplateLanguage template = ManagerMediator.DataManager.GetTableData<TableTemplateLanguage>(id);
            if (null == template)
            {
                LogManager.LogError("language has no ", id);
                return string.Empty;
            }
            return template.GetContent(LanguageType);
        }

        public static void SetText(Text text, string content)
        {
            text.text = content;
        }
    }
}
