/*
 * 该文件是自动生成的，请不要手动修改
 */

namespace com.bribevex.Common
{
    /// <summary>
    /// <para>Lowest: -100</para>
    /// <para>Terrain: -5</para>
    /// <para>UILowest: -4</para>
    /// <para>UIBackground: -3</para>
    /// <para>UIBackgroundPlus1: -2</para>
    /// <para>UIBackgroundPlus2: -1</para>
    /// <para>Default: 0</para>
    /// <para>DefaultPlus1: 1</para>
    /// <para>DefaultPlus2: 2</para>
    /// <para>DefaultPlus3: 3</para>
    /// <para>DefaultPlus4: 4</para>
    /// <para>DefaultPlus5: 5</para>
    /// <para>DefaultPlus6: 6</para>
    /// <para>DefaultPlus7: 7</para>
    /// <para>DefaultPlus8: 8</para>
    /// <para>DefaultPlus9: 9</para>
    /// <para>DefaultPlus10: 10</para>
    /// <para>UIForeground: 20</para>
    /// <para>UIForegroundPlus1: 21</para>
    /// <para>UIForegroundPlus2: 22</para>
    /// <para>UITop: 30</para>
    /// <para>UITopPlus1: 31</para>
    /// <para>UIHighlight: 40</para>
    /// <para>Highest: 100</para>
    /// <para>Default3D: 101</para>
    /// <para>DefaultPlus13D: 102</para>
    /// </summary>
    public enum SortingLayerType
    {
        /// <summary>
        /// Lowest -100 is the bottom value. Because the file is generated, edit the generator's
        /// source instead of this list.
        /// </summary>
        Lowest = -100,
        Terrain = -5,
        UILowest = -4,
        UIBackground = -3,
        UIBackgroundPlus1 = -2,
        UIBackgroundPlus2 = -1,
        /// <summary>
        /// Default and its ten Plus steps use 0 to 10, one apart, and UIForeground at 20 leaves 11
        /// to 19 free.
        /// </summary>
        Default = 0,
        DefaultPlus1 = 1,
        DefaultPlus2 = 2,
        DefaultPlus3 = 3,
        DefaultPlus4 = 4,
        DefaultPlus5 = 5,
        DefaultPlus6 = 6,
        DefaultPlus7 = 7,
        DefaultPlus8 = 8,
        DefaultPlus9 = 9,
        DefaultPlus10 = 10,
        UIForeground = 20,
        UIForegroundPlus1 = 21,
        UIForegroundPlus2 = 22,
        UITop = 30,
        UITopPlus1 = 31,
        UIHighlight = 40,
        /// <summary>
        /// Default3D 101 and DefaultPlus13D 102 sit above Highest 100, so Highest is not the top
        /// value.
        /// </summary>
        Highest = 100,
        Default3D = 101,
        DefaultPlus13D = 102,
    }
}
