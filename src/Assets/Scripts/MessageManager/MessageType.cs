/*
 * Names the protocol actions. Each constant is used as a request's path in the request URL and as
 * a key both for dispatching replies in MessageManager.Update and for registering listeners.
 */
namespace com.bribevex {
	namespace Common
	{
		public class MessageType
		{
			public const string RedPackInfoMessage = "redPackInfo";
			public const string RedPackRandMessage = "redPackRand";
			public const string RedPackGainMessage = "redPackGain";
			public const string RedPackDrawMessage = "redPackDraw";
			public const string RedPackDrawRecordMessage = "redPackDrawRecord";
			
			public const string PhoneInitMessage = "PHONE_INIT_V2";
			public const string PhoneSignMessage = "PHONE_SIGN_V2";
			public const string PhoneDrawMessage = "PHONE_DRAW_V2";
			public const string PhoneAddressMessage = "PHONE_ADDRESS_V2";
			
			public const string NewerAwardMessage = "BEGINNER_DRAW_INFO";
			public const string NewerAwardProgressMessage = "BEGINNER_DRAW";
			public const string NewerAwardRecordMessage = "BEGINNER_DRAW_RECORD";
		}
	}
}
