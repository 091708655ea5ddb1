/*
 * Singleton holding every imported data table, keyed first by the table's template type and then
 * by row id, plus a ConfigManager. RegisterAsync feeds each table file through a TableUnPacker
 * into TableLoader, which fills the shared dictionary; it then reinitialises the configuration and
 * runs the post-import step over all tables. Lookup methods read that dictionary by type, id, row
 * position or row count, and return null or zero when a table is missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using com.bribevex.SDK;
using DataPacker;

namespace com.bribevex.Common
{
    /// <summary>
    /// 表格与配置数据：按模板类型保存导入的表，每张表按id有序
    /// </summary>
    public class DataManager : Singleton<DataManager>
    {
        /// <summary>
        /// Filled by TableLoader during loading and post-import; the inner dictionary's enumeration
        /// order is what GetTableDataByLine counts as a line.
        /// </summary>
        private readonly IDictionary<Type, IDictionary<int, IData>> _loadedTables = new Dictionary<Type, IDictionary<int, IData>>();

        public ConfigManager ConfigManager { get; private set; }

        public bool IsRegisterComplete { get; set; }

        public DataManager()
        {
            ConfigManager = new ConfigManager();
        }

        /// <summary>
        /// 导入表格（更新包里的表优先），再导入配置，最后做导入后的处理
        /// </summary>
        public IEnumerator RegisterAsync()
        {
            // The update file is requested only if it exists on disk, and before the three bundled
            // files.
            if (File.Exists(PathUtils.UpdateTableDataPath))
            {
                RTextAssetLoader.LoadToBytesAnyPath(PathUtils.UpdateTableDataPath, LoadTables);
            }
            foreach (string path in new[] { PathUtils.PublicTableFileResourcePath, PathUtils.ClientTableFileResourcePath, PathUtils.LanguageTableFileResourcePath })
            {
                RTextAssetLoader.LoadToMemory(path, true, LoadTables);
                // Yields one frame after each bundled file is requested.
                yield return null;
            }
            ConfigManager.ReInit();
            // Post-import runs last, after the configuration has been reinitialised.
            yield return TableLoader.AllTablePostImportData(_loadedTables);
        }

        private void LoadTables(bool isOk, byte[] bytes)
        {
            // A failed read is logged and skipped, so registration carries on with the remaining
            // files.
            if (!isOk)
            {
                LogManager.LogError("can not read table data");
                return;
            }
            TableLoader.LoadTables(new TableUnPacker(bytes), _loadedTables);
        }

        public IDictionary<int, IData> GetTable<T>()
        {
            IDictionary<int, IData> table;
            if (!_loadedTables.TryGetValue(typeof(T), out table))
            {
                LogManager.LogError("table not loaded: ", typeof(T).Name);
                // Missing tables are logged here; the callers below treat null as no data.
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
            // A line is a zero-based position in enumeration order, not an id; out-of-range lines
            // return null without scanning.
            if (null == table || line < 0 || line >= table.Count)
            {
                return null;
            }
            int index = 0;
            // Linear scan, so the cost grows with the line number.
            foreach (KeyValuePair<int, IData> kv in table)
            {
                if (index++ == line)
                {
                    return kv.Value as T;
                }
            }
            return null;
        }

        public T GetTableLastData<T>() where T : class, IData
        {
            // With an empty or missing table the count is 0, so line -1 is requested and null is
            // returned.
            return GetTableDataByLine<T>(GetTableRowCount<T>() - 1);
        }

        public int GetTableRowCount<T>()
        {
            return GetTableRowCount(typeof(T));
        }

        public int GetTableRowCount(Type type)
        {
            IDictionary<int, IData> table;
            // Unlike GetTable, a missing table gives 0 without logging.
            return _loadedTables.TryGetValue(type, out table) ? table.Count : 0;
        }

        /// <summary>
        /// 逐行处理表T，完成后调用finishAction
        /// </summary>
        public void TableTemplatesForeach<T>(Action<T> action, Action finishAction = null) where T : class, IData
        {
            IDictionary<int, IData> table = GetTable<T>();
            if (null != table)
            {
                foreach (KeyValuePair<int, IData> kv in table)
                {
                    // A row whose type is not T is passed to action as null.
                    action(kv.Value as T);
                }
            }
            // Runs even when the table is missing.
            finishAction?.Invoke();
        }
    }
}
