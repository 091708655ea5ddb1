namespace com.bribevex.Context.UI
{
    public enum UITag
    {
        /// <summary>
        /// This is the only member, so its value is 0.
        /// </summary>
        UIMask,      // UI 层级
    }
}
