namespace com.bribevex.Common
{
	/// <summary>
	/// 格子类型定义
	/// </summary>
	public enum FloorType
	{
		/// <summary>
		/// 0：无特殊类型
		/// </summary>
		TypeLess = 0,		//无特殊类型

		/// <summary>
		/// 1：防御塔
		/// </summary>
		Tower = 1,			//防御塔
		/// <summary>
		/// 2：道路，敌方走的地方
		/// </summary>
		Road = 2,			//道路，敌方走的地方
		/// <summary>
		/// 3：装饰，防御塔和怪物都不能走
		/// </summary>
		decorate = 3,		//装饰，防御塔和怪物都不能走
		/// <summary>
		/// 4：出生点
		/// </summary>
		Born = 4,			//出生点
		/// <summary>
		/// 5：终点
		/// </summary>
		Dest = 5,			//终点
	}
}
