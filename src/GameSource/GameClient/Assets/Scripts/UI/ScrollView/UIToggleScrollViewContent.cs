/*
 * Scroll content whose elements work as toggles, in single-select or multi-select mode. Init
 * stores the mode, the click callback, the default selection and whether single mode may have
 * nothing selected. SetToggle updates the element views.
 */
using System;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 元素可单选/多选的列表内容
    /// </summary>
    public class UIToggleScrollViewContent : UIScrollViewContent
    {
        public bool IsSingleToggle { get; private set; }
        public bool SingleIsCanAllNoSelect { get; private set; }
        public int SingleSelectedIndex { get; set; }
        public Action<int, bool> OnClickElement { get; private set; }

        public void Init(bool isSingleToggle, Action<int, bool> onClickElement, int defaultSingleSelectedIndex, bool singleIsCanAllNoSelect)
        {
            IsSingleToggle = isSingleToggle;
            OnClickElement = onClickElement;
            SingleSelectedIndex = defaultSingleSelectedIndex;
            SingleIsCanAllNoSelect = singleIsCanAllNoSelect;
        }

        /// <summary>
        /// 设置元素的选中显示；单选时其他元素取消选中
        /// </summary>
        public void SetToggle(int dataIndex, bool isToggle)
        {
            for (int i = 0; i < Count; i++)
            {
                IToggleWrapContentElementView view = Elements[i].GetComponent<IToggleWrapContentElementView>();
                // An element is updated if it is the target, or if single mode is selecting, in
                // which case every other element is turned off; deselecting in single mode changes
                // only the target. Elements without IToggleWrapContentElementView are skipped.
                // Example: single mode with SetToggle(2, true) turns element 2 on and elements 0,
                // 1 and 3 off.
                if (null != view && (i == dataIndex || (IsSingleToggle && isToggle)))
                {
                    view.IsToggle = i == dataIndex ? isToggle : false;
                }
            }
        }
    }
}
