/*
 * Caches text_dict templates by id and formats entries on lookup; ReInit must run before GetString
 * finds anything.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 文本字典：text_dict 表里当前语言的文本，ReInit时按语言刷新
    /// </summary>
    public class TextDict
    {
        private readonly Dictionary<int, string> _texts = new Dictionary<int, string>();

        public void ReInit()
        {
            _texts.Clear();
            // Keyed by TemplateId; a later template with the same id overwrites the earlier one.
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTextDict>(template => _texts[template.TemplateId] = template.GetText());
        }

        public string GetString(TextDictType type, params object[] args)
        {
            string text;
            if (!_texts.TryGetValue((int)type, out text))
            {
                LogManager.LogError("text_dict has no ", type);
                // The enum name is returned so a missing entry shows up instead of throwing.
                return type.ToString();
            }
            // With arguments the text is a string.Format pattern, so literal braces must be
            // doubled.
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
