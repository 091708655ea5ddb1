// A piece of LogManager.cs: the logging members that the files in the build call, with the
// same output. LogManager.cs itself needs UIDefine, and so every screen, before it builds;
// delete this file when LogManager.cs leaves the <Compile Remove> list.
using System;
using System.Globalization;
using Debug = UnityEngine.Debug;

namespace com.bribevex.Common
{
    public class LogManager : Singleton<LogManager>
    {
        private static readonly object s_LogLock = new object();

        public static void Log(params object[] contents)
        {
            lock (s_LogLock)
            {
                Debug.Log("D/[ClientLog]:" + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture) + ":" + StringUtils.LinkText(contents));
            }
        }

        public static void LogWarning(params object[] contents)
        {
            lock (s_LogLock)
            {
                Debug.LogWarning("W/[ClientLog]:" + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture) + ":" + StringUtils.LinkText(contents));
            }
        }

        public static void LogError(params object[] contents)
        {
            lock (s_LogLock)
            {
                Debug.LogError("E/[ClientLog]:" + DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture) + ":" + StringUtils.LinkText(contents));
            }
        }

        public static void LogException(params object[] contents)
        {
            lock (s_LogLock)
            {
                Debug.LogException(new Exception("FAULT_[ClientLog]:" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + ":" + StringUtils.LinkText(contents)));
            }
        }
    }
}
