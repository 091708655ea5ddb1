/*
 * Sets up the UI's Strange IoC context. UISignalManager holds one signal per UI request. UIContext
 * binds each signal to the command that handles it and pairs the message box views with their
 * mediators. UIRoot is the MonoBehaviour that builds the context when it wakes and keeps it across
 * scene loads. Dispatching a signal on UISignalManager.Instance runs its bound command with the
 * signal's arguments.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.UI;
using com.bribevex.SDK;


namespace com.bribevex.Context.UI
{
	/// <summary>
	/// Empty signal type used only as the start-signal type argument of UIContext.
	/// </summary>
	public class UIStartSignal : strange.extensions.signal.impl.Signal
	{
		
	}

	/// <summary>
	/// The fields are readonly, so the instances bound in MapBindings stay the ones that callers
	/// dispatch through Instance.
	/// </summary>
	public class UISignalManager:Singleton<UISignalManager>
	{
		/// <summary>
		/// The generic arguments are the payload handed to the bound command, such as the parameter
		/// object describing which UI to open.
		/// </summary>
		public readonly strange.extensions.signal.impl.Signal<OpenUICommand.CommandParam> OpenUISignal = new strange.extensions.signal.impl.Signal<OpenUICommand.CommandParam>();
		public readonly strange.extensions.signal.impl.Signal<UIDefine.Name> BackOpenFormerUIsSignal = new strange.extensions.signal.impl.Signal<UIDefine.Name>();
		public readonly strange.extensions.signal.impl.Signal<UIDefine.Name> CloseUISignal = new strange.extensions.signal.impl.Signal<UIDefine.Name>();
		public readonly strange.extensions.signal.impl.Signal<UIDefine.Name> CloseUIAndPromptSignal = new strange.extensions.signal.impl.Signal<UIDefine.Name>();
		/// <summary>
		/// Parameterless signals carry no payload; their commands act on shared state only.
		/// </summary>
		public readonly strange.extensions.signal.impl.Signal CloseAllUIBeforeChangeSceneSignal = new strange.extensions.signal.impl.Signal();
		public readonly strange.extensions.signal.impl.Signal<bool> ShowHideAllUISignal = new strange.extensions.signal.impl.Signal<bool>();
		public readonly strange.extensions.signal.impl.Signal<string> ShowPromptSignal = new strange.extensions.signal.impl.Signal<string>();
		/// <summary>
		/// Carries a text and the Transform it is shown against.
		/// </summary>
		public readonly strange.extensions.signal.impl.Signal<string,Transform> QiPaoSignal = new strange.extensions.signal.impl.Signal<string,Transform>();
		public readonly strange.extensions.signal.impl.Signal<OpenMessageBoxCommand.CommandParam> OpenMessageBoxSignal = new strange.extensions.signal.impl.Signal<OpenMessageBoxCommand.CommandParam>(); 
		public readonly strange.extensions.signal.impl.Signal ReturnToMainUISignal = new strange.extensions.signal.impl.Signal();
		public readonly strange.extensions.signal.impl.Signal<IUI3DActorController> ShowUI3DActorSignal = new strange.extensions.signal.impl.Signal<IUI3DActorController>();
		public readonly strange.extensions.signal.impl.Signal<IUI3DActorController> HideUI3DActorSignal = new strange.extensions.signal.impl.Signal<IUI3DActorController>();
		/// <summary>
		/// The bool picks show or hide, and the SpriteId picks the background to show.
		/// </summary>
		public readonly strange.extensions.signal.impl.Signal<bool,SpriteId> ShowOrHideSceneBackgroundSignal = new strange.extensions.signal.impl.Signal<bool,SpriteId>();
		public readonly strange.extensions.signal.impl.Signal<AddExpPromptCommand.CommandParam> AddExpPromptSignal = new strange.extensions.signal.impl.Signal<AddExpPromptCommand.CommandParam>();
		public readonly strange.extensions.signal.impl.Signal<ZhanLiChangePromptCommand.CommandParam> ZhanLiChangePromptSignal = new strange.extensions.signal.impl.Signal<ZhanLiChangePromptCommand.CommandParam>();

	}

	public class UIContext : SignalMVCSContext<UIStartSignal>
	{
		public UIContext(MonoBehaviour view):base(view){}

		/// <summary>
		/// Binds against UISignalManager.Instance and UIModel.Instance, so these singletons must be
		/// the same objects that views and mediators use.
		/// </summary>
		protected override void MapBindings() //映射绑定声明
		{
			//Signal绑定
			this.MapBindings<UISignalManager, UIModel, UIStartCommand>(UISignalManager.Instance, UIModel.Instance);
			
			// Bind(signal).To<Command>() makes Strange create and execute that command on each
			// dispatch of the signal.
			CommandBinder.Bind(UISignalManager.Instance.OpenUISignal).To<OpenUICommand>();
			CommandBinder.Bind(UISignalManager.Instance.BackOpenFormerUIsSignal).To<BackOpenFormerUIsCommand>();
			CommandBinder.Bind(UISignalManager.Instance.CloseUISignal).To<CloseUICommand>();
			CommandBinder.Bind(UISignalManager.Instance.CloseUIAndPromptSignal).To<CloseUIAndPromptCommand>();
			CommandBinder.Bind(UISignalManager.Instance.CloseAllUIBeforeChangeSceneSignal).To<CloseAllUIBeforeChangeSceneCommand>();
			CommandBinder.Bind(UISignalManager.Instance.ShowPromptSignal).To<ShowPromptCommand>();
			CommandBinder.Bind(UISignalManager.Instance.ShowHideAllUISignal).To<ShowHideAllUICommand>();
			// Fully qualified because this command lives in the Game.UI namespace, not in this
			// one.
			CommandBinder.Bind(UISignalManager.Instance.QiPaoSignal).To<com.bribevex.Context.Game.UI.QiPaoCommand>();
			CommandBinder.Bind(UISignalManager.Instance.OpenMessageBoxSignal).To<OpenMessageBoxCommand>();
			CommandBinder.Bind(UISignalManager.Instance.ReturnToMainUISignal).To<ReturnToMainUICommand>();
			CommandBinder.Bind(UISignalManager.Instance.ShowUI3DActorSignal).To<ShowUI3DActorCommand>();
			CommandBinder.Bind(UISignalManager.Instance.HideUI3DActorSignal).To<HideUI3DActorCommand>();
			CommandBinder.Bind(UISignalManager.Instance.AddExpPromptSignal).To<AddExpPromptCommand>();
			CommandBinder.Bind(UISignalManager.Instance.ZhanLiChangePromptSignal).To<ZhanLiChangePromptCommand>();
			CommandBinder.Bind(UISignalManager.Instance.ShowOrHideSceneBackgroundSignal).To<ShowOrHideSceneBackgroundCommand>();
			
			

			// Pairs each message box view type with its mediator type, so the mediator is attached
			// when such a view registers.
			this.BindUIView<MessageBoxUIView,MessageBoxUIMediator>();
			this.BindUIView<MessageBox1UIView,MessageBox1UIMediator>();
			this.BindUIView<MessageBox2UIView,MessageBox2UIMediator>();
			this.BindUIView<MessageBox3UIView,MessageBox3UIMediator>();
			this.BindUIView<MessageTextBoxUIView,MessageTextBoxUIMediator>();
			this.BindUIView<MessageBoxBuyUIView,MessageBoxBuyUIMediator>();
			this.BindUIView<MessageBoxConnectionUIView,MessageBoxConnectionUIMediator>();
		}
	}

	public class UIRoot : ContextRoot<UIRoot,UIContext>
	{
		private void Awake()
		{
			// Assigns the static root before the context is built. DontDestroyOnLoad then keeps
			// the root and its bindings alive through scene changes.
			s_Instance = this;
			Context = new UIContext(this);
			DontDestroyOnLoad(this);
		}
	}
}
