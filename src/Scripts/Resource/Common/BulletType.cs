namespace com.bribevex.Common
{
	public enum BulletType
	{
		Single = 0,
        Double,
        Laser,
        Ball,
	}
}
