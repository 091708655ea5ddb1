namespace com.bribevex.Common
{
	/// <summary>
	/// Both methods return object, so callers must cast the result back to its type.
	/// </summary>
	public interface ICopyInterface
	{
		/// <summary>
		/// 不会拷贝每个成员中可能包含的对其他对象的引用
		/// </summary>
		/// <returns></returns>
		object ShallowCopy();

		/// <summary>
		/// 会同时拷贝每个成员中可能包含的对其他对象的引用
		/// </summary>
		/// <returns></returns>
		object DeepCopy();
	}
}
