/*
 * Scroll list of the tank shop. It shows one ShopElementView per tank level, from 1 up to the
 * player's top tank level, and takes each row's data from TowerModel.TankDataList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class ShopScrollView : UIScrollElementView
    {
        private TankShopUIView shopUIView;

        public ShopScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate) { }

        public void Refresh(TankShopUIView _shopUIView, List<TableTemplateTower> _tankDataList)
        {
            shopUIView = _shopUIView;

            InitUIWrapContent(null, false);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.ShopElementPath;
        }

        /// <summary>
        /// The row count equals the top tank level, so levels above it are not listed.
        /// </summary>
        public override int ElementCount()
        {
            return Singleton<TowerModel>.Instance.GetTopLevelTank();
        }

        public override void OnInitializeElement(GameObject go, int dataIndex)
        {
            base.OnInitializeElement(go, dataIndex);

            // dataIndex is 0-based, so the row gets level dataIndex + 1, matching
            // TankDataList[dataIndex] and the shopBuyNum[level - 1] lookup in ShopElementView.
            AutoInjectUI.TouchAutoInjectUI<ShopElementView>(go).Refresh(shopUIView,Singleton<TowerModel>.Instance.TankDataList[dataIndex], dataIndex + 1);
            
        }
    }
}
