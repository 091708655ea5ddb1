/*
 * Loads named JSON configs from packed config files into a store keyed by name, and exposes them
 * by name or by type. ReInit clears the store and unpacks an optional update file and then the
 * bundled file. It picks each entry's type from s_ConfigDefines or from the entry's name. It then
 * hands a field setter to ReflectionUtils, so that fields marked with the Config attribute receive
 * the stored config of that name. An entry already in the store is not replaced by a bundled entry
 * of the same name. LoadPriority reads the app-info file and may switch the server list, and
 * LoadAffichey fetches the notice file for the last server used before reading it into
 * AfficheConfig.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.bribevex.Common.DataPacker;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using com.bribevex.shell;
using UnityEngine;
using System.Reflection;

namespace com.bribevex.Common
{
    /// <summary>
    /// Timing, bullet and boundary values; a field without an initializer stays at 0 when the JSON
    /// has no key for it.
    /// </summary>
    public class
        TuanWarConfig : JsonData // Asset/Resources/configs/TuanWar.json
    {
        public float TankEntranceTime; //tankEntranceTime	
        public float TankMoveTime; //tankMoveTime	
        public float TankStopMoveSmokeDurationTime; //tankStopMoveSmokeDurationTime	
        public float TankDeathDurationTime; //tankDeathDurationTime	
        public float SPGHitDurationTime; //sPGHitDurationTime	
        public float LianShengDurationTime; //lianShengDurationTime	
        public float LianShengTankDestroyTime; //lianShengTankDestroyTime	
        public float ShangHaiFuZiDurationTime; //shangHaiFuZiDurationTime	
        /// <summary>
        /// This stays 1 when the JSON has no key for this field, since JsonUtility keeps
        /// initializer values for missing keys.
        /// </summary>
        public float BulletFlyDurationTime = 1f; //bulletFlyDurationTime	
        public float BulletAppearTimeAfterFire; //bulletAppearTimeAfterFire	
        public int BulletModelId; //bulletModelIds	
        public float BulletUpFlyTime; //bulletUpFlyTime	
        public float BulletFlySpeed; //bulletFlySpeed	
        public float AttackerBulletFlyAngle; //attackerBulletFlyAngle	
        public float DefenderBulletFlyAngle; //defenderBulletFlyAngle	
        /// <summary>
        /// JsonUtility reads this from an object with x and y members.
        /// </summary>
        public Vector2 BoundaryPositionUp; //boundaryPositionUp	
        public Vector2 BoundaryPositionDown; //boundaryPositionDown	
        public float BulletApFlyTime; //bulletApFlyTime	
        public float ShangHaiFuZiSartShowTime; //shangHaiFuZiSartShowTime	
    }

    public class ConfigManager
    {
        /// <summary>
        /// Marks a ConfigManager field with the store name of the config that is assigned to it at
        /// the end of ReInit.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field)]
        private class ConfigAttribute : Attribute
        {
            public readonly string Name;
            public ConfigAttribute(string name) { Name = name; }
        }

        /// <summary>
        /// This is static and set by LoadPriority, so it is not affected by ReInit clearing the
        /// store.
        /// </summary>
        public static AppInfoConfig AppInfoConfig;


        /// <summary>
        /// Maps store names to config types in both directions. ReInit reads name to type to pick a
        /// parse type, and GetConfig(Type) reads type to name. Names not listed here are parsed by
        /// the prefix rule in ReInit.
        /// </summary>
        public static readonly TwoWayDictionary<string, Type> s_ConfigDefines = new TwoWayDictionary<string, Type>()
        {
            {"game_constants", typeof(GameConstantsConfig)},
            {"affiche", typeof(AfficheConfig)},
            {"affiche_after_login", typeof(AfficheAfterLoginConfig)},
            {"channel", typeof(ChannelConfig)},
            {"client",typeof(ClientConfig)},
            {"client_game", typeof(ClientGameConfig)},
            {"UIConfig", typeof(UIConfig)},
            {"UIDynamicEffectConfig", typeof(UIDynamicEffectConfig)},
            {"UIEffectConfig", typeof(UIEffectConfig)},
            {"serverlist", typeof(ServerListConfig)},
        };


        [Config("channel")] public ChannelConfig ChannelConfig;
        [Config("client")] public ClientConfig ClientConfig;
        [Config("client_game")] public ClientGameConfig ClientGameConfig;
        [Config("UIConfig")] public UIConfig UIConfig;
        [Config("UIDynamicEffectConfig")] public UIDynamicEffectConfig UIDynamicEffectConfig;
        [Config("UIEffectConfig")] public UIEffectConfig UIEffectConfig;

        [Config("affiche")] public AfficheConfig AfficheConfig;
        /// <summary>
        /// Notice file names already requested, so that LoadAffichey downloads each name at most
        /// once until ReInit clears the list.
        /// </summary>
        public List<string> DownloadAffiches = new List<string>();

        [Config("serverlist")] public ServerListConfig ServerListConfig;
        [Config("game_constants")] public GameConstantsConfig GameConstantsConfig;

        /// <summary>
        /// Parsed configs keyed by packed entry name. This is filled only by ReInit and read by the
        /// GetConfig methods and the field setter.
        /// </summary>
        private readonly IDictionary<string, IData> _loadedData = new Dictionary<string, IData>();

        /// <summary>
        /// Rebuilds the config store and the Config-marked fields. Both loaders take callbacks, so
        /// the fields hold their new values only once the bundled file's callback has finished.
        /// </summary>
        public void ReInit()
        {
            DownloadAffiches.Clear();
            // Cleared first so that Add below does not throw on names kept from an earlier call.
            _loadedData.Clear();

            // The update file is optional; without it only the bundled file is read.
            if (File.Exists(PathUtils.UpdateConfigPath))
            {
                RTextAssetLoader.LoadToBytesAnyPath(PathUtils.UpdateConfigPath, (isOk, obj) =>
                {
                    if (!isOk || null == obj)
                    {
                        LogManager.LogError("读取解压配置文件失败:" + PathUtils.UpdateConfigPath);
                        return;
                    }

                    ConfigUnPacker unPacker = new ConfigUnPacker(obj);
                    // The head is read before any entry. UnPackSingleConfig then yields one name
                    // and one JSON string per call until it returns false.
                    unPacker.UnpackHead();
                    string name = null;
                    string jsonData = null;
                    while (unPacker.UnPackSingleConfig(ref name, ref jsonData))
                    {
                        Type checkType;
                        // Type choice, for example: "serverlist" maps to ServerListConfig. An
                        // unlisted "FuBen_3" has FuBen at index 0 and gets FuBenStageMapToolsData.
                        // An unlisted "Scene_1" or "xFuBen" falls back to SceneConfig.
                        if (!s_ConfigDefines.TryGetValue(name, out checkType))
                        {
                            if (name.IndexOf("FuBen", StringComparison.Ordinal) == 0)
                            {
                                checkType = typeof(FuBenStageMapToolsData);
                            }
                            else
                            {
                                checkType = typeof(SceneConfig);
                            }
                        }

                        IData config;
                        try
                        {
                            // The as IData turns a parsed object that is not an IData into null,
                            // which is logged and the entry skipped.
                            config = JsonUtility.FromJson(jsonData, checkType) as IData;
                            if (null == config)
                            {
                                LogManager.LogError("无法解析配置文件" + name);
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError("无法解析配置文件", name, e);
                            // A parse exception ends reading of the whole update file, so entries
                            // after it can only come from the bundled file.
                            break;
                        }

                        // Add throws if the same name occurs twice in the update file.
                        _loadedData.Add(name, config);
                    }
                });
            }

            // The bundled file is read on every call, whether or not the update file exists.
            RTextAssetLoader.LoadToMemory(PathUtils.AllConfigFileResourcePath, false, (isOk, obj) =>
            {
                if (!isOk || null == obj)
                {
                    LogManager.LogError("读取解压配置文件失败:" + PathUtils.AllConfigFileResourcePath);
                    return;
                }

                ConfigUnPacker unPacker = new ConfigUnPacker(obj);
                unPacker.UnpackHead();
                string name = null;
                string jsonData = null;
                while (unPacker.UnPackSingleConfig(ref name, ref jsonData))
                {
                    // Names already stored, such as ones from the update file if its callback has
                    // already run, keep their value, and the bundled entry is ignored.
                    if (!_loadedData.ContainsKey(name))
                    {
                        Type checkType;
                        if (!s_ConfigDefines.TryGetValue(name, out checkType))
                        {
                            if (name.IndexOf("FuBen", StringComparison.Ordinal) == 0)
                            {
                                checkType = typeof(FuBenStageMapToolsData);
                            }
                            else
                            {
                                checkType = typeof(SceneConfig);
                            }
                        }

                        IData config;
                        try
                        {
                            config = JsonUtility.FromJson(jsonData, checkType) as IData;
                            if (null == config)
                            {
                                LogManager.LogError("无法解析配置文件" + name);
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError("无法解析配置文件", name, e);
                            // Unlike the update loop, a parse exception here leaves the whole
                            // callback, so later entries are not stored and no Config field is
                            // assigned.
                            return;
                        }

                        _loadedData.Add(name, config);
                    }
                }


                // Sets one Config-marked field to the stored config named by its attribute. A
                // missing or null entry is logged and leaves the field unchanged. An exception
                // from SetValue, such as a type mismatch, is caught and logged.
                Action<object, FieldInfo, ConfigAttribute> processConfig =
                    (fieldObject, filedInfo, attribute) =>
                    {
                        try
                        {
                            IData data;
                            if (!_loadedData.TryGetValue(attribute.Name, out data) || data == null)
                            {
                                LogManager.LogError("Can't read config ", attribute.Name);
                                return;
                            }

                            filedInfo.SetValue(fieldObject, data);
                        }
                        catch (Exception e)
                        {
                            LogManager.LogError(filedInfo.FieldType, " json 文件有错, ", e.ToString());
                        }
                    };
                // Hands processConfig to ReflectionUtils with this instance as the object whose
                // marked fields are set.
                ReflectionUtils.ProcessMemberWithCustomAttribute(this, processConfig);
            });

            // Debug.isDebugBuild is true in the editor and in development builds, so only there
            // does ReInit also reread the app info.
            if (Debug.isDebugBuild)
            {
                LoadPriority();
            }
        }

        /// <summary>
        /// 自动解析Appinfo.
        /// </summary>
        public static void LoadPriority()
        {
            // The ?? keeps the previous AppInfoConfig when the import returns null. If there was
            // no earlier one either, the method stops here.
            AppInfoConfig =
                JsonUtil.ImportFromJsonFullPath<AppInfoConfig>(PathUtils.AppInfoFilePath) ?? AppInfoConfig;
            if (AppInfoConfig == null)
            {
                return;
            }

            //reinit
            AppInfoConfig.Init();
            AllSDKManager.InitAndroid();
            string serverList = AppInfoConfig.GetAppServerList();
            if (!string.IsNullOrEmpty(serverList))
            {
                // A non-empty name gets ".json" appended; for example, "list_a" becomes the server
                // list file "list_a.json".
                PathUtils.SetServerList(serverList + ".json");
            }
        }

        /// <summary>
        /// Coroutine that sets the notice file name and path from the server-list entry of the last
        /// server, downloads that file once per name, and then reads it.
        /// </summary>
        public IEnumerator LoadAffichey()
        {
            // Reads the server list through ManagerMediator.ConfigManager rather than this
            // instance, so that instance must already have ServerListConfig assigned.
            PathUtils.AfficheFileName = ManagerMediator.ConfigManager.ServerListConfig
                .GetShowServerInfo(ManagerMediator.GameRecord.System.LastServerId).AfficheName;
            PathUtils.AfficheFilePath = PathUtils.CombinePath(PathUtils.ArchivePath, PathUtils.AfficheFileName);

            if (!DownloadAffiches.Contains(PathUtils.AfficheFileName))
            {
                // The name is added before the download yields, so a repeat call during the
                // download does not start a second one.
                DownloadAffiches.Add(PathUtils.AfficheFileName);
                yield return DownloadManager.Instance.DownloadAffiche();
            }

            // If the import returns null, the earlier AfficheConfig, possibly the one set from the
            // store, is kept.
            AfficheConfig =
                JsonUtil.ImportFromJsonFullPath<AfficheConfig>(PathUtils.AfficheFilePath) ?? AfficheConfig;
        }

        /// <summary>
        /// Looks up a config by store name. A missing or null entry is logged and gives default(T),
        /// while a stored config of another type makes the cast throw InvalidCastException.
        /// </summary>
        public T GetConfig<T>(string name) where T : IData
        {
            IData data;
            if (!_loadedData.TryGetValue(name, out data) || data == null)
            {
                LogManager.LogError("Can't read config ", name);
                return default(T);
            }

            return (T) data;
        }

        public T GetConfig<T>() where T : IData
        {
            // A null from GetConfig(Type) stays null for a reference-type T.
            return (T) GetConfig(typeof(T));
        }

        /// <summary>
        /// Finds the name registered for the type and returns its stored config, or null without
        /// logging when the type is unregistered or not loaded. For example,
        /// typeof(GameConstantsConfig) resolves to "game_constants". SceneConfig is unregistered,
        /// so scene configs are reachable only through GetConfig&lt;T&gt;(name).
        /// </summary>
        public IData GetConfig(Type type)
        {
            string name;
            if (!s_ConfigDefines.TryGetKey(type, out name))
                return null;
            IData data;
            if (!_loadedData.TryGetValue(name, out data))
                return null;
            return data;
        }
    }
}
