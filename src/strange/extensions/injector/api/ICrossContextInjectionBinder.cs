using strange.framework.api;

namespace strange.extensions.injector.api
{
	/// <summary>
	/// Cross context client must implement this interface to correctly map
	/// a cross-context binding to the appropriate injector. Specifically, you need
	/// to set the 'CrossInjectionBinder' for your client injector to be the 'real'
	/// or 'remote' injector. In most cases an injector will map itself using...
	/// crossContextInjector.CrossInjectionBinder = this;
	/// However, if you want two or more injectors to share the same remote,
	/// that can also be done:
	/// injector1.CrossInjectionBinder = 
	///     crossContextInjector.CrossInjectionBinder = 
	///     injector2.CrossInjectionBinder = this;
	/// </summary>
	public interface ICrossContextInjectionBinder : IInjectionBinder, IInstanceProvider
	{
		/// <summary>
		/// Settable remote binder; giving several injectors the same instance here lets them share
		/// one remote injector, as the summary shows.
		/// </summary>
		IInjectionBinder CrossContextBinder { get; set; }
	}
}
