namespace com.bribevex.Common
{
	/// <summary>
	/// Login is 1 here but 2 in SceneId, so do not cast between the two enums.
	/// </summary>
	public enum SceneType
	{
        Game,           // 局内
		Login,			// 登陆
        SceneLoader,    // 过场
        Hall,           // 大厅
        Combat,         // 战斗
    }
}
