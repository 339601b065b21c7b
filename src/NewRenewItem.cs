/*
 * Shows one renewal option in a buy panel. Init stores the ShopData and the panel, shows the price
 * and the duration icon, and picks a currency icon by BuyType: 2 diamond, 1 gold coin, 3 honor.
 * Any other BuyType keeps the previous sprite. Clicking stores this option's shop id as the
 * panel's selected renewal.
 */
using UnityEngine;
using Combat;

public class NewRenewItem : MonoBehaviour
{
    public UISprite TimeIcon;
    public UILabel PriceLabel;
    public UISprite CoinSprite;

    private BuyGoodsPanel _panel;
    private ShopData _data;
    public ShopData Data
    {
        get
        {
            return _data;
        }
    }
    private int shopId;

    public void Init(ShopData data, BuyGoodsPanel Panel)
    {
        _data = data;
        _panel = Panel;
        shopId = data.ShopID;
        SetTimeIcon();
        PriceLabel.text = data.CurBuyPrice.ToString();

        if (data.BuyType == 2)
        {
            CoinSprite.spriteName = "comm_1_icon_diamond_s";
            CoinSprite.SetDimensions(26, 26);
        }
        else if (data.BuyType == 1)
        {
            CoinSprite.spriteName = "comm_1_icon_goldcoin_s";
            CoinSprite.SetDimensions(26,26);
        }
        else if (data.BuyType == 3)
        {
            CoinSprite.spriteName = "comm_1_icon_honor";
            CoinSprite.SetDimensions(26, 30);
        }
        // Puts the currency icon left of the price text, offset by the text's printed width; a
        // width of 40 gives x = -40 and y = 2.
        CoinSprite.transform.localPosition = new Vector3(-1.0f * PriceLabel.printedSize.x, 2, 0);
    }

    void SetTimeIcon()
    {
        // The duration text comes from the item count and the item's weaponsoft; only three texts
        // have a sprite, and any other clears the icon.
        Uibase item = VirtualData.Inst.GetLocalEquipItem(_data.ItemID);
        string timetype = UITools.ParseDataToTimes(_data.ItemCount, item.weaponsoft);
        switch (timetype)
        {
            case "7天":
                TimeIcon.spriteName = "comm_1_word_7day";
                break;
            case "30天":
                TimeIcon.spriteName = "comm_1_word_30day";
                break;
            case "永久":
                TimeIcon.spriteName = "comm_1_word_forever";
                break;
            default:
                TimeIcon.spriteName = string.Empty;
                break;
        }
    }

    public void RenewItemClick()
    {
        _panel.CurSelectRenewId = shopId;
    }

}
