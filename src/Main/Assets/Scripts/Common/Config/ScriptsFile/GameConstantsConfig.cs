using com.bribevex.Common.DataPacker;
using com.bribevex.Common.Structs;
using com.bribevex.Common.Draw;
using UnityEngine;

namespace com.bribevex.Common
{
    // Assets/Resources/configs/game_constants.json
    public class GameConstantsConfig : JsonData
    {
        public int PHONE_FRAGMENT_EXCHANGE_MAX_NUM; //PHONE_FRAGMENT_EXCHANGE_MAX_NUM	
        public int RED_PACKET_FRAGMENT_EXCHANGE_MAX_NUM; //RED_PACKET_FRAGMENT_EXCHANGE_MAX_NUM	
        public int PHONE_EVERYDAY_LUCK_DRAW_NUM_MAX; //PHONE_EVERYDAY_LUCK_DRAW_NUM_MAX	
        public int PHONE_EVERYDAY_FREE_CHANCE_NUM; //PHONE_EVERYDAY_FREE_CHANCE_NUM	
        public int PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX; //PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX	
        public int PHONE_EVERYDAY_OPEN_RED_PACKET_NUM; //PHONE_EVERYDAY_OPEN_RED_PACKET_NUM	
        public int PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX; //PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX	
        public int TOWER_H_COUNHT;
        public int TOWER_V_COUNHT;
        public int MONSTER_CD; //MONSTER_CD	
        public int DROP_CD; //DROP_CD	
        public int FREE_TANK_NUM; //FREE_TANK_NUM	
        public int FREE_TANK_CD; //FREE_TANK_CD	
        public int DROP_COIN_MAX; //DROP_COIN_MAX	
        public int DROP_COIN_MIN; //DROP_COIN_MIN	
        public int JIASU_TIME; //JIASU_TIME	
        public int JIASU_CD; //JIASU_CD
        public float JIASU_COIN; //JIASU_COIN	
        public float JIASU_VIDEO; //JIASU_VIDEO	
        public float JIASU_COIN_RATIO; //JIASU_COIN_RATIO	
        public int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME; //EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME	
        public int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM; //EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM	
        public int SERVER_GIFT_ACTIVITY_TIME; //SERVER_GIFT_ACTIVITY_TIME	
        public int NEWER_AWARD_KAI_JIANG_TIME;
        public int NEWER_AWARD_ACTIVITY_TIME;
        public int SERVER_GIFT_OPEN_LEVEL;
        public string CASH_OUT_MONEY_GEAR_NUM;
        public int QUICK_CASH_MONEY_INVITE_FRIENDS_NUM; //QUICK_CASH_MONEY_INVITE_FRIENDS_NUM	
        public int QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM; //QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM	
        public int RED_PACKET_CASH_MONEY_MAX; //RED_PACKET_CASH_MONEY_MAX	
        public int SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM; //SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM	
        public int SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX; //SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX	
        public int TURNTABLE_REWARD_DRAWTIMES; //TURNTABLE_REWARD_DRAWTIMES	
        public int TURNTABLE_REWARD_GOLD; //TURNTABLE_REWARD_GOLD	
        public int TURNTABLE_TIME_LIMIT; //TURNTABLE_TIME_LIMIT	
        public int USER_COIN; //USER_COIN	
        public int DAILY_COIN_TIME_LIMIT; //DAILY_COIN_TIME_LIMIT	
        public int MORE_COIN_TIME_LIMIT; //MORE_COIN_TIME_LIMIT	
        public int ACT_RED_PACKET_CASH_MONEY_MAX; //ACT_RED_PACKET_CASH_MONEY_MAX	
        public int CRT_DROP_RED_PACKET_MAX_LIMIT; //CRT_DROP_RED_PACKET_MAX_LIMIT	
        public int GET_COIN; //GET_COIN	
        public float PHONE_COIN; //PHONE_COIN	
    }
}
