using strange.extensions.mediation.api;

namespace strange.extensions.context.api
{
	/// <summary>
	/// The point of entry to a Strange context;
	/// [MonoBehaviour] hosting a Context instance in Unity
	/// </summary>
	public interface IContextView : IView
	{
		/// <summary>
		/// Both settable and readable, so the view can be handed its context and expose it.
		/// </summary>
		IContext Context{ set; get;}
	}
}
