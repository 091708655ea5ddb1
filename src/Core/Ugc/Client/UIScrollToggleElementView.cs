/*
 * Base class for a scrolling list whose elements act as toggles, with either one exclusive
 * selection or a capped set of selections. Init stores the callbacks, prepares MultiSelected only
 * in multi mode, gives the toggle content OnSetElementToggle as its callback, and then initializes
 * the list. A click goes through OnSetElementToggle, which checks the range and the optional veto.
 * It then reaches SetElementToggle, which updates the state and the toggle visuals and raises the
 * change callback. The single-mode selection lives in the content's SingleSelectedIndex; the
 * multi-mode selection lives in MultiSelected here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 无限滚动视图，带互斥Toggle基类
    /// </summary>
    [Serializable]
    public abstract class UIScrollToggleElementView : UIScrollElementView
    {
        public int SingleSelectedIndex => UIToggleWrapContent.SingleSelectedIndex;

        /// <summary>
        /// Null in single mode. In multi mode it holds the selected data indices from Init onward.
        /// </summary>
        public HashSet<int> MultiSelected;
        private Action _onSelectedChanged;
        private Func<int, bool, bool> _surePreFunc;
        private int _maxMultiToggleCount;

        /// <summary>
        /// The as cast yields null when the wrapped content is not a UIToggleScrollViewContent.
        /// </summary>
        public UIToggleScrollViewContent UIToggleWrapContent => UIWrapContent as UIToggleScrollViewContent;

        protected UIScrollToggleElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        #region 交互接口 (子界面)
        /// <summary>
        /// 修改Toggle状态的回调接口
        /// </summary>
        /// <param name="onSelectedChanged"></param>
        /// <param name="isSingleToggle">单选</param>
        /// <param name="maxMultiToggleCount">最大多选个数</param>
        protected void Init(Action onSelectedChanged = null,
            bool isSingleToggle = true, int defaultSingleSelectedIndex = -1,
            bool singleIsCanAllNoSelect = false, Func<int, bool, bool> surePreFunc = null, int maxMultiToggleCount = 0,
            List<int> dataIndexs = null, bool isNeedDestroyWhenDespawn = false)
        {
            _onSelectedChanged = onSelectedChanged;
            _maxMultiToggleCount = maxMultiToggleCount;
            _surePreFunc = surePreFunc;
            if (isSingleToggle)
            {
                MultiSelected = null;
            }
            else
            {
                MultiSelected = new HashSet<int>();
                // Seed indices are not range-checked, and duplicates collapse because the set
                // keeps each index once.
                if (dataIndexs != null)
                {
                    for (var i = 0; i < dataIndexs.Count; i++)
                    {
                        MultiSelected.Add(dataIndexs[i]);
                    }
                }
            }

            // The toggle content is set up before the list itself is initialized. The change
            // callback then fires once, so a listener sees the starting selection.
            UIToggleWrapContent.Init(isSingleToggle, OnSetElementToggle, defaultSingleSelectedIndex, singleIsCanAllNoSelect);
            InitUIWrapContent(isNeedDestroyWhenDespawn: isNeedDestroyWhenDespawn);
            _onSelectedChanged?.Invoke();
        }

        protected void OnSetElementToggle(int dataIndex, bool isToggle)
        {
            if (dataIndex < 0 || dataIndex >= ElementCount())
            {
                return;
            }

            // surePreFunc receives the same index and flag and can veto the change by returning
            // false.
            if (_surePreFunc != null && !_surePreFunc(dataIndex, isToggle))
            {
                return;
            }
            SetElementToggle(dataIndex, isToggle);
        }

        protected void SetElementToggle(int dataIndex, bool isToggle)
        {
            if (UIToggleWrapContent.IsSingleToggle)
            {
                // In single mode, isToggle true clears the selection to -1, but only when
                // SingleIsCanAllNoSelect is set; otherwise that call is ignored. isToggle false
                // selects dataIndex, so clicking 3 makes SingleSelectedIndex 3. The change
                // callback runs before SetToggle.
                if (isToggle && !UIToggleWrapContent.SingleIsCanAllNoSelect)
                {
                    return;
                }
                UIToggleWrapContent.SingleSelectedIndex = isToggle ? -1 : dataIndex;
                _onSelectedChanged?.Invoke();
                UIToggleWrapContent.SetToggle(UIToggleWrapContent.SingleSelectedIndex, true);
            }
            else
            {
                // Multi mode ignores isToggle and flips membership instead. A new index is refused
                // once the set holds _maxMultiToggleCount items, so with the default of 0 nothing
                // can be added. For example, with a max of 2 and the set {1,4}, index 6 is blocked
                // while 4 can still be removed.
                if (MultiSelected.Count >= _maxMultiToggleCount && !MultiSelected.Contains(dataIndex))
                {
                    return;
                }
                if (!MultiSelected.Contains(dataIndex))
                {
                    UIToggleWrapContent.SetToggle(dataIndex, true);
                    MultiSelected.Add(dataIndex);
                    _onSelectedChanged?.Invoke();
                }
                else
                {
                    UIToggleWrapContent.SetToggle(dataIndex, false);
                    MultiSelected.Remove(dataIndex);
                    _onSelectedChanged?.Invoke();
                }
            }
        }

        protected bool OnGetElementToggle(int dataIndex)
        {
            if (dataIndex < 0 || dataIndex >= ElementCount())
            {
                return false;
            }
            if (UIToggleWrapContent.IsSingleToggle)
            {
                // Compares with the content's stored index, so -1 matches no valid element.
                return dataIndex == UIToggleWrapContent.SingleSelectedIndex;
            }
            else
            {
                return MultiSelected.Contains(dataIndex);
            }
        }
        #endregion
    }
}
