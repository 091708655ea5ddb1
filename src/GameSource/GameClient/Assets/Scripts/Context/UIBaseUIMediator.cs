/*
 * Abstract bases that receive the shared UISignalManager through [Inject], and the UIModel as well
 * for mediators, so subclasses can dispatch UI signals without looking them up.
 */
using UnityEngine;
using System;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using TMPro;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace com.bribevex.Context.UI
{
	public abstract class UIBaseUIMediator : UIMediator
	{
		[Inject]
		public UIModel Model { get; set; }
		
		[Inject]
		public UISignalManager SignalManager { get; set; }
	}

	public abstract class UIBaseUIView : UIView
	{
		[Inject]
		public UISignalManager SignalManager { get; set; }
	}
}
