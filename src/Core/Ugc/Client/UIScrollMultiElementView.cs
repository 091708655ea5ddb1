/*
 * Base class for a view whose list is an infinitely scrolling, multi-element content. OnRegister
 * finds the UIMultiSmartScrollViewContent under the view's transform. A subclass then calls
 * InitUIWrapContent, which passes that content the virtual hooks below: prefab path, count,
 * per-element init and destroy, and index mapping. All other public methods forward directly to
 * the content, so each of them except WaitForFinishInitializeElementAsync needs OnRegister to have
 * found a component first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 无限滚动视图，带多级子Item的界面基类
    /// </summary>
    public class UIScrollMultiElementView : UIElementView, IUIContentElementView
    {
        public UIMultiSmartScrollViewContent UiMultiWrapContent;
        protected UIScrollMultiElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        /// <summary>
        /// 必须在该回调下调用 InitUIWrapContent
        /// </summary>
        public override void OnRegister()
        {
            // Passing true makes the search include inactive children, so content under a hidden
            // object is still found. The field stays null if no such component exists.
            UiMultiWrapContent = Transform.gameObject.GetComponentInChildren<UIMultiSmartScrollViewContent>(true);
        }

        protected void InitUIWrapContent(Action setUpdateContentSize = null, bool isReinit = false)
        {
            // ElementCount and GetElementPrefabResourcePath are read once, at this call, so their
            // overrides must already reflect the data. The per-element hooks are passed as method
            // groups, and the content calls them back later.
            UiMultiWrapContent.Init(GetElementPrefabResourcePath(), ElementCount(), OnInitializeElement,
                OnDestroyElement, setUpdateContentSize,
                GetElementIndexFunc, isReinit: isReinit);
        }
        
        protected void AddUIWrapContent(int addDataCount = 1)
        {
            UiMultiWrapContent.AddElements(addDataCount);
        }

        public void Reset()
        {
            UiMultiWrapContent.Reset();
        }

        #region 虚方法
        public virtual string GetElementPrefabResourcePath()
        {
            return string.Empty;
        }

        /// <summary>
        /// The defaults return an empty path and zero elements, so a subclass that overrides
        /// neither sets up an empty list.
        /// </summary>
        public virtual int ElementCount()
        {
            return 0;
        }

        public virtual void OnInitializeElement(GameObject go, int dataIndex)
        {
        }

        /// <summary>
        /// 等待 预设项 更新完成
        /// </summary>
        public IEnumerator WaitForFinishInitializeElementAsync()
        {
	        // Ends at once instead of failing when OnRegister found no content.
	        if (null == UiMultiWrapContent) yield break;
	        yield return UiMultiWrapContent.WaitForSetUpdateRectElementAsync();
        }

        public virtual void OnDestroyElement(GameObject go, int dataIndex)
        {
        }


        /// <summary>
        /// The default maps every data index to 0.
        /// </summary>
        public virtual int GetElementIndexFunc(int dataIndex)
        {
            return 0;
        }
        #endregion

        #region 暴露方法
        public void RefreshAll()
        {
            UiMultiWrapContent.RefreshAll();
        }

        public void Refresh(int dataIndex)
        {
            UiMultiWrapContent.Refresh(dataIndex);
        }
        
        public UIContentElement GetByDataIndex(int dataIndex)
        {
            return UiMultiWrapContent.GetByDataIndex(dataIndex);
        }
        
        public void SetScrollbarValue(float value, float changeTime = 0.0f)
        {
            UiMultiWrapContent.SetScrollbarValue(value, changeTime);
        }

        public float GetScrollbarValue()
        {
            return UiMultiWrapContent.GetScrollbarValue();
        }
        #endregion
    }
}
