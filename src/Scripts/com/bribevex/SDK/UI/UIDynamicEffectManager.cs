/*
 * Builds effect controllers from UIDynamicEffectConfig entries and supplies the shared top canvas
 * they attach to by default. Every Open overload ends in Open(string, float, Transform), which
 * resolves the entry, the parent and the lifetime. It returns a new controller that has not loaded
 * anything yet, so the caller must call one of its Play methods to show the effect. Each call
 * builds a separate controller, so opening one name twice gives two independent instances.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 动效：按UIDynamicEffectConfig中的名字打开，默认放在最上层的画布上
    /// </summary>
    public class UIDynamicEffectManager
    {
        /// <summary>
        /// Made on the first TopCanvas read and then shared by every effect whose parent is left
        /// null.
        /// </summary>
        private Canvas _topCanvas;

        /// <summary>
        /// 动效的最上层画布：如界面一样，用UITop模板画布的一份显示中的拷贝
        /// </summary>
        public Canvas TopCanvas
        {
            get
            {
                Canvas template = Singleton<UIModel>.Instance.GetCanvas(SortingLayerType.UITop);
                // The copy is made once and switched on. Later reads return it without looking at
                // the template again, and while no template exists the getter returns null and
                // retries on the next read.
                if (null == _topCanvas && null != template)
                {
                    _topCanvas = template.gameObject.Instantiate(template.transform.parent).GetComponent<Canvas>();
                    _topCanvas.gameObject.SetActiveSilent(true);
                }
                return _topCanvas;
            }
        }

        public IUIDynamicEffectController Open(UIDynamicEffectName name)
        {
            return Open(name.ToString(), -1f, null);
        }

        public IUIDynamicEffectController Open(UIDynamicEffectName name, float lifeTime)
        {
            return Open(name.ToString(), lifeTime, null);
        }

        public IUIDynamicEffectController Open(UIDynamicEffectName name, Transform parent, params object[] modeParams)
        {
            return Open(name.ToString(), -1f, parent);
        }

        public IUIDynamicEffectController Open(UIDynamicEffectName name, float lifeTime, Transform parent)
        {
            return Open(name.ToString(), lifeTime, parent);
        }

        public IUIDynamicEffectController Open(string name, Transform parent)
        {
            return Open(name, -1f, parent);
        }

        /// <summary>
        /// lifeTime小于0时用配置的生命周期
        /// </summary>
        public IUIDynamicEffectController Open(string name, float lifeTime, Transform parent)
        {
            // Find needs the exact entry name. The enum overloads depend on each
            // UIDynamicEffectName member's ToString matching a configured Name.
            UIDynamicEffectControllerData data = ManagerMediator.ConfigManager.UIDynamicEffectConfig.Find(name);
            if (null == data)
            {
                LogManager.LogError("UIDynamicEffectConfig has no ", name);
                // A missing entry still produces a controller with an empty prefab path, so the
                // caller gets a non-null object to chain after the error is logged.
                data = new UIDynamicEffectControllerData { Name = name, PrefabPath = string.Empty };
            }
            if (null == parent)
            {
                // Without a given parent the effect goes under the shared top canvas, or under no
                // parent when that canvas cannot be made.
                parent = null == TopCanvas ? null : TopCanvas.transform;
            }
            // A negative lifeTime selects the configured value. Open(name) passes -1, so an entry
            // with LifeTime 3 lives 3 s, while an explicit 0 overrides the entry and keeps the
            // effect until it is destroyed.
            return new UIDynamicEffectController(data, lifeTime < 0f ? data.LifeTime : lifeTime, parent);
        }

        /// <summary>
        /// Accepts null and does nothing then; otherwise it forwards to the controller's own
        /// Destroy.
        /// </summary>
        public void Destroy(IUIDynamicEffectController controller)
        {
            if (null != controller)
            {
                controller.Destroy();
            }
        }
    }
}
