/*
 * Base classes for element views that hold a Transform and a click callback. The two scroll
 * variants find a scroll content component among their children in OnRegister. They then feed it
 * the prefab path, the element count and per-element callbacks from virtual methods that
 * subclasses override. OnRegister must run before InitUIWrapContent or any forwarding method,
 * because these dereference the content field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using TMPro;

namespace com.bribevex.Context.UI
{
	[Serializable]
	public abstract class UIElementView : IUIElementView
	{
		public Transform Transform { get; private set; }
		public RectTransform RectTransform { get; private set; }
		public EventTriggerListener.PointerDelegate OnClickDelegate { get; private set; }
	
		/// <summary>
		/// The RectTransform is looked up once here, so callers reuse this cached value.
		/// </summary>
		protected UIElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
		{
			Transform = elementViewTransform;
			RectTransform = elementViewTransform.GetComponent<RectTransform>();
			OnClickDelegate = onClickDelegate;
		}

		public virtual void OnRegister()
		{

		}

	}
	
	[Serializable]
	public abstract class UIScrollElementView : UIElementView, IUIContentElementView
	{
		protected UIScrollViewContent UIWrapContent;

		protected UIScrollElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
		{
		}

		public override void OnRegister()
		{
			// The true argument includes inactive children, and the first match found is used.
			UIWrapContent = Transform.gameObject.GetComponentInChildren<UIScrollViewContent>(true);
		}

		protected void InitUIWrapContent(Action setUpdateContentSize = null, bool isNeedDestroyWhenDespawn = false) 
		{
			// The virtual overrides are passed as callbacks, and ElementCount is read once at this
			// point, so later data changes need AddUIWrapContent or a new init.
			UIWrapContent.Init(GetElementPrefabResourcePath(), ElementCount(), OnInitializeElement, OnDestroyElement, setUpdateContentSize, null, isNeedDestroyWhenDespawn, null, false, null);
		}
		
		/// <summary>
		/// Requires the content found in OnRegister to be a UISmartScrollViewContent; for any other
		/// type the as-cast yields null and the call throws.
		/// </summary>
		protected void AddUIWrapContent(int addDataCount = 1)
		{
			(UIWrapContent as UISmartScrollViewContent).AddElements(addDataCount);
		}
		
		public void Reset()
		{
			UIWrapContent.Reset();
		}
		
		/// <summary>
		/// The defaults of an empty path and zero elements are meant to be overridden by each
		/// concrete list.
		/// </summary>
		public virtual string GetElementPrefabResourcePath()
		{
			return string.Empty;
		}

		public virtual int ElementCount()
		{
			return 0;
		}

		public virtual void OnInitializeElement(GameObject go, int dataIndex)
		{
		}

		/// <summary>
		/// Coroutine that yields each frame until OnRegister has set the content, then waits on the
		/// content's own wait.
		/// </summary>
		public IEnumerator WaitForFinishInitializeElementAsync()
		{
			while (null == UIWrapContent)
			{
				yield return null;
			}
			yield return UIWrapContent.WaitForSetUpdateRectElementAsync();
		}

		public virtual void OnDestroyElement(GameObject go, int elementIndex)
		{
		}
		
		public void DestroyAll()
		{
			UIWrapContent.OnDestroyAllElements();
		}

		public void RefreshAll()
		{
			UIWrapContent.RefreshAll();
		}

		public void Refresh(int dataIndex)
		{
			UIWrapContent.Refresh(dataIndex);
		}

		public UIContentElement GetByDataIndex(int dataIndex)
		{
			return UIWrapContent.GetByDataIndex(dataIndex);
		}

		public void SetScrollbarValue(float value, float changeTime = 0.0f)
		{
			UIWrapContent.SetScrollbarValue(value, changeTime);
		}
		
		public float GetScrollbarValue()
		{
			return UIWrapContent.GetScrollbarValue();
		}
		
	}
	
	/// <summary>
	/// Not abstract, but the protected constructor limits creation to subclasses.
	/// </summary>
	public class UIScrollMapElementView : UIElementView, IUIContentElementView
	{
		public UIMapScrollViewContent UIMapWrapContent;

		protected UIScrollMapElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
		{
		}

		public override void OnRegister()
		{
			UIMapWrapContent = Transform.gameObject.GetComponentInChildren<UIMapScrollViewContent>(true);
		}
		
		protected void InitUIWrapContent(Action setUpdateContentSize = null)
		{
			// GetElementIndexFunc is handed to the map content as its data-index to element-index
			// mapping, and its default maps every index to 0.
			UIMapWrapContent. Init(GetElementPrefabResourcePath(), ElementCount(), OnInitializeElement, OnDestroyElement,setUpdateContentSize, GetElementIndexFunc, false, null, false, null);
		}
		
		protected void OnValueChangedAddListener(UnityEngine.Events.UnityAction<Vector2> onValueChanged)
		{
			// Listeners accumulate on the ScrollRect, and each call adds another one.
			UIMapWrapContent.ScrollRect.onValueChanged.AddListener(onValueChanged);
		}
		
		public virtual string GetElementPrefabResourcePath()
		{
			return string.Empty;
		}

		public virtual int ElementCount()
		{
			return 0;
		}

		public virtual void OnInitializeElement(GameObject go, int dataIndex)
		{
		}

		public IEnumerator WaitForFinishInitializeElementAsync()
		{
			// Unlike the list variant, this ends at once when OnRegister has not yet set the
			// content.
			if (null != UIMapWrapContent)
			{
				yield return UIMapWrapContent.WaitForSetUpdateRectElementAsync();
			}
		}

		public virtual void OnDestroyElement(GameObject go, int dataIndex)
		{
		}

		public virtual int GetElementIndexFunc(int dataIndex)
		{
			return 0;
		}
		
		/// <summary>
		/// Takes a Vector2 because the map scrolls on both axes.
		/// </summary>
		public void SetScrollbarValue(Vector2 value, float changeTime = 0.0f)
		{
			UIMapWrapContent.SetScrollbarValue(value, changeTime);
		}
		
		public Vector2 GetScrollbarValue()
		{
			return UIMapWrapContent.GetScrollbarValue();
		}
		
	}
}
