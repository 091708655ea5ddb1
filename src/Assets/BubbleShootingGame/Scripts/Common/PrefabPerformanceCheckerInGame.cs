/*
 * Freezes game time and measures how many live particles each visual effect has, grouping the
 * effects found under two scene roots by name into EffectPerformanceReport entries.
 * AnalyzeAllEffectsInGame fills and sorts the report list. PrintToLog, PrintToCsv and
 * AppendCsvContent read that same list, so the analysis has to run first. The static baseline set
 * by Restart is shared with LogManager and supplies the elapsed-time column of AppendCsvContent.
 * _totalParticleCount keeps growing across collection passes, while PrintToLog sums only the
 * listed reports.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
    public class PrefabPerformanceCheckerInGame
    {
        private readonly List<EffectPerformanceReport> _reports = new List<EffectPerformanceReport>();
        private int _totalParticleCount;
        private static float _oldTime;

        public void AnalyzeAllEffectsInGame()
        {
            // Setting timeScale to zero stops particle simulation, so the counts taken below come
            // from one frozen moment; the method returns with it still at zero.
            Time.timeScale = 0f;
            CollectReports(ContextEntranceUtils.EntranceRoot.transform);
            CollectReports(UnitySingletonPersistent<UnitySDKManager>.Instance.transform);
            // Sorted ascending by particle count, so the heaviest effect ends up last;
            // AppendCsvContent walks the list backwards to write it first.
            _reports.Sort((report1, report2) => report1.TotalParticleCount - report2.TotalParticleCount);
        }

        private void CollectReports(Transform root)
        {
            var effects = TransformHelper.GetComponentsByNames<Transform>(root, new string[] { "BFX_", "UIFX_", "SceneFX_", "ScenesFX_" }, false, true, true);
            foreach (var effect in effects)
            {
                var parentName = effect.parent.name;
                // Effects nested inside a scene-effect container are skipped so they are not
                // counted twice. For example, a BFX_ child under SceneFX_Rain gets no entry of its
                // own, because the container's GetComponentsInChildren pass already includes its
                // particles.
                if (parentName.StartsWith("SceneFX_") || parentName.StartsWith("ScenesFX_"))
                {
                    continue;
                }

                var effectName = effect.name;
                // Instances whose names match, ignoring case, fold into one report: two copies of
                // BFX_Hit give a PrefabCount of 2 and the sum of both particle counts.
                var report = _reports.Find(item => string.Compare(item.Name, effectName, StringComparison.OrdinalIgnoreCase) == 0);
                if (report == null)
                {
                    report = new EffectPerformanceReport { Name = effectName };
                    _reports.Add(report);
                }
                report.PrefabCount++;

                // particleCount is the number of particles alive at this moment, taken from the
                // effect's own ParticleSystem and from every nested one.
                foreach (var particle in effect.GetComponentsInChildren<ParticleSystem>())
                {
                    report.TotalParticleCount += particle.particleCount;
                    _totalParticleCount += particle.particleCount;
                }
            }
        }

        public void PrintToLog()
        {
            var total = 0;
            foreach (var report in _reports)
            {
                LogManager.LogWarning(report.GetLog());
                total += report.TotalParticleCount;
            }
            LogManager.LogWarning("当前帧粒子数：", total);
        }

        public void PrintToCsv()
        {
            var builder = new StringBuilder();
            builder.AppendLine(EffectPerformanceReport.GetFileHead());
            foreach (var report in _reports)
            {
                builder.AppendLine(report.GetFileContent());
            }
            // The name carries the day, hour, minute and second, e.g.
            // EffectPerformance05143012.csv for the 5th at 14:30:12.
            FileUtils.WriteAllText(PathUtils.AssetsPath + "EffectPerformance" + DateTime.Now.ToString("ddHHmmss", CultureInfo.InvariantCulture) + ".csv", builder.ToString());
        }

        public static void Restart()
        {
            // Resets the time baseline; it is static, so the reset applies to every instance and
            // is copied into LogManager as well.
            _oldTime = Time.time;
            LogManager._oldTime = _oldTime;
        }

        public void AppendCsvContent(StringBuilder builder)
        {
            // Each call adds one row: current FPS, seconds since Restart rounded to three places
            // (12.3456 becomes 12.346), the running particle total, then every report from highest
            // to lowest count, all tab-separated.
            builder.AppendFormat("\n{0}\t{1}\t{2}", WFPS.instance.FPS, Math.Round(Time.time - _oldTime, 3), _totalParticleCount);
            for (int i = _reports.Count - 1; i >= 0; i--)
            {
                builder.AppendFormat("\t{0}", _reports[i].GetFileContent());
            }
        }
    }
}
