/*
 * Serializable server list with lookups by id, falling back to the first entry when an id is
 * absent.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 区服列表
    /// </summary>
    [Serializable]
    public class ServerListConfig : JsonData
    {
        [Serializable]
        public class ServerInfo
        {
            public int Id;
            public string Name;
            public string AfficheName;
        }

        public List<ServerInfo> Servers = new List<ServerInfo>();

        public bool ExistId(int id)
        {
            return Servers.Exists(server => server.Id == id);
        }

        public ServerInfo GetFirstServer()
        {
            // Null when the list is empty.
            return Servers.Count > 0 ? Servers[0] : null;
        }

        /// <summary>
        /// 要显示的区服：找不到时为第一个
        /// </summary>
        public ServerInfo GetShowServerInfo(int id)
        {
            // Find returns the first entry with a matching Id; with no match and an empty list the
            // result is null.
            return Servers.Find(server => server.Id == id) ?? GetFirstServer();
        }
    }
}
