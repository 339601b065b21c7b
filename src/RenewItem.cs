/*
 * One renewal row: it holds its shop entry and labels, and a click makes its shopId the panel's
 * current selection.
 */
using UnityEngine;

public class RenewItem : MonoBehaviour {

    public int shopId;//对应商品ShopID

    public ShopData data;
    public UILabel TimeLabel;
    public UILabel PriceLabel;
    public UISprite CoinSprite;

    [HideInInspector]
    public RenewGoodsPanel Panel;

    public void RenewItemClick()
    {
        Panel.CurSelectRenewId = shopId;
    }
}
