/*
 * Parses UTF-8 table text in one pass into parallel lists of table names and rows, storing each
 * cell as a ushort index into a string list shared by every table in the file. A dictionary maps
 * each distinct cell text to its index, so repeated strings are stored once; UnpackAll must be
 * called before the public lists hold data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DataPacker
{
    /// <summary>
    /// 表格数据文件（文本）：一行 #表名 开始一张表，其后每行一条记录，格子以制表符分隔。
    /// 解出每张表的格子（字符串索引）和全文件共用的字符串表
    /// </summary>
    public class TableUnPacker
    {
        private readonly byte[] _bytes;

        public int TableCount
        {
            get { return TableNames.Count; }
        }

        public readonly List<string> TableNames = new List<string>();
        /// <summary>
        /// TableContents[i] holds the rows of TableNames[i]; each row is a list of indexes into
        /// StringCache.
        /// </summary>
        public readonly List<List<List<ushort>>> TableContents = new List<List<List<ushort>>>();
        public readonly List<string> StringCache = new List<string>();

        public TableUnPacker(byte[] bytes)
        {
            _bytes = bytes;
        }

        public void UnpackAll()
        {
            Dictionary<string, ushort> indexes = new Dictionary<string, ushort>();
            List<List<ushort>> table = null;
            foreach (string raw in Encoding.UTF8.GetString(_bytes).Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                if (line.StartsWith("#"))
                {
                    table = new List<List<ushort>>();
                    TableNames.Add(line.Substring(1).Trim());
                    TableContents.Add(table);
                    continue;
                }
                // Lines before the first header and empty lines are skipped; a line of only tabs
                // is kept as a row of empty-string cells.
                if (null == table || line.Length == 0)
                {
                    continue;
                }
                List<ushort> row = new List<ushort>();
                foreach (string cell in line.Split('\t'))
                {
                    ushort index;
                    // Example: cells a, b, a appearing first in the file get indexes 0, 1, 0.
                    if (!indexes.TryGetValue(cell, out index))
                    {
                        // Allows 65536 distinct strings, with indexes 0 to 65535; the next new
                        // string throws.
                        if (StringCache.Count > ushort.MaxValue)
                        {
                            throw new InvalidOperationException("too many strings in one table file");
                        }
                        index = (ushort)StringCache.Count;
                        indexes.Add(cell, index);
                        StringCache.Add(cell);
                    }
                    row.Add(index);
                }
                table.Add(row);
            }
        }
    }
}
