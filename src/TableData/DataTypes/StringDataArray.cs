/*
 * A table array of strings that can compare its elements with a plain string array.
 */
namespace com.bribevex.Common
{
    public class StringDataArray : TableDataArray<StringDataArrayElement>
    {
        public StringDataArray(int maxCount)
            : base(maxCount)
        { }

        public bool IsEqual(string[] values)
        {
            // Both sides empty or null count as equal; otherwise the lengths must match, then
            // elements compare ordinally from last to first, so "a" and "A" differ.
            if (Count > 0 || (values != null && values.Length > 0))
            {
                if (values == null || Count != values.Length)
                {
                    return false;
                }
            }

            for (int i = Count - 1; i >= 0; --i)
            {
                if (string.Compare(Elements[i].Param, values[i], System.StringComparison.Ordinal) != 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
