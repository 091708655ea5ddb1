/*
 * Fills one reward slot of the turntable from a table row: its rotation, name, count text and item
 * icon.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.Context.Game.Tower;
using static com.bribevex.ManagerMediator;
using com.bribevex.SDK;
using UnityEngine.UI;

public class RewardElement : MonoBehaviour
{
    [SerializeField]
    private Image BgImg;
    [SerializeField]
    private Image iconImg;
    [SerializeField]
    private Text nameTxt;
    [SerializeField]
    private Text numTxt;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void InitializeView(TableTemplateTurntable baseData , Vector3 rotateAngle)
    {
        // The item type sets the count text. Red packets show none. Gold multiplies the count by
        // the tower's CrtTopBaseReward, so count 2 with a reward of 500 shows "X" plus
        // ToLargeNum(1000). Other items show "X" and the raw count.
        ItemType type = TurnTableUIView.GetTypeByID(baseData.itemId);
        transform.eulerAngles = rotateAngle;
        // Resetting the anchored position keeps every slot on the parent's anchor, so only the
        // rotation places it.
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        nameTxt.text = baseData.itemName;
        if (type == ItemType.REDPACKET)
        {
            numTxt.text = "";
        }
        else if (type == ItemType.GOLD)
        {
            numTxt.text = "X" + StringUtils.ToLargeNum(baseData.count * Singleton<TowerModel>.Instance.CrtTopBaseReward);
        }
        else
        {
            numTxt.text = "X" + baseData.count.ToString();
        }
        RSpriteLoader.SetSprite(iconImg , GetSpriteId(baseData.itemId), false, null);
    }

    /// <summary>
    /// Looks up the item row by id and returns its large sprite for the icon.
    /// </summary>
    SpriteId GetSpriteId(int id)
    {
        var itemData = com.bribevex.ManagerMediator.DataManager.GetTableData<TableTemplateItem>(id);
        return itemData.BigSpriteId;
    }
}
