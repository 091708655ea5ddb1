/*
 * Renders a static tower preview: Init shows the level number and takes the tower and background
 * sprites from the tower table row keyed by that level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class TipTowerElementView : AutoInjectUI
    {

        [AutoUIInject("level/txLevel")]
        public LinkImageText txLevel;

        [AutoUIInject("imgTower")]
        public Image imgTower;

        [AutoUIInject("imgBg")]
        public Image imgBg;


        public void Init(TowerData data)
        {
            txLevel.text = data.level.ToString();
            // The level doubles as the table key, the same way TowerElementView loads its row.
            TableTemplateTower table = ManagerMediator.DataManager.GetTableData<TableTemplateTower>(data.level);
            imgTower.SetSprite(table.towerSprite);
            imgBg.SetSprite(table.bgSprite);
        }
    }
}
