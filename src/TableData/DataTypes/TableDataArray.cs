/*
 * Reads up to a fixed number of repeated element slots from one table row and keeps the valid ones
 * in Elements. Each slot is read into a scratch element, which is added only when valid and then
 * replaced, so each stored element is a separate object. An invalid slot either ends the read,
 * with the remaining slots skipped so later columns stay aligned, or is ignored while reading goes
 * on.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class TableDataArray<T> : ICloneable
        where T : class, ITableDataArrayElement, new()
    {
        private int _maxCount;
        public readonly List<T> Elements = new List<T>();
        /// <summary>
        /// Scratch element filled by each slot; after an invalid slot it is reused for the next
        /// one.
        /// </summary>
        private T _mapElement = new T();

        public TableDataArray(int maxCount)
        {
            _maxCount = maxCount;
        }

        protected TableDataArray(List<T> elements)
        {
            Elements.AddRange(elements);
            _maxCount = Elements.Count;
        }

        public virtual void MapData(ITableSerializer s, int lineIndex, bool isStopAfterInvalid = true)
        {
            for (int i = 0; i < _maxCount; i++)
            {
                try
                {
                    _mapElement.MapData(s, lineIndex);
                    if (!_mapElement.Valid)
                    {
                        if (isStopAfterInvalid)
                        {
                            // Skipping through the element uses its own column count per slot, so
                            // a two-column element skips two columns for each remaining slot.
                            for (int j = i + 1; j < _maxCount; j++)
                            {
                                _mapElement.SkipField(s, lineIndex);
                            }
                            return;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    Elements.Add(_mapElement);
                    _mapElement = new T();
                }
                catch (Exception e)
                {
                    // Any exception from an element, such as a malformed time string, is logged
                    // and ends the read, keeping the elements already added.
                    LogManager.LogException(e);
                    return;
                }
            }
        }

        public void SkipField(ITableSerializer s, int lineIndex)
        {
            for (int i = 0; i < _maxCount; i++)
            {
                s.SkipField(lineIndex);
            }
        }

        public int Count
        {
            get
            {
                return Elements.Count;
            }
        }

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= Elements.Count)
                {
                    // Out-of-range indexes return null instead of throwing.
                    return null;
                }

                return Elements[index];
            }
        }

        public object Clone()
        {
            // Shallow copy: the clone shares the same Elements list with this array.
            return MemberwiseClone();
        }

        /// <summary>
        /// 拼接
        /// </summary>
        /// <param name="tableDataArray"></param>
        public TableDataArray<T> AddRangle(TableDataArray<T> tableDataArray)
        {
            // Adds the other array's capacity and appends its element objects, returning this
            // array for chaining.
            _maxCount += tableDataArray._maxCount;
            this.Elements.AddRange(tableDataArray.Elements);
            return this;
        }

        public void Clear(int maxCount)
        {
            this._maxCount = maxCount;
            this.Elements.Clear();
        }
    }
}
