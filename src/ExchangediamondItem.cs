/*
 * Shows one purchasable pay-table entry inside the exchange panel and starts its purchase.
 * ExchangediamondPanel calls Init with the entry and itself. Init resolves the country-specific
 * price record into _globalpay, fills the labels, then runs Refresh and builds the icon from the
 * panel's templates. A click opens a confirmation dialog, and its callback passes the price record
 * to the platform payment call. Entry id 1001 takes a separate branch: it shows a description
 * instead of a diamond count and never gets the double tip.
 */
using System;
using UnityEngine;

public class ExchangediamondItem : MonoBehaviour
{
    private Globalpay _globalpay;
    private Pay _exchangeData;
    private GameObject BigCoinPic;
    public UIButton ExchangeButton;
    public UILabel PriceLabel;
    public UILabel DiamondLabel;
	public UILabel ItemDesLbl;
    public UISprite DiamondBgSpr;

    public UILabel DesLabel;

    public UISprite DoubleTip;

	private ExchangediamondPanel _exchangePanel;
    public Pay ExChangeDiamondData
    {
        get
        {
            return _exchangeData;
        }
        set
        {
            _exchangeData = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(ExchangeButton.gameObject).onClick = OnExchangeBtnClick;
    }

    public void Init(Pay exchangeData, ExchangediamondPanel exchangePanel)
    {
        _exchangeData = exchangeData;
		_exchangePanel = exchangePanel;
        // _globalpay is the price record that all later steps read: the price text, the diamond
        // count, the discount, and the amount and currency for payment.
        _globalpay = UITools.GetCountryGlobalPay(_exchangeData);
        PriceLabel.text = UITools.GetCountryPay(_globalpay);
        if (_exchangeData.id == 1001)
        {
            DesLabel.gameObject.SetActive(true);
            DiamondBgSpr.width = 128;
			ItemDesLbl.gameObject.SetActive(true);
			DiamondLabel.gameObject.SetActive(false);
			ItemDesLbl.text = LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_NOTACTIVITY);
        }
        else
        {
            DesLabel.gameObject.SetActive(false);
			ItemDesLbl.gameObject.SetActive(false);
			DiamondLabel.gameObject.SetActive(true);
            // Example: diamond 500 with discount 0 shows "x500". With a positive discount, the
            // localized format receives both the diamond count and the discount instead.
            string diamondText = "x" + _globalpay.diamond;
            if (_globalpay.discount > 0)
            {
                diamondText = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_DIAMONDNUM), _globalpay.diamond, _globalpay.discount);
            }
            DiamondLabel.text = diamondText;
        }
        Refresh();
        UpdateBigCoinDisplay(exchangeData);
    }

    public void Refresh()
    {
        // Only non-1001 entries with a DoubleTip assigned are touched. The panel calls this again
        // for every RefreshDiamondItem broadcast, after CheckDouble has recorded ids with
        // SetExchangeDouble.
        if (_exchangeData.id != 1001 && DoubleTip != null)
        {
            if (ProxyPlayer.Instance.HasExchangeDouble(_exchangeData.id))
            {
                DoubleTip.spriteName = "mult_icon_double_cz";
                DoubleTip.MakePixelPerfect();
                DoubleTip.gameObject.SetActive(true);
            }
            else
            {
                DoubleTip.gameObject.SetActive(false);
            }
        }
    }

    public void OnExchangeBtnClick(GameObject clickObj)
    {
        // Outside normal mode no purchase dialog opens. Confirming calls VRchange, which only
        // switches back to normal mode, so the player must click again.
        if (VRManager._Mode != EVRMode.Normal)
        {
            //添加VR模式切回传统模式的提示080325
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_VRNOTSUPPORT)}, VRchange, null);
        }
        else
        {

            string boxContent = string.Empty;

            if (_exchangeData.id == 1001)
            {
                boxContent = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_BUYPROP), UITools.GetCountryPay(_globalpay));
            }
            else
            {
                boxContent = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_BUYDIAMOND), UITools.GetCountryPay(_globalpay), _globalpay.diamond.ToString());
            }

            // ExchangeCallback casts its param to int and pays only when it equals this item's id.
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { boxContent, _exchangeData.id }, ExchangeCallback, null);
        }
    }

    private void UpdateBigCoinDisplay(Pay exchangeData)
    {
        // The previous icon instance is destroyed first, so repeated Init calls leave only one.
        if (BigCoinPic != null)
            Destroy(BigCoinPic.gameObject);

        BigCoinPic = _exchangePanel.CreateBigCoin(exchangeData.icon);

        BigCoinPic.transform.parent = this.transform;
        BigCoinPic.transform.localPosition = Vector3.zero;
        BigCoinPic.gameObject.SetActive(true);
        // Passing true includes inactive children, so hidden sprites that lack an atlas also get
        // one by sprite name.
        UISprite[] bigCoinSprs = BigCoinPic.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite sprite in bigCoinSprs)
        {
            if (sprite.atlas == null)
            {
                sprite.atlas = UITools.UpdateAtlas(sprite.spriteName);
            }
        }
    }

    private void ExchangeCallback(object param)
    {
        int exchangeId = (int)param;
        if (_exchangeData != null && exchangeId == _exchangeData.id)
        {
            // The id, name and description come from the pay entry. The money, id and upper-cased
            // currency come from the country record.
            PhonePlatformEvent.PlatformPay(exchangeId.ToString(), _exchangeData.name, _exchangeData.des, _globalpay.money.ToString(), 0, 1, string.Empty, GameConstData.rate, VersionParameter.updatetxt.ToString(), _globalpay.id, _globalpay.currency.ToUpper());
        }
    }

    private void VRchange(object param)
    {
        VRManager.VrUIMainMenu.ToNormalMode();
    }
}
