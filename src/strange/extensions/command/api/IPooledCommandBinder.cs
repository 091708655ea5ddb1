using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	/// Defines the methods used by Commands that can be pooled
	public interface IPooledCommandBinder
	{
		/// <summary>
		/// The method is generic per call, so callers name the command type T whose pool they want.
		/// </summary>
		Pool<T> GetPool<T> ();
		bool usePooling { get; set; }
	}
}
