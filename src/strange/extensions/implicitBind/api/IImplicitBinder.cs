namespace strange.extensions.implicitBind.api
{
	/// <summary>
	/// IImplicitBinder is implemented by implicit binders.
	/// </summary>
	public interface IImplicitBinder
	{
		/// <summary>
		/// Perform the scan for IImplicitBind annotation. Using namespaces non-NULL limits the scan
		/// to the passed namespaces.
		/// </summary>
		/// <param name="usingNamespaces">Using namespaces.</param>
		void ScanForAnnotatedClasses(string[] usingNamespaces);
	}
}
