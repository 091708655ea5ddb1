/*
 * Enumerates bullet kinds, where Bullet and Fire alias Single and Double.
 */
namespace com.bribevex.Common
{
	public enum BulletType
	{
		Single = 0,
        Double,
        Laser,
        Ball,
        Bullet = Single,// 单发子弹（炮塔攻击缩放用）
        Fire = Double,// 双发炮火
	}
}
