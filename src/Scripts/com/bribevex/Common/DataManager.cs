using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 表格数据：按模板类型保存导入的表，每张表按id有序
    /// </summary>
    public class DataManager
    {
        private readonly IDictionary<Type, IDictionary<int, IData>> _loadedTables = new Dictionary<Type, IDictionary<int, IData>>();

        public IDictionary<int, IData> GetTable<T>()
        {
            IDictionary<int, IData> table;
            if (!_loadedTables.TryGetValue(typeof(T), out table))
            {
                LogManager.LogError("table not loaded: ", typeof(T).Name);
                return null;
            }
            return table;
        }

        public T GetTableData<T>(int id) where T : class, IData
        {
            IDictionary<int, IData> table = GetTable<T>();
            IData data;
            if (null == table || !table.TryGetValue(id, out data))
            {
                return null;
            }
            return data as T;
        }

        public T GetTableDataByLine<T>(int line) where T : class, IData
        {
            IDictionary<int, IData> table = GetTable<T>();
            if (null == table || line < 0 || line >= table.Count)
            {
                return null;
            }
            int index = 0;
            foreach (KeyValuePair<int, IData> kv in table)
            {
                if (index++ == line)
                {
                    return kv.Value as T;
                }
            }
            return null;
        }

        public int GetTableRowCount<T>()
        {
            IDictionary<int, IData> table = GetTable<T>();
            return null == table ? 0 : table.Count;
        }

        public void TableTemplatesForeach<T>(Action<T> action) where T : class, IData
        {
            IDictionary<int, IData> table = GetTable<T>();
            if (null == table)
            {
                return;
            }
            foreach (KeyValuePair<int, IData> kv in table)
            {
                action(kv.Value as T);
            }
        }
    }
}
