/*
 * Holds one effect's instance and particle counts and renders them as a tab-separated file row or
 * a log line.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 一种特效在场景中的数量和粒子数
    /// </summary>
    public class EffectPerformanceReport
    {
        public string Name;
        public int PrefabCount;
        public int TotalParticleCount;

        public static string GetFileHead()
        {
            // Column order matches GetFileContent.
            return "Name\tPrefabCount\tTotalParticleCount";
        }

        public string GetFileContent()
        {
            // Fields go in the header's order with tab separators so rows line up under
            // GetFileHead.
            return StringUtils.LinkText(Name, "\t", PrefabCount, "\t", TotalParticleCount);
        }

        public string GetLog()
        {
            return StringUtils.LinkText(Name, " x", PrefabCount, " particles:", TotalParticleCount);
        }
    }
}
