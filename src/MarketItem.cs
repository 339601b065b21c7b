/*
 * Shows one black-market offer, diamond or RMB, from a Market config row. SetData looks up the
 * reward item by id and fills its name, icon and quality background, then fills the
 * currency-specific prices, progress and button text. The RMB offer compares recharge totals in
 * units of 100 and draws a progress bar; the diamond offer shows the original and discounted
 * prices. Clicks are routed by the button's name, so the button must be named "BuyDiamond" or
 * "BuyRmb". The parameter passed to SetData is the server's bought flag for that offer.
 */
using UnityEngine;

public class MarketItem : MonoBehaviour
{
    public UISprite background;
    public GameObject buyBtn;
    public UILabel buyLab;
    public UILabel nameLab;
    public UILabel discountTimeLab;
    public UILabel timeLab;
    public UILabel numLab;
    public UISprite itemIcon;
    public UISprite specialIcon;
    public UISprite CostTypeIcon;
    public UISprite CostEffect;
    public UISprite CostTypeMiniIcon;
    public UILabel originalPrice;
    public UILabel price;
    public UILabel infoLab;
    public UILabel buyConditionsValue;
    public UISprite progress;
    private Market _vData;
    /// <summary>
    /// Full progress bar width in pixels, captured on the first RMB update; -1 means it is not
    /// captured yet.
    /// </summary>
    private int _progressFullWidth = -1;

    private void Start()
    {
        // Added in Start and removed in OnDestroy, so the handler lasts as long as the object.
        UIEventListener.Get(buyBtn).onClick += OnClick;
    }

    private void OnDestroy()
    {
        UIEventListener.Get(buyBtn).onClick -= OnClick;
    }

    public void SetData(Market vData, bool isRmb, int parameter)
    {
        _vData = vData;
        // A null row leaves the previous display unchanged.
        if (_vData == null)
            return;

        int itemId = 0;

        if (isRmb)
        {
            UITools.ParseDataToTimes(_vData.rmbweponnum, discountTimeLab);
            itemId = _vData.rmbwepon;
        }
        else
        {
            UITools.ParseDataToTimes(_vData.dimerponnum, discountTimeLab);
            itemId = _vData.dimerpon;
        }

        Uibase temp = new Uibase();
        EquipTool.GetUIBaseByID(itemId, ref temp);
        nameLab.text = UITools.ChangeLblTextRGB(temp.quality, temp.name);
        itemIcon.spriteName = temp.spriteid;
        itemIcon.atlas = UITools.UpdateAtlas(temp.spriteid);
        itemIcon.MakePixelPerfect();
        background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(temp.quality);

        // parameter 0 gives the normal tint; any other value gives the dark tint.
        OnChangeBtnUse(buyBtn, parameter);

        if (isRmb)
            UpdateRmbTypeData(parameter);
        else
            UpdateDimondTypeData(parameter);
    }

    private void UpdateDimondTypeData(int parameter)
    {
        originalPrice.text = _vData.nodiscount.ToString();
        price.text = _vData.dimprice.ToString();

        // parameter 1 selects the WINBLACKMARKET_BUYING text; any other value selects the buy
        // text.
        buyLab.text = parameter == 1 ? LanguageManager.GetText(LanguageKey.WINBLACKMARKET_BUYING) : LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_BUY);

