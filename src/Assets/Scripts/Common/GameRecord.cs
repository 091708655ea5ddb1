/*
 * Keeps three JSON-serialized settings records in local preferences: one system record under a
 * fixed key, one account record keyed by the account string, and one role record keyed by the role
 * id's decimal text. The system record loads in the constructor, while the account and role
 * records load lazily through their properties or when the account or RoleId changes.
 * SaveAccoundInfo handles a login: it switches the active account, fills in credentials and
 * persists all three records through Save. All reads and writes go through PlayerPrefsSystem
 * string storage.
 */
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 游戏本地信息记录
    /// </summary>
    public class GameRecord
    {
        /// <summary>
        /// Fixed key for the system record; account and role records use the account string and the
        /// role id text as keys, so all three share one key space.
        /// </summary>
        private const string _systemSettingKey = "SystemSetting";// 系统设置
        private SystemSetting _system; // 系统设置
        private AccountSetting _account; // 帐号设置
        private RoleSetting _role; // 角色设置

        public SystemSetting System
        {
            get
            {
                // LoadSystem always leaves _system non-null, so this property never returns null.
                if (_system == null)
                {
                    LoadSystem();
                }
                return _system;
            }
        }        
        public AccountSetting Account
        {
            get
            {
                // Loads the record stored under System.LastAccount only while _system exists,
                // which the constructor already ensures; the result stays cached until
                // SaveAccoundInfo switches accounts and clears it.
                if (_account == null && _system != null)
                {
                    LoadAccount(System.LastAccount);
                }
                return _account;
            }
        }
        public RoleSetting Role
        {
            get
            {
                // LoadRole assigns a RoleSetting even when no role id is set, so callers then get
                // an empty record.
                if (_role == null)
                {
                    LoadRole();
                }
                return _role;
            }
        }

        /// <summary>
        /// -1 marks no role selected; LoadRole and SaveRole both skip storage while it holds this
        /// value.
        /// </summary>
        private long _roleId = -1;//游戏数据
        public long RoleId 
        {
            get { return _roleId; } 
            set
            {
                _roleId = value;
                // Every assignment reloads, even of the same id, replacing the cached role with
                // what is stored; for example RoleId = 1001 reads key "1001". Unsaved changes to
                // the previous role are lost, so call SaveRole first.
                LoadRole();
            }
        }

        public GameRecord()
        {
            Load();
        }

        private void Load()
        {
            LoadSystem();
        }


        /// <summary>
        /// 游客  保存账号信息
        /// </summary>
        public void SaveAccoundInfo(string account, string password)
        {
            // Reuses the channel and SDK data of the account current before the switch, reading
            // them through Account, which may load that record first.
            SaveAccoundInfo(account,password, Account.LastChannel, Account.SDKData);
        }


        /// <summary>
        /// 渠道用户 保存账号信息
        /// </summary>
        public void SaveAccoundInfo(string account, string password,string channelID,SDKData sDKData)
        {
            // An empty account name changes and saves nothing.
            if (string.IsNullOrEmpty(account))
                return;
            if (_system == null)
            {
                LoadSystem();
            }   
            // A new name becomes LastAccount and the cached account record is dropped so the one
            // stored under the new name loads below; a cached role is re-read and the red-point
            // manager is cleared. Logging in again with the same name skips this and only updates
            // the fields.
            if (System.LastAccount != account)
            {
                System.LastAccount = account;
                _account = null;
                if (_role != null)
                {
                    // LoadRole still uses the unchanged _roleId here.
                    LoadRole();
                }
                Singleton<UIRedPointManager>.Instance.Clear();
            }
            if (_account == null)
            {
                LoadAccount(account);
            }
            // Credentials and channel data overwrite the record; Save then writes system, account
            // and role, so LastAccount and the account record reach storage together.
            _account.LastPassword = password;
            _account.LastChannel = channelID;
            _account.SDKData = sDKData;
            Save();
        }



        /// <summary>
        /// Each part checks its own preconditions and silently skips on failure, so a Save before a
        /// role id is set still stores system and account data.
        /// </summary>
        public void Save()
        {
            SaveSystem();
            SaveAccount();
            SaveRole();
        }

        public void LoadSystem()
        {
            string data = Load(_systemSettingKey);
            // Missing or empty stored text yields a fresh SystemSetting with default values; the
            // ?? also covers an import result that is not a SystemSetting.
            _system = string.IsNullOrEmpty(data) ? null : JsonUtil.ImportFromJsonContent(data, typeof(SystemSetting)) as SystemSetting;
            _system = _system ?? new SystemSetting();
        }

        public void SaveSystem()
        {
            if (_system == null)
                return;
            string data = JsonUtil.ToJson(_system);
            Save(_systemSettingKey, data);
        }

        public void LoadAccount(string account)
        {
            string data = Load(account);
            // Same pattern as LoadSystem: nothing stored under this account gives a default
            // AccountSetting.
            _account = string.IsNullOrEmpty(data) ? null : JsonUtil.ImportFromJsonContent(data, typeof(AccountSetting)) as AccountSetting;
            _account = _account ?? new AccountSetting();
        }

        public void SaveAccount()
        {
            // The record is written under LastAccount, so that name must match the account
            // _account was loaded for; SaveAccoundInfo keeps them in step.
            if (_account == null || _system == null || string.IsNullOrEmpty(_system.LastAccount))
                return;
            string data = JsonUtil.ToJson(_account);
            Save(_system.LastAccount, data);
        }

        private void LoadRole()
        {
            // Ensures Role is non-null even when the id check below fails.
            if(_role==null)
                _role = new RoleSetting();
            if(_roleId==-1)
            {
                LogManager.LogError("LoadRole _roleId is invalid!");
                return;
            }
            string data = Load(_roleId.ToString());
            if (!string.IsNullOrEmpty(data))
            {
                _role = JsonUtil.ImportFromJsonContent(data, typeof(RoleSetting)) as RoleSetting;
            }
            else
            {
                // A role with nothing stored starts from a fresh RoleSetting instead of keeping
                // the previous role's data.
                _role = new RoleSetting();
            }
        }

        public void SaveRole()
        {
            if (_roleId == -1)
            {
                // Save calls this on every save, including before a role id is set, so that case
                // only logs.
                LogManager.Log("SaveRole _roleId is invalid!（可能调用时机太早）");
                return;
            }
            if (_role == null)
                return;
            string data = JsonUtil.ToJson(_role);
            Save(_roleId.ToString(), data);
        }

        private string Load(string key)
        {
            // GetString returns an empty string for a missing key, which the loaders treat as
            // nothing stored.
            return Singleton<PlayerPrefsSystem>.Instance.GetString(key);
        }
        private void Save(string sKey, string sValue)
        {
            // SetString flushes to disk by its default argument, so one Save call flushes three
            // times.
            Singleton<PlayerPrefsSystem>.Instance.SetString(sKey, sValue);
        }

        /// <summary>
        /// Stores the role name and level shown for a server id, creating the entry on first use,
        /// then persists only the system record. It reaches the settings through
        /// ManagerMediator.GameRecord.
        /// </summary>
        public void SetSystemSettingPlayerInfo(int lastServerId,string playerName="",string playerLevel="")
        {
            if (ManagerMediator.GameRecord.System.AccountServerInfoList.ContainsKey(lastServerId))
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleName =playerName;
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleLevel = playerLevel;
            }
            else
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList.Add(lastServerId, new SystemSetting.AccountServerData(playerName, playerLevel));
                
            }
            SaveSystem();
        }
    }
}
