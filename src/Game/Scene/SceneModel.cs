/*
 * Holds the shared scene-switching state. This covers the current scene and its table template,
 * the list of opened scenes with their UI names, preload flags, the loading task queue and
 * loading-screen options. It is a singleton that the loading view reads and the scene context
 * binds. Most lifecycle hooks are empty, and Init only resets the current id to the enum's invalid
 * value. OpenedSceneData records one scene's full-screen and popup UI names and writes them back
 * out into caller collections.
 */
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Scene
{
    using Name = com.bribevex.Context.UI.UIDefine.Name;
    public class SceneModel : Singleton<SceneModel>, IModelSingleton
    {
        /// <summary>
        /// 打开过的场景列表
        /// 打开过的场景
        ///   1、在此列表内
        ///   2、在活动场景之上
        ///   3、1个场景数据——1个场景、__以下各种__ 个全屏界面（包含打开的分包）、0到N个弹出界面（包含打开的分包）
        /// 打开场景的方式有如下2种
        ///   1、EnterScene 多个活动场景、直接更换——然后关闭掉当前场景界面、不关闭掉当前场景
        ///   2、SwitchSceneById 只有1个活动场景——关闭掉当前场景界面、关闭掉当前场景
        /// </summary>
        public readonly List<OpenedSceneData> OpenedScenes = new List<OpenedSceneData>();

        /// <summary>
        /// 打开过的预加载的对象池的名字——只有同步的对象池才有必要记住——防止重复加载
        /// </summary>
        public readonly Dictionary<string, bool> PreloadedPrefabPools = new Dictionary<string, bool>();

        private SceneId _currentSceneId;

        /// <summary>
        /// Setting the id also looks up its scene table row, so Template and CurrentSceneType
        /// follow the id.
        /// </summary>
        public SceneId CurrentSceneId
        {
            get { return _currentSceneId; }
            set
            {
                _currentSceneId = value;
                Template = ManagerMediator.DataManager.GetTableData<TableTemplateScene>((int) _currentSceneId);
            }
        }

        public SceneType CurrentSceneType
        {
            // With no template, for example before any id has been set through the property, the
            // type is the invalid enum value.
            get { return Template == null ? TypeUtils.GetEnumInvalid<SceneType>() : Template.SceneType; }
        }

        public float NextLoadingCloseDelayTime = 0f;
        /// <summary>
        /// The loading view reads this to decide whether to keep its progress value when it is
        /// shown.
        /// </summary>
        public bool NextIsNotResetScrollValue = false;

        public bool IsChangeScene { get; set; }

        public TableTemplateScene Template { get; private set; }

        public TaskQueue LoadSceneTaskQueue { get; set; }

        public bool IsPreloadSceneComplete { get; set; }

        public bool IsPreloadOtherComplete { get; set; }

        /// <summary>
        /// Preloading counts as done only when both the scene step and the other preload step have
        /// finished.
        /// </summary>
        public bool IsPreloadComplete
        {
            get { return IsPreloadSceneComplete && IsPreloadOtherComplete; }
        }

        public bool IsFirstEnterScene { get; set; }

        public void Init()
        {
            // This writes the field and not the property, so no table lookup runs and Template
            // keeps its previous value.
            _currentSceneId = TypeUtils.GetEnumInvalid<SceneId>();
        }

        public void Clear()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// Marks the pool as loaded and overwrites an existing entry instead of throwing on a
        /// repeated name.
        /// </summary>
        public void UsePreloadedPrefabPool(string prefabPoolName)
        {
            if (PreloadedPrefabPools.ContainsKey(prefabPoolName))
            {
                PreloadedPrefabPools[prefabPoolName] = true;
            }
            else
            {
                PreloadedPrefabPools.Add(prefabPoolName, true);
            }
        }

        #region 打开过的场景数据

        public class OpenedSceneData
        {
            /// <summary>
            /// 场景Id
            /// </summary>
            public SceneId SceneId = TypeUtils.GetEnumInvalid<SceneId>();

            /// <summary>
            /// 全屏界面列表
            /// 关闭顺序为从左向右的顺序
            /// 打开顺序为从右向左的顺序
            /// </summary>
            public List<Name> FullScreenUINames;

            /// <summary>
            /// 弹出界面列表
            /// 关闭顺序为先关闭Key中的界面然后关闭之前的目标界面
            /// 打开顺序为先打开之前的目标界面然后打开Key中的界面
            /// </summary>
            public readonly Dictionary<Name, List<Name>> PopupUINames = new Dictionary<Name, List<Name>>();

            public static OpenedSceneData SetValue(OpenedSceneData openedSceneData, SceneId sceneId,
                List<Name> fullScreenUINames, Dictionary<Name, List<Name>> popupUINames)
            {
                // A null target returns null and records nothing.
                if (openedSceneData == null) return null;
                openedSceneData.SceneId = sceneId;
                openedSceneData.FullScreenUINames = ContainerUtils.ToList<Name>(fullScreenUINames, null);
                foreach (var key in popupUINames)
                {
                    // Dictionary.Add throws on a key that is already present, for example when
                    // SetValue is called twice on one instance.
                    openedSceneData.PopupUINames.Add(key.Key, ContainerUtils.ToList<Name>(key.Value, null));
                }

                return openedSceneData;
            }

            /// <summary>
            /// Appends to collections owned by the caller. The popup dictionary must not already
            /// hold any of these keys, or Add throws.
            /// </summary>
            public void GetValue(List<Name> fullScreenUINames, Dictionary<Name, List<Name>> popupUINames)
            {
                foreach (var name in FullScreenUINames)
                {
                    fullScreenUINames.Add(name);
                }

                foreach (var key in PopupUINames)
                {
                    popupUINames.Add(key.Key, ContainerUtils.ToList<Name>(key.Value, null));
                }
            }
        }

        #endregion
    }
}
