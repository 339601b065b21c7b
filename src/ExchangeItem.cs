/*
 * One row of the exchange list. ExchangePanel passes it an exchange entry and itself, and the row
 * fills its cost and gold labels from localized templates. It then asks the panel for a coin
 * picture sized to the gold amount. Exchange shows a dialog box whose callback builds an exchange
 * request with the player's id and hands it to NetSendExchangeCoin.
 */
using UnityEngine;

public class ExchangeItem : MonoBehaviour
{

    private ExChangeData _exchangeData;
    private GameObject BigCoinPic;
    public UILabel TitleCoinLabel;
    public UILabel CostDiamondLabel;

    private ExchangePanel _exchangePanel;


    /// <summary>
    /// The panel must be stored before UpdateBigCoinDisplay runs, because that method creates the
    /// picture through it.
    /// </summary>
    public void UpdateData(ExChangeData exchangeData, ExchangePanel exchangePanel)
    {
        this._exchangeData = exchangeData;
        this._exchangePanel = exchangePanel;
        string text = LanguageManager.GetText("WINEXCHANGE_TIPS_1");
        this.CostDiamondLabel.text = string.Format(text, this._exchangeData.Diamond.ToString());
        text = LanguageManager.GetText("WINEXCHANGE_TIPS_2");
        this.TitleCoinLabel.text = string.Format(text, exchangeData.Gold.ToString());
        this.UpdateBigCoinDisplay(exchangeData.Gold);
    }

    public void Exchange()
    {
        string text = LanguageManager.GetText("WINEXCHANGE_TIPS_3");
        string message = string.Format(text, this._exchangeData.Diamond.ToString(), this._exchangeData.Gold.ToString());
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
		{
			message,
			this._exchangeData.Id
		}, new Callback<object>(this.ExchangeCallback), null);
    }

    /// <summary>
    /// Gold thresholds pick the picture index: up to 2000 gives 0, up to 12500 gives 1, up to 75000
    /// gives 2, up to 175000 gives 3, and anything larger gives 4. For example, 50000 gold gives
    /// index 2. Any earlier picture is destroyed first, so repeated updates keep only one.
    /// </summary>
    private void UpdateBigCoinDisplay(int coinNumber)
    {
        if (this.BigCoinPic != null)
        {
            Object.Destroy(this.BigCoinPic.gameObject);
        }
        if (coinNumber <= 2000)
        {
            this.BigCoinPic = this._exchangePanel.CreateBigCoin(0);
        }
        else if (coinNumber <= 12500)
        {
            this.BigCoinPic = this._exchangePanel.CreateBigCoin(1);
        }
        else if (coinNumber <= 75000)
        {
            this.BigCoinPic = this._exchangePanel.CreateBigCoin(2);
        }
        else if (coinNumber <= 175000)
        {
            this.BigCoinPic = this._exchangePanel.CreateBigCoin(3);
        }
        else
        {
            this.BigCoinPic = this._exchangePanel.CreateBigCoin(4);
        }
        this.BigCoinPic.transform.parent = base.transform;
        this.BigCoinPic.transform.localPosition = new Vector3(0f, 76f, 0f);
        this.BigCoinPic.gameObject.SetActive(true);
    }

    /// <summary>
    /// The callback parameter is unboxed as an int and used as the shop id, so it must arrive as a
    /// boxed int.
    /// </summary>
    private void ExchangeCallback(object param)
    {
        int shopId = (int)param;
        // request
        ReqSendExchangeCoin req = new ReqSendExchangeCoin()
        {
            UserId = GameProData.Inst().player.me.playerID,
            ShopId = shopId
        };
        new NetSendExchangeCoin(req);
    }

}
