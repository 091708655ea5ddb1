namespace strange.extensions.dispatcher.api
{
	/// <summary>
	/// A marker interface for triggerable objects. Wraps a Command so that
	/// it can be triggered by Signals, Events, and other things
	/// </summary>
	public interface ITriggerable
	{
		/// <summary>
		/// Executes the trigger, generally instantiating and executing
		/// a Command associated with the trigger.
		/// In most cases, binders will execute driggess on a private trigger
		/// object that's passed to a 'triggeractor'. Generally, this private
		/// trigger will wrap a command binding. But this isn't required. It is
		/// possible to wrap other things inside a trigger for use in special cases.
		/// That said, it is also possible to execute a trigger directly. However, this
		/// is NOT recommended except in the case of a special trigger wrapping something
		/// other than a command binding.
		/// </summary>
		/// <param name="data">Data.</param>
		bool Trigger<T> (object data);
		/// <summary>
		/// This non-generic form takes the key as an object, for callers without a compile-time
		/// type; both forms return a bool.
		/// </summary>
		bool Trigger(object key, object data);
	}
}
