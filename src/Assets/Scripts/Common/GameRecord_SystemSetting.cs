/*
 * Holds device-wide settings saved as one JSON record: audio and quality switches, the last
 * account name, per-server role summaries, and a most-recent-first list of server ids.
 * SetServerIds keeps that list as a move-to-front queue capped at MaxServerCount, and LastServerId
 * resolves it against the server list config, falling back to the config's first server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SystemSetting:JsonData
    {
        /// <summary>
        /// 是否已经进入过游戏
        /// </summary>
        public bool EnteredGame = false;

        /// <summary>
        /// Role summary for one server, keyed by server id in AccountServerInfoList; the level is
        /// kept as text.
        /// </summary>
        [Serializable]
        public class AccountServerData
        {
            //角色名字
            public string RoleName;

            //角色等级
            public string RoleLevel;

            /// <summary>
            /// The second argument is stored as RoleLevel.
            /// </summary>
            public AccountServerData(string roleName,string value)
            {
                RoleName = roleName;
                RoleLevel = value;
            } 
        }
        /// <summary>
        /// 登陆过的服列表最大数量
        /// </summary>
        public const int MaxServerCount = 12;

        /// <summary>
        /// 用户角色信息集合服务器端口 名字集合 等级集合
        /// </summary>
        public AccountServerDataSerializableDictionary AccountServerInfoList = new AccountServerDataSerializableDictionary();

        /// <summary>
        /// 最后选中的区服Id
        /// </summary>
        [SerializeField]
        int _lastServerId = 0;
        /// <summary>
        /// 登陆过的服列表(倒序最新登陆为ServerIds[0]),需要动态维护该列表,最多12个服
        /// </summary>
        public List<int> ServerIds ;
        /// <summary>
        /// 最后选中的区服Id（只读）
        /// </summary>
        public int LastServerId
        {
            // The getter rewrites _lastServerId as a side effect, so a read can change the cached
            // value.
            get
            {
                if(ServerIds!=null)
                {
                    // Scans from the most recently used id and takes the first one the server list
                    // config still contains. Example: ServerIds [5, 3, 9] with 5 no longer
                    // configured gives 3.
                    foreach (var id in ServerIds)
                    {
                        if (ManagerMediator.ConfigManager.ServerListConfig.ExistId(id))
                        {
                            _lastServerId = id;
                            break;
                        }
                    }
                }

                // The fallback runs only while the cached value is 0; if no listed id is
                // configured but an earlier read cached one, that earlier id is returned.
                // GetDefaultServerID can yield -1 here.
                if (_lastServerId == 0)
                    _lastServerId = GetDefaultServerID();
                   
                return _lastServerId; 
            }
        }

        /// <summary>
        /// 维护列表
        /// </summary>
        public void SetServerIds(int id)
        {
            // ServerIds has no initializer, so a new SystemSetting starts with null.
            if (ServerIds == null)
                ServerIds = new List<int>();
            // An id already present is moved to the front; otherwise a full list first drops one
            // entry so the count stays at most MaxServerCount. Example: with 12 ids stored and new
            // id 7, one is removed and 7 goes to index 0, leaving 12.
            if(ServerIds.Contains(id))
            {
                ServerIds.Remove(id);
            }
            else if (ServerIds.Count >= MaxServerCount)
            {
                // Removes whatever ContainerUtils.Last returns; Remove takes only the first
                // matching occurrence.
                int lastId = ContainerUtils.Last(ServerIds);
                ServerIds.Remove(lastId);

            }
            ServerIds.Insert(0, id);

            // Runs on every call, including when the id was already first.
            Singleton<Context.UI.UIRedPointManager>.Instance.Clear();
        }

        /// <summary>
        /// 获取分配的区服Id(进入游戏后客户端可以通过自己的登陆请求检查一遍该服是否可用,如果检查不通过则返回sever list(镜像)重新手动选服)
        /// </summary>
        public int GetDefaultServerID()
        {
            var serverInfo = ManagerMediator.ConfigManager.ServerListConfig.GetFirstServer();
            // Returns -1 when the config has no first server.
            if (serverInfo == null)
                return -1;
            return serverInfo.Id;
        }

        /// <summary>
        /// 最后一次使用帐号
        /// </summary>
        public string LastAccount = string.Empty;
        /// <summary>
        /// 上一个选择的服务器
        /// </summary>
        public int PreLastServerId = -1;


        /// <summary>
        /// 是否上传文件(取消上传文件)
        /// </summary>
        public bool IsUploadLogFiles = true;
        /// <summary>
        /// 是否启用音效
        /// </summary>
        public bool IsSoundEffectOn = true;
        /// <summary>
        /// 画面品质
        /// </summary>
        public QualityLevel QualityLevel;
        /// <summary>
        /// 背景音乐是否启用
        /// </summary>
        public bool IsMusicOn = true;

        /// <summary>
        /// 名字
        /// </summary>
        public string Name;
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCard;
        /// <summary>
        /// 在线时间
        /// </summary>
        public int TodayOnlineTime;
        /// <summary>
        /// 停止游戏时间
        /// </summary>
        public long StopTime;
        /// <summary>
        /// 游戏结束时间
        /// </summary>
        public long EndTime;
    }
}
