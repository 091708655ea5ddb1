/*
 * Fills the labels of the big-level change banner with the level number and a tower-floor count.
 * The count is shown either as an increase or as a total, using localized text templates.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class BigLevelChangeElementView : AutoInjectUI
    {
        [AutoUIInject("Panel/imgLevel/txSection")]
        public LinkImageText txSection;
        [AutoUIInject("Panel/imgLevel/txTwrCount")]
        public LinkImageText txTwrCount;
        
        public void Init(int bigLevel, int twrFloorCount, bool isAdd)
        {
            txSection.text = ManagerMediator.TextDict.GetString(TextDictType.OpenNewLevel, bigLevel);
            // When isAdd is true, the count is formatted with the TankPosPlus template; otherwise
            // it uses TankPosNum. Both receive the same twrFloorCount.
            if (isAdd)
            {
                txTwrCount.text = ManagerMediator.TextDict.GetString(TextDictType.TankPosPlus, twrFloorCount);
            }
            else
            {
                txTwrCount.text = ManagerMediator.TextDict.GetString(TextDictType.TankPosNum, twrFloorCount);
            }
        }
    }
}
