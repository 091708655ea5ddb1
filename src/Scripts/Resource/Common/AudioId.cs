namespace com.bribevex.Common
{
	// WARNING: 策划使用的 csv 中有对累加的枚举做 i 操作的地方，这里应该遵循
	// 排序方式为 bgm -> other -> battle，但是需要在尾部添加枚举超过 10w 范围
	// 的音效 Id
	public enum AudioId
	{ 
		// 音乐
		Bgm							= 100000,
		
		// 其他
		Button						= 200000,
		/// <summary>
		/// Each sound after Button is one above the previous, so the data tables can reach any of
		/// them by counting up from 200000. Keep this run without gaps.
		/// </summary>
		BuyTank						= 200001,
		Attack						= 200002,
        TankHeCheng                 = 200003,
        CoinGet                     = 200004,
        Close                       = 200005,
		GameWin						= 200006,
        GameLose                    = 200007,
        Hammer                      = 200008,
        DoorDown                    = 200009,
        DoorUp                      = 200010,
        JidiWin                     = 200011,
        JidiLose                    = 200012,
        /// <summary>
        /// The next sound in this block would be 200014. Red-packet sounds start a separate block
        /// at 300000.
        /// </summary>
        Warning                     = 200013,

        // 红包音效
        HongBaoLaiLa                = 300000,
	}
}
