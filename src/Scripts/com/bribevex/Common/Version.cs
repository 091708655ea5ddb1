/*
 * Reads the app version string and packs dotted versions into comparable integers.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 应用版本号
    /// </summary>
    public static class Version
    {
        public static string GetAndroidAppVersion()
        {
            // Returns Application.version, whatever the platform.
            return Application.version;
        }

        /// <summary>
        /// "a.b.c" => a * 10000 + b * 100 + c，null为当前版本
        /// </summary>
        public static int GetVersionNum(string version = null)
        {
            int num = 0;
            foreach (string part in (version ?? GetAndroidAppVersion()).Split('.'))
            {
                // Base 100 per part: "1.2.3" gives 10203, but "1.2" gives 102 and parts of 100 or
                // more spill into the next field.
                num = num * 100 + StringUtils.ToInt(part.Trim());
            }
            return num;
        }
    }
}
