/*
 * Fills an item detail popup for a consumable or a piece of equipment. It can also show a shop
 * price with a currency icon, and it shrinks the icon for armour and one named sprite. Data comes
 * from the prop or equip dictionary by id, or, with bLocalId, from a newly built object whose
 * count label is hidden. Closing only deactivates the panel, so Show can reuse it.
 */
using UnityEngine;

/// <summary>
/// 物品信息面板
/// </summary>
public class ItemInfoPanel : MonoBehaviour {
    public UILabel NameLbl;
    public UILabel DescLbl;
    public UISprite QualityBg;
    public UILabel PriceLabel;
    public UISprite WeaponTypeIcon;
    public UISprite CoinIcon;
    public GameObject ItemIconRoot;
    public UISprite ItemIcon;
    public UILabel ItemCount;
    public GameObject CloseBtn;

	// Use this for initialization
	void Start () {
        // CloseBtn deactivates this object rather than destroying it.
        UIEventListener.Get(CloseBtn).onClick = (btn)=>{
            this.gameObject.SetActive(false);
        };
	}

    public void Show(WeaponType type,int id, bool bLocalId = false, ShopData shopData = null)
    {
        string sprite = string.Empty;
        switch(type)
        {
            case WeaponType.item:
                DataItemForProp item = null;
                if (bLocalId)
                {
                    // The id is not looked up here; a new item is shown with durability set to
                    // 10000.
                    item = new DataItemForProp();
                    item.curItemData.curDurability = 10000;
                    ItemCount.gameObject.SetActive(false);
                }
                else 
                {
                    item = GameProData.Inst().ItemsDataManager.propDictionary[id];
                    ItemCount.gameObject.SetActive(true);
                }
                sprite = item.curItemData.spriteName;
                ItemIcon.spriteName = item.curItemData.spriteName;
                ItemIcon.atlas = UITools.UpdateAtlas(ItemIcon.spriteName);
                ItemIcon.MakePixelPerfect();
                NameLbl.text = item.curItemData.name;
                DescLbl.text = item.curItemData.description;
                QualityBg.spriteName = UIHandle.GetWeaponQualityTitleColor(item.curItemData.quality);
                // A stored number of 0 displays as "X1"; e.g. 5 displays "X5".
                if (item.curItemData.number == 0)
                {
                    ItemCount.text = "X1";
                }
                else
                    ItemCount.text ="X"+item.curItemData.number.ToString();
                break;
            // All four equipment types share one branch reading equipDictionary. Any other type
            // leaves sprite empty and the widgets unchanged.
            case WeaponType.Gun:
            case WeaponType.Melee:
            case WeaponType.Bomb:
            case WeaponType.Armor:
                DataItemForEquip equip = null;
                if (bLocalId)
                {
                    equip = new DataItemForEquip();
                    equip.curItemData.curDurability = 10000;
                    ItemCount.gameObject.SetActive(false);
                }
                else
                {
                    equip = GameProData.Inst().ItemsDataManager.equipDictionary[id];
                    ItemCount.gameObject.SetActive(true);
                }
                sprite = equip.curItemData.spriteName;
                ItemIcon.spriteName = equip.curItemData.spriteName;
                ItemIcon.atlas = UITools.UpdateAtlas(ItemIcon.spriteName);
                NameLbl.text = equip.curItemData.name;
                DescLbl.text = equip.curItemData.description;
                QualityBg.spriteName = UIHandle.GetWeaponQualityTitleColor(equip.curItemData.quality);
                ItemIcon.MakePixelPerfect();
                if (equip.curItemData.number == 0)
                {
                    ItemCount.text = "X1";
                }
                else
                    ItemCount.text ="X"+equip.curItemData.number.ToString();
                break;
        }
        // Without shopData the price label keeps its previous visibility. BuyType 1, 2 and 3 pick
        // a gold coin, diamond or honour icon, each with its own size; other types keep the old
        // sprite.
        if (shopData != null)
        {
            PriceLabel.gameObject.SetActive(true);
            PriceLabel.text = shopData.BuyPrice.ToString();
            if (shopData.BuyType == 1)
            {
                CoinIcon.spriteName = "comm_1_icon_goldcoin_s";
                CoinIcon.SetDimensions(22, 26);
            }
            else if (shopData.BuyType == 2)
            {
                CoinIcon.spriteName = "comm_1_icon_diamond_s";
                CoinIcon.SetDimensions(26, 26);
            }
            else if (shopData.BuyType == 3)
            {
                CoinIcon.spriteName = "comm_1_icon_honor";
                CoinIcon.SetDimensions(26, 30);
            }
            // Places the icon left of the price by its printed width plus 12; e.g. a 40-wide price
            // puts the icon at x = -52.
            CoinIcon.transform.localPosition = new Vector3(-PriceLabel.printedSize.x - 12, 0, 0);
        }
        if (ItemIconRoot != null)
        {
            // Armour, or the one sprite name read in the switch, scales to 0.8; everything else
            // uses 1.
            if (type == WeaponType.Armor || sprite == "wpon_2_rpg")
            {
                ItemIconRoot.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                ItemIconRoot.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }
}