        // A zero original price hides the cost icon, the effect and the original price. Otherwise
        // the effect is widened to span the icon and the price label.
        if (_vData.nodiscount == 0)
        {
            CostTypeIcon.gameObject.SetActive(false);
            CostEffect.gameObject.SetActive(false);
            originalPrice.gameObject.SetActive(false);
        }
        else
        {
            CostEffect.width = CostTypeIcon.width + originalPrice.width;
        }
    }

    private void UpdateRmbTypeData(int parameter)
    {
        // Both totals use integer division by 100. For example, money 3000 and buyCount 1250 give
        // 30 and 12.
        int needBuyCount = _vData.money / 100;
        int curBuyCount = GameProData.Inst().marketServerData.buyCount / 100;

        infoLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINBLACKMARKET_CHONG_ZHI_INFO),needBuyCount);

        string curBuyCountValue = string.Empty;

        if (curBuyCount < needBuyCount)
        {
            curBuyCountValue = "[00a8ff]" + curBuyCount + "[-]/[ffffff]" + needBuyCount + "[-]";
        }
        else
        {
            curBuyCountValue = "[ffc000]" + curBuyCount + "/" + needBuyCount + "[-]";
        }
        buyConditionsValue.text = string.Format(LanguageManager.GetText("WINBLACKMARKET_CHONG_ZHI_JINDU"), curBuyCountValue);


        // 进度条
        float scale = (float)curBuyCount / needBuyCount;
        if (scale > 1)
            scale = 1;
        // Scales the full sprite width captured on first use, so repeated calls give the same
        // result; e.g. 200 px at 0.5 gives 100 each time.
        if (_progressFullWidth < 0)
            _progressFullWidth = progress.width;
        int width = _progressFullWidth;
        // A zero ratio hides the bar instead of drawing it at zero width.
        progress.gameObject.SetActive(scale == 0 ? false : true);
        progress.width = (int)(width * scale);

        UISprite sp = buyBtn.GetComponent<UISprite>();
        if (sp != null)
        {
            // The button sprite is yellow once the goal is reached and blue while it is short.
            if (curBuyCount >= needBuyCount)
            {
                sp.spriteName = "comm_1_btn_yellow_M";
            }
            else
            {
                sp.spriteName = "comm_1_btn_blue_M";
            }
        }
        
        // Once the goal is reached, the text depends on parameter; before that it is always
        // EXCHANGE_DIAMOND.
        if (curBuyCount >= needBuyCount)
            buyLab.text = parameter == 1 ? LanguageManager.GetText(LanguageKey.ACTIVITYREWARDPANELBASE_REWARD) : LanguageManager.GetText(LanguageKey.WINACTIVITY_05DAY_REWARD);
        else
            buyLab.text = LanguageManager.GetText(LanguageKey.EXCHANGE_DIAMOND);
    }

    private void OnClick(GameObject go)
    {
        switch (go.name)
        {
            case "BuyDiamond":
                OnBuyDiamondBtn();
                break;
            case "BuyRmb":
                OnBuyRmbBtn();
                break;
        }
    }

    private void OnBuyDiamondBtn()
    {
        // When the offer is already bought, a notice is queued and no request is built.
        if (GameProData.Inst().marketServerData.isDiamond == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINBLACKMARKET_BUYING));
            return;
        }


        string priceStr = _vData.dimerpon.ToString().Substring(0, 1);
        Uibase temp = new Uibase();
        EquipTool.GetUIBaseByID(_vData.dimerpon, ref temp);
        var diamond = new NetSendBuyDiamond();
    }

    private void OnBuyRmbBtn()
    {
        int needBuyCount = _vData.money / 100;
        int curBuyCount = GameProData.Inst().marketServerData.buyCount / 100;
        // type 0 means the recharge goal is met; 1 means it is not.
        int type = curBuyCount >= needBuyCount ? 0 : 1;

        if (type == 0)
        {
            if(GameProData.Inst().marketServerData.isBuyRmb == 1)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.ACTIVITYREWARDPANELBASE_REWARD));
                return;
            }
        }
        else
        {
            // Short of the goal, this opens recharge if ProxyPlayer allows it and otherwise queues
            // a notice. In both cases it returns before the claim request.
            if (ProxyPlayer.Instance.ShowRechargeAble())
            {
                UITools.ShowRecharge();
            }
            else
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINBLACKMARKET_CHONG_ZHI_CLOSE));
            }
            return;
        }


        string priceStr = _vData.rmbwepon.ToString().Substring(0, 1);
        Uibase temp = new Uibase();
        EquipTool.GetUIBaseByID(_vData.dimerpon, ref temp);

        // Reached here only when the goal is met and isBuyRmb is not 1.
        SureRmbSend(null);
    }

    private void SureRmbSend(object obj)
    {
        var rmb = new NetSendGetMarketRmbItem();
    }

    /// <summary>
    /// isHide is the bought flag, and only the sprite tint changes.
    /// </summary>
    private void OnChangeBtnUse(GameObject btn, int isHide)
    {
        UISprite sp = btn.GetComponent<UISprite>();
        BoxCollider sprtiteEnable = btn.GetComponent<BoxCollider>();
        if (isHide == 0)
        {
            sp.color = new Color(255, 255, 255);
        }
        else
        {
            sp.color = new Color(0, 0, 0);
        }
    }
}
