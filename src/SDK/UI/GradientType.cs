namespace com.bribevex.SDK.UI
{
    public enum GradientType
    {
        /// <summary>
        /// TopToDown is 0, the default when no gradient type is set.
        /// </summary>
        TopToDown,                  // 上到下
        DownToTop,                  // 下到上
        LeftToRight,                // 左到右
        RightToLeft,                // 右到左
        LeftSlope,                  // 左倾斜
        RightSlope,                 // 右倾斜
    }
}
