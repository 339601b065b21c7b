/*
 * One goods row of the shop list: InitData fills in the name, amount, currency icon and price from
 * a config entry found by the goods id, and swaps between the buy and already-bought buttons.
 */
using UnityEngine;


public class MydravivoGoodsItem : MonoBehaviour
{
    public UILabel goodsNameLabel;          //商品名称
    public UISprite goodsIconSp;            //商品图片
    public UILabel goodsNumLabel;           //商品数量
    public UISprite costTypeIconSp;         //消耗的货币类型
    public UILabel priceLabel;              //商品价格
    public UIButton buyButton;              //购买按钮
    public UIButton AlreadyBuyBtn;          //已购买按钮


    private MydravivoDataByServer _data;

    public MydravivoDataByServer data { get { return _data; } }

    public delegate void OnCallBack(int goodsId);
    public OnCallBack Callback = null;

    void Start()
    {
        // Only the buy button is wired, and a click sends mydravivoGoodsId to Callback.
        UIEventListener.Get(buyButton.gameObject).onClick = OnClick;
    }

    /// <summary>
    /// Read from XmlsManager when the component object is created, so the config manager must be
    /// ready by then.
    /// </summary>
    private MydravivoShopXTToData xmlData = XmlsManager.Inst._mydravivoShopXTToData;
    
    

    public void InitData(MydravivoDataByServer dataInfo)
    {
        Debug.Log("dataInfo.isBuy----------- " + dataInfo.isBuy);
        // The config is keyed by the goods id as a string, and the result is used without a null
        // check, so the id must exist there.
        MydravivoShopData _shopData = xmlData.getDataByItemId(dataInfo.mydravivoGoodsId.ToString());
        _data = dataInfo;
        goodsNameLabel.text = _shopData.name;
        goodsNumLabel.text = "x" + _shopData.combinum;
       
        costTypeIconSp.spriteName = GetMoneyTypeIcon(_shopData.buypay);
       
        // The price shown is the server's total price, not a config value.
        priceLabel.text = _data.mydravivoTotalPrices + string.Empty;

        // An isBuy of 0 shows the buy button; any other value shows the already-bought one.
        if (dataInfo.isBuy == 0)
        {
            buyButton.gameObject.SetActive(true);
            AlreadyBuyBtn.gameObject.SetActive(false);
        }
        else
        {
            buyButton.gameObject.SetActive(false);
            AlreadyBuyBtn.gameObject.SetActive(true);
        }
    }

    private void OnClick(GameObject gameObj)
    {
        if (Callback != null)
        {
            Callback(data.mydravivoGoodsId);
        }
    }
    //显示购买商品的货币类型
    private string GetMoneyTypeIcon(string moneyType)
    {
        string iconName = string.Empty;
        switch (moneyType)
        {
            // Codes "1", "2" and "3" map to coin, diamond and honor icons, and any other code
            // gives an empty sprite name.
            case "1": iconName = "icon_coins"; break;
            case "2": iconName = "icon_diamond"; break;
            case "3": iconName = "icon_honor"; break;
        }
        return iconName;
    }
}
