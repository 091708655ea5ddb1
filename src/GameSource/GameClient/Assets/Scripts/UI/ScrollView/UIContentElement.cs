/*
 * Component that marks a list element with the index of the data it shows.
 */
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 列表中的一个元素及其数据序号
    /// </summary>
    public class UIContentElement : MonoBehaviour
    {
        public int DataIndex;
    }
}
