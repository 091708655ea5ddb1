namespace com.bribevex.Common
{
    /// <summary>
    /// 文本字典：text_dict 表里当前语言的文本
    /// </summary>
    public class TextDict
    {
        public string GetString(TextDictType type, params object[] args)
        {
            TableTemplateTextDict template = ManagerMediator.DataManager.GetTableData<TableTemplateTextDict>((int)type);
            if (null == template)
            {
                LogManager.LogError("text_dict has no ", type);
                return type.ToString();
            }
            string text = template.GetText();
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
