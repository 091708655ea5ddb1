/*
 * An array of time-of-day slots, one column each, built either from a table row or from an
 * existing element list.
 */
using System;

namespace com.bribevex.Common
{
    public class TimeSpanOfDayArray : TableDataArray<TimeSpanOfDayArrayElement>
    {
        public TimeSpanOfDayArray(int maxCount) : base(maxCount)
        {
        }

        public TimeSpanOfDayArray(System.Collections.Generic.List<TimeSpanOfDayArrayElement> elements) : base(elements)
        {
        }
    }

    public class TimeSpanOfDayArrayElement : ITableDataArrayElement
    {
        public string TimeStr;
        public TimeSpan TimeSpan;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            // An empty or null cell marks the slot invalid and leaves TimeSpan unchanged;
            // otherwise TimeSpan.Parse reads it, so "08:30" gives 8 hours 30 minutes and a
            // malformed string throws.
            TimeStr = string.Empty;
            s.Parse(lineIndex, ref TimeStr);
            if (string.IsNullOrEmpty(TimeStr))
            {
                Valid = false;
                return;
            }

            Valid = true;
            TimeSpan = TimeSpan.Parse(TimeStr);
        }

        public void SkipField(ITableSerializer s, int lineIndex)
        {
            s.SkipField(lineIndex);
        }

        public bool Valid { get; set; }
    }
}
