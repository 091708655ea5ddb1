/*
 * Shows one list element per data entry from a single prefab and keeps the element objects in a
 * pool between inits. Init first records the prefab path and callbacks, then calls AddElementsTo.
 * AddElementsTo reuses pooled elements by position or instantiates new ones under the element
 * parent, sets each one's data index, runs the initialize callback and hides any surplus pooled
 * elements. Reset runs the destroy callback on every pooled element, then either hides them or,
 * when destruction is requested, destroys them and empties the pool. Refresh reruns the initialize
 * callback for shown positions. The scrollbar value is only stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 列表内容：为每条数据实例化一个元素预设并回调初始化
    /// </summary>
    public class UIScrollViewContent : MonoBehaviour
    {
        /// <summary>
        /// Pool indexed by position, so Elements[i] serves data position i; it can hold more
        /// entries than Count, and the extra ones are hidden.
        /// </summary>
        protected readonly List<UIContentElement> Elements = new List<UIContentElement>();
        /// <summary>
        /// Number of positions currently shown; pooled elements at or above it are hidden.
        /// </summary>
        protected int Count;
        private string _prefabPath;
        private Action<GameObject, int> _onInitialize;
        private Action<GameObject, int> _onDestroy;
        private Func<int, int> _getElementIndex;
        private bool _isNeedDestroyWhenDespawn;
        private Transform _elementParent;
        private bool _isInitFinished;
        private float _scrollbarValue;

        public void Init(string prefabPath, int count, Action<GameObject, int> onInitialize, Action<GameObject, int> onDestroy,
            Action setUpdateContentSize = null, Func<int, int> getElementIndex = null, bool isNeedDestroyWhenDespawn = false,
            Transform elementParent = null, bool isReinit = false, Action onInitFinish = null)
        {
            // This check runs before _prefabPath is overwritten, so OnDestroyAllElements still
            // calls the old _onDestroy on the old elements; on the first call the field is null
            // and the pool is empty.
            if (_prefabPath != prefabPath)
            {
                // 换了预设：旧预设的元素不能复用
                OnDestroyAllElements();
            }
            else if (isReinit)
            {
                // With the same prefab and no isReinit, the old elements get no destroy callback;
                // they are simply reinitialized in place below.
                Reset();
            }
            _prefabPath = prefabPath;
            _onInitialize = onInitialize;
            _onDestroy = onDestroy;
            _getElementIndex = getElementIndex;
            _isNeedDestroyWhenDespawn = isNeedDestroyWhenDespawn;
            _elementParent = elementParent ?? transform;
            // Zeroing Count makes AddElementsTo reinitialize from position 0. Example: 5 pooled
            // and count 3, so positions 0 to 2 are reused and reinitialized while 3 and 4 are
            // hidden.
            Count = 0;
            AddElementsTo(count);
            setUpdateContentSize?.Invoke();
            // Set before onInitFinish, so the callback already sees the list as finished and
            // WaitForSetUpdateRectElementAsync ends on its next check.
            _isInitFinished = true;
            onInitFinish?.Invoke();
        }

        // 数据序号[Count, count)的元素：复用已有的，不够时实例化
        protected void AddElementsTo(int count)
        {
            // Only positions from Count upward are touched, so appending keeps the elements
            // already shown; with count at or below Count the loop does nothing.
            for (int dataIndex = Count; dataIndex < count; dataIndex++)
            {
                UIContentElement element = dataIndex < Elements.Count ? Elements[dataIndex] : null;
                if (null == element)
                {
                    GameObject go = RInstancePrefabLoader.Load(_prefabPath, true, _elementParent).InstanceAsset;
                    if (null == go)
                    {
                        // A failed load ends the call here, before Count is raised and before
                        // surplus elements are hidden.
                        return;
                    }
                    element = go.TouchComponent<UIContentElement>();
                    Elements.Add(element);
                }
                // The element stores the mapped index when _getElementIndex is given, but the
                // initialize callback still receives the position.
                element.DataIndex = null == _getElementIndex ? dataIndex : _getElementIndex(dataIndex);
                element.gameObject.SetActiveSilent(true);
                _onInitialize?.Invoke(element.gameObject, dataIndex);
            }
            // Count never shrinks here; showing fewer positions takes Reset or a new Init first.
            Count = Math.Max(Count, count);
            for (int i = Count; i < Elements.Count; i++)
            {
                Elements[i].gameObject.SetActiveSilent(false);
            }
        }

        public void Reset()
        {
            foreach (UIContentElement element in Elements)
            {
                _onDestroy?.Invoke(element.gameObject, element.DataIndex);
                if (_isNeedDestroyWhenDespawn)
                {
                    Destroy(element.gameObject);
                }
                else
                {
                    element.gameObject.SetActiveSilent(false);
                }
            }
            // The list is cleared only when the objects were destroyed; hidden elements stay
            // pooled for reuse by the next AddElementsTo.
            if (_isNeedDestroyWhenDespawn)
            {
                Elements.Clear();
            }
            Count = 0;
            // Makes WaitForSetUpdateRectElementAsync wait again until the next Init completes.
            _isInitFinished = false;
        }

        public IEnumerator WaitForSetUpdateRectElementAsync()
        {
            // Yields once per frame until Init sets the flag.
            while (!_isInitFinished)
            {
                yield return null;
            }
        }

        public void OnDestroyAllElements()
        {
            // The flag stays true until the next Init overwrites it from its own parameter.
            _isNeedDestroyWhenDespawn = true;
            Reset();
        }

        public void RefreshAll()
        {
            for (int i = 0; i < Count; i++)
            {
                Refresh(i);
            }
        }

        public void Refresh(int dataIndex)
        {
            UIContentElement element = GetByDataIndex(dataIndex);
            if (null != element)
            {
                // Passes the position, not the element's mapped DataIndex, as the initialize path
                // does.
                _onInitialize?.Invoke(element.gameObject, dataIndex);
            }
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            // Positions outside 0 to Count-1 give null, even when a hidden pooled element sits at
            // that slot.
            return dataIndex >= 0 && dataIndex < Count ? Elements[dataIndex] : null;
        }

        /// <summary>
        /// 滚动位置 0..1
        /// </summary>
        public void SetScrollbarValue(float value, float changeTime = 0.0f)
        {
            // Only stores the value, clamped to 0..1, so 1.3 becomes 1; nothing in this method
            // moves a view.
            _scrollbarValue = Mathf.Clamp(value, 0f, 1f);
        }

        public float GetScrollbarValue()
        {
            return _scrollbarValue;
        }
    }
}
