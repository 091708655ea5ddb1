/*
 * Time slots that can carry a week day. Slots read from a table set IsWeek and take a week day
 * column and a time column, while the converting constructor wraps each parsed time of a
 * TimeSpanOfDayArray with IsWeek false.
 */
namespace com.bribevex.Common
{
    public class WeekTimeSpanOfDayArray : TableDataArray<WeekTimeSpanOfDayArrayElement>
    {
        public WeekTimeSpanOfDayArray(int maxCount)
            : base(maxCount)
        {
        }

        /// <summary>
        /// Capacity equals the source's element count, and WeekDay stays 0 for converted entries.
        /// </summary>
        public WeekTimeSpanOfDayArray(TimeSpanOfDayArray timeSpanOfDayArray)
            : base(timeSpanOfDayArray.Count)
        {
            foreach (var element in timeSpanOfDayArray.Elements)
            {
                Elements.Add(new WeekTimeSpanOfDayArrayElement()
                {
                    IsWeek = false,
                    TimeSpan = element.TimeSpan
                });
            }
        }
    }

    public class WeekTimeSpanOfDayArrayElement : ITableDataArrayElement
    {
        public bool IsWeek;
        public int WeekDay;
        public System.TimeSpan TimeSpan;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            IsWeek = true;
            string timeStr = string.Empty;
            s.Parse(lineIndex, ref WeekDay);
            s.Parse(lineIndex, ref timeStr);
            // An empty time cell marks the slot invalid even though WeekDay was already read; a
            // malformed time throws from TimeSpan.Parse.
            if (string.IsNullOrEmpty(timeStr))
            {
                Valid = false;
                return;
            }

            Valid = true;
            TimeSpan = System.TimeSpan.Parse(timeStr);
        }

        public void SkipField(ITableSerializer s, int lineIndex)
        {
            s.SkipField(lineIndex);
            s.SkipField(lineIndex);
        }

        public bool Valid { get; set; }
    }
}
