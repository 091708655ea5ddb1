using strange.extensions.dispatcher.api;

namespace strange.extensions.dispatcher.api
{
	/// <summary>
	/// A marker interface for things that can add and remove "triggers".
	/// Generally trigger mapping happens internally, with the relay
	/// (Signal or Event) acting as an indirect middleman between the true
	/// trigger and whatever Commands are added to that trigger.
	/// </summary>
	public interface ITriggerProvider
	{
		/// <summary>
		/// Add a trigger to an interface where triggers can be added or removed.
		/// Generally, triggers are managed via the 'Map' method in a binder.
		/// However...
		/// Should you wish to manually manage triggers yourself rather than
		/// using the binder's automated mechanism, you can do so with this
		/// mechanism.
		/// </summary>
		/// <param name="target">Target.</param>
		void AddTriggerable(ITriggerable target);

		/// <summary>
		/// Remove a trigger from an interface where triggers can be added or removed.
		/// Generally, triggers are managed via the 'Unmap' and 'UnmapAll' methods in a binder.
		/// However...
		/// Should you wish to manually manage triggers yourself rather than
		/// using the binder's automated mechanism, you can do so with this
		/// mechanism.
		/// </summary>
		/// <param name="target">Target.</param>
		void RemoveTriggerable(ITriggerable target);

		/// <summary>
		/// The number of triggers active on this object.
		/// </summary>
		/// <value>The triggers.</value>
		int Triggerables{get;}
	}
}
