/*
 * Reads typed values out of a table whose cells are stored as ushort indexes into a shared string
 * list. It converts each cell's text to numbers, vectors, colors, enums or '|'-separated arrays.
 * Each row keeps its own column cursor in _currentColumns. CheckRow resets that cursor to 0, and
 * every Parse or SkipField call reads the cell under the cursor and then moves it one column
 * right. Callers must therefore call CheckRow for a row first and then parse that row's fields in
 * the table's column order. Empty cells get a per-type default, and conversion exceptions are
 * caught and logged through LogManager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// The only parsing state is the per-row cursors, so reads of different rows can be
    /// interleaved. Reading the same row a second time needs another CheckRow to rewind its cursor.
    /// </summary>
    public class TableSerializer : ITableSerializer
    {
        /// <summary>
        /// _fileName only labels log messages. The cell lists below hold ushort indexes into
        /// _stringCashe rather than text, so a cell's string is
        /// _stringCashe[_fieldStrings[row][column]]. ColumnCount takes the width of row 0 as the
        /// width every row must match, and both counts report 0 for a null table.
        /// </summary>
        private string _fileName;
        //格子列表
        private readonly List<List<ushort>> _fieldStrings;
        //文本索引
        private readonly List<string> _stringCashe;
        //当前格子
        int[] _currentColumns;

        //行数
        public int RowCount { get { if (null == _fieldStrings) return 0; return _fieldStrings.Count; } }
        //列数
        private int ColumnCount { get { if (null == _fieldStrings || _fieldStrings.Count <= 0 || null == _fieldStrings[0]) return 0; return _fieldStrings[0].Count; } }

        /// <summary>
        /// The lists are stored by reference, so later changes the caller makes to them show
        /// through here. _currentColumns gets one cursor per row, each starting at 0.
        /// </summary>
        public TableSerializer(string fileName, List<List<ushort>> tableContent, List<string> stringCashe)
        {
            _fileName = fileName;
            _fieldStrings = tableContent;
            // This must follow the assignment of _fieldStrings, because RowCount reads it to size
            // the cursor array.
            _currentColumns = new int[RowCount];
            _stringCashe = stringCashe;
        }
        /// <summary>
        /// Each Parse overload forwards to the matching private Set and returns this, so calls
        /// chain. For example, Parse(r, ref a).Parse(r, ref b) reads column k into a and column k+1
        /// into b. The value is overwritten by the cell or by a default, or it keeps what was
        /// passed in when conversion throws.
        /// </summary>
        public ITableSerializer Parse(int lineIndex, ref int value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref uint value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref bool value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref long value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref ulong value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref float value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref double value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref string value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref string[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref int[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref float[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref Vector2 value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref Vector3 value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref Vector4 value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        public ITableSerializer Parse(int lineIndex, ref Color value)
        {
            Set(lineIndex, ref value);
            return this;
        }
        /// <summary>
        /// defualtEnumValue is the result when the cell is empty, when its text does not convert,
        /// or when T is not an enum at all.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            Set(lineIndex, ref value, defualtEnumValue);
            return this;
        }
        /// <summary>
        /// For arrays, defualtEnumValue fills each empty '|' piece. A non-enum T leaves the
        /// caller's array untouched, as described at Set&lt;T[]&gt;.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            Set(lineIndex, ref value, defualtEnumValue);
            return this;
        }
        /// <summary>
        /// 跳过某一个string
        /// </summary>
        /// <param name="lineIndex">Line index.</param>
        public void SkipField(int lineIndex)
        {
            // Only advances the row's cursor, so the next Parse on this row reads the column after
            // the skipped one. The skipped cell is never looked up.
            EndParseColumn(lineIndex);
        }

        /// <summary>
        /// Must be called before parsing a row, since it rewinds the row's cursor to column 0. It
        /// returns false when the index is outside the table or the cursor array, or when the row's
        /// cell count differs from row 0's. For example, with row 0 holding 5 cells, a row of 4
        /// cells is logged and rejected.
        /// </summary>
        public bool CheckRow(int lineIndex)
        {
            if (lineIndex < 0 || lineIndex >= _fieldStrings.Count || lineIndex >= _currentColumns.Length)
            {
                LogManager.LogError("table[", _fileName, "] _fieldStrings[", lineIndex, "], max row count[", _fieldStrings.Count, "]");
                return false;
            }
            // The rewind comes after the range check, because an out-of-range index would fail
            // when indexing the array.
            _currentColumns[lineIndex] = 0;
            if (_fieldStrings[lineIndex].Count != ColumnCount)
            {
                LogManager.LogError("table[", _fileName, "] row[", lineIndex, "], column count[", _fieldStrings[lineIndex].Count, "], max column count[", ColumnCount, "]");
                // On a width mismatch, the cursor is moved past column 0 before returning false.
                EndParseColumn(lineIndex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Looks up the text of the cell under the row's cursor. It returns false with a logged
        /// error when the cursor lies outside row 0's width or the row's own length. It returns
        /// false without logging when the cell text is null or empty. Callers treat both cases as
        /// "use the default". It never moves the cursor; each Set does that in its finally block.
        /// </summary>
        private bool PreSetCheckEmpty(int lineIndex, ref string subString)
        {
            if (_currentColumns[lineIndex] < 0 || _currentColumns[lineIndex] >= ColumnCount || _currentColumns[lineIndex] >= _fieldStrings[lineIndex].Count)
            {
                LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), "] line[", lineIndex, "], column[", _currentColumns[lineIndex], "], max column count[", ColumnCount, "]");
                return false;
            }
            // The cell holds a ushort index, such as 12, and the text is _stringCashe[12].
            subString = _stringCashe[_fieldStrings[lineIndex][_currentColumns[lineIndex]]];
            if (string.IsNullOrEmpty(subString))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty or unreachable cell gives -1 rather than 0. If ToInt throws, the exception is
        /// logged and value keeps what the caller passed. The finally block advances the cursor on
        /// every path, including the early return and a caught exception, so each call consumes one
        /// column.
        /// </summary>
        private void Set(int lineIndex, ref int value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = -1;
                    return;
                }
                value = StringUtils.ToInt(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref uint value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // uint uses uint.MaxValue as its empty marker, since -1 cannot be stored in
                    // it.
                    value = uint.MaxValue;
                    return;
                }
                value = StringUtils.ToUInt(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref bool value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // Unlike the numeric setters, an empty bool cell is logged as an error before
                    // it defaults to false.
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] string:", subString);
                    value = false;
                    return;
                }
                value = StringUtils.ToBool(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref long value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // long and ulong default to 0, so an empty cell cannot be told apart from a
                    // literal 0.
                    value = 0;
                    return;
                }
                value = StringUtils.ToLong(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref ulong value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = 0;
                    return;
                }
                value = StringUtils.ToULong(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref float value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = 0.0f;
                    return;
                }
                value = StringUtils.ToFloat(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref double value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = 0.0;
                    return;
                }
                value = StringUtils.ToDouble(subString);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref string value)
        {
            try
            {
                // The cell text is written straight into value. When the lookup fails, value is
                // reset to string.Empty, so a null cell or an out-of-range cursor both yield
                // string.Empty rather than null.
                if (!PreSetCheckEmpty(lineIndex, ref value))
                {
                    value = string.Empty;
                }
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref string[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new string[0];
                    return;
                }
                // Split keeps empty pieces: "a||b" gives three elements with an empty middle one,
                // and "a" gives a one-element array.
                value = subString.Split("|".ToCharArray());
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref int[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new int[0];
                    return;
                }
                // Splitting and converting each piece are left to StringUtils.ToIntArray, with '|'
                // as the separator.
                value = StringUtils.ToIntArray(subString, "|");
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref float[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new float[0];
                    return;
                }
                var substr = subString.Split("|".ToCharArray());
                value = new float[substr.Length];
                for (int i = 0; i < substr.Length; i++)
                {
                    // An empty piece, as in "1||2", is logged but still passed to ToFloat. If
                    // ToFloat throws, the catch below logs it, and value holds the new array
                    // filled only up to that piece.
                    if (string.IsNullOrEmpty(substr[i]))
                    {
                        LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    }
                    value[i] = StringUtils.ToFloat(substr[i]);
                }
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref Vector2 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector2.zero;
                    return;
                }
                var substr = subString.Split("|".ToCharArray());
                // The cell must split into exactly two pieces. "1.5|2" gives (1.5, 2), while "1.5"
                // or "1|2|3" logs an error and gives Vector2.zero.
                if (2 != substr.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector2 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector2.zero;
                    return;
                }
                value = new Vector2(StringUtils.ToFloat(substr[0]), StringUtils.ToFloat(substr[1]));
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref Vector3 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector3.zero;
                    return;
                }
                var substr = subString.Split("|".ToCharArray());
                // The same rule applies with three pieces, so "1|2" is rejected and yields
                // Vector3.zero.
                if (3 != substr.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector3 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector3.zero;
                    return;
                }
                value = new Vector3(StringUtils.ToFloat(substr[0]), StringUtils.ToFloat(substr[1]), StringUtils.ToFloat(substr[2]));
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        private void Set(int lineIndex, ref Vector4 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector4.zero;
                    return;
                }
                var substr = subString.Split("|".ToCharArray());
                // The same rule applies with four pieces; any other count yields Vector4.zero.
                if (4 != substr.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector4 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector4.zero;
                    return;
                }
                value = new Vector4(StringUtils.ToFloat(substr[0]), StringUtils.ToFloat(substr[1]), StringUtils.ToFloat(substr[2]), StringUtils.ToFloat(substr[3]));
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        /// <summary>
        /// Reads the cell as a Vector3, divides each channel by 255 and sets alpha to 1. For
        /// example, "255|128|0" becomes (1, about 0.502, 0, 1). There is no finally block here
        /// because the inner Set(Vector3) already advances the cursor; adding one would skip an
        /// extra column.
        /// </summary>
        private void Set(int lineIndex, ref Color value)
        {
            try
            {
                // The inner call overwrites this start value on every path except a caught
                // conversion exception. In that case it stays (1,1,1) and ends up as 1/255 per
                // channel.
                Vector3 colorVector = Vector3.one;
                Set(lineIndex, ref colorVector);
                // An empty or malformed cell comes back as Vector3.zero, so the color becomes
                // black with alpha 1.
                colorVector *= 1.0f / 255.0f;
                value.r = colorVector.x;
                value.g = colorVector.y;
                value.b = colorVector.z;
                value.a = 1f;
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
        }
        /// <summary>
        /// The default is written first, so every early return leaves value at defualtEnumValue. A
        /// non-enum T returns at once with the default but still consumes the column through
        /// finally. Otherwise the text goes to StringUtils.ToEnum, with the same default as the
        /// fallback.
        /// </summary>
        private void Set<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            try
            {
                value = defualtEnumValue;
                if (!typeof(T).IsEnum)
                {
                    return;
                }
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                   return;
                }
                value = StringUtils.ToEnum<T>(subString, defualtEnumValue);
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        /// <summary>
        /// An empty cell gives an empty array. A non-enum T returns leaving value as the caller
        /// passed it, and the column is consumed either way. Each '|' piece starts at
        /// defualtEnumValue and keeps it when the piece is empty, so "A||B" gives three entries
        /// with the default in the middle.
        /// </summary>
        private void Set<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new T[0];
                    return;
                }
                if (!typeof(T).IsEnum)
                {
                    return;
                }
                var substr = subString.Split("|".ToCharArray());
                value = new T[substr.Length];
                for (int i = 0; i < substr.Length; i++)
                {
                    value[i] = defualtEnumValue;
                    if (string.IsNullOrEmpty(substr[i]))
                    {
                        LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    }
                    else
                    {
                        value[i] = StringUtils.ToEnum<T>(substr[i], defualtEnumValue);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", e);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        /// <summary>
        /// This is the single place the cursor moves, and it has no bound check. A cursor pushed
        /// past the last column is caught by PreSetCheckEmpty on the next read.
        /// </summary>
        private void EndParseColumn(int lineIndex)
        {
            _currentColumns[lineIndex]++;
        }
        /// <summary>
        /// Treats column 0 of the row as its numeric id, used only to label log messages. It
        /// returns -1 for an invalid row index and reads column 0 regardless of where the row's
        /// cursor is.
        /// </summary>
        private int GetRowId(int lineIndex)
        {
            if (null == _fieldStrings || lineIndex < 0 || lineIndex >= RowCount)
            {
                return -1;
            }
            return StringUtils.ToInt(_stringCashe[_fieldStrings[lineIndex][0]]);
        }
    }
}
