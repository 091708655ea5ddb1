/*
 * Exposes player statistics for activities, most of them read live from other singletons,
 * alongside a few stored fields. Several properties have empty setters, so assignments to them are
 * discarded and reads always reflect the source model. Setting TotalAdsWatched also triggers a
 * ServerGift red-dot refresh and saves ActivityModel.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.Game.Tower;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    public class GameDetailData
    {
        /// <summary>
        /// The setter is empty, so any write, for example from a deserializer, is dropped; reads
        /// always come from RedPacketModel.
        /// </summary>
        public float RedpacketMoney { get => Singleton<RedPacketModel>.Instance.PlayerMoney;set { } }
        public int GameLevel { get => Singleton<TowerModel>.Instance.TablePassLevel.bigPassId; set { } }
        public int totalAdsWatched;
        /// <summary>
        /// Every assignment dispatches the refresh and saves, even when the value is unchanged.
        /// </summary>
        public int TotalAdsWatched { get => totalAdsWatched; set { totalAdsWatched = value; 
                                                                    Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
                                                                    Singleton<ActivityModel>.Instance.SaveData();} }
        public long createTime;
        /// <summary>
        /// Setting the creation time also moves lastSaveTime to the same value.
        /// </summary>
        public long CreateTime { get => createTime; set { createTime = value; lastSaveTime = value; } }
        public int TankLevel { get => Singleton<TowerModel>.Instance.playerInfo.topData.level; }
        /// <summary>
        /// Sums every purchase count: shopBuyNum entries of 2, 0 and 3 give 5, and an empty
        /// collection gives 0.
        /// </summary>
        public int CoinTime 
        { 
            get 
            { 
                var totalTime = 0;
                foreach(var timeCount in Singleton<TowerModel>.Instance.playerInfo.shopBuyNum)
                {
                    totalTime += timeCount;
                }
                return totalTime;
            } 
        }
        public long lastSaveTime;
        public int lastTipActivityID;

        public string PlayerId { get => ""; }
        public string UserId { get => MessageManager.Instance.PlayerId; }
        public string ServerUrl { get => MessageManager.Instance.Url; }
    }
}
