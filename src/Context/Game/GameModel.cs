using com.bribevex.Common;

namespace com.bribevex.Context.Game
{
	/// <summary>
	/// 数据中心
	/// </summary>
	public class GameModel : Singleton<GameModel>
	{
	}
}
