/*
 * Drives one entry in a recharge list: it lays out price, diamond and card labels from a Pay
 * record and starts the purchase flow on click. Init picks a layout by id, 1004 gets the ad layout
 * and 1001 to 1003 the card layout, and then calls Refresh, which overlays discount and double
 * tips from GameStaticData.RechargeByPhpList. A click either asks to leave VR mode, requests an ad
 * for id 1004, or opens a confirmation dialog whose callback starts platform payment. Init must
 * run before a click, because the click path reads _data and _globalpay.
 */
using UnityEngine;
using System;

public class RechargeItem : MonoBehaviour {

    private GameObject BigCoinPic;

    //购买按钮
    public UIButton ExchangeButton;

    public UILabel PriceLabel;

    public UILabel DiamondLabel;

    public UILabel ItemDesLbl;

    public UISprite DiamondBgSpr;

    public UISprite DesLabel;

    public UISprite DoubleTip;

    /// <summary>
    /// 月卡剩余时间，为0或为空不显示，不为0则显示
    /// </summary>
    public GameObject monthCardCoolTimePart;
    /// <summary>
    /// 折扣显示文本Lable
    /// </summary>
    public UILabel DiscoundLabel;

    private Pay _data;
    /// <summary>
    /// Country-specific price entry looked up in Init; supplies price text, diamonds, discount and
    /// payment fields.
    /// </summary>
    private Globalpay _globalpay;

    //提供
    public Pay ExChangeDiamondData  
    {
        set { _data = value; }
        get { return _data; }
    }

    // Use this for initialization
    void Start () {

        // Both the button and the whole item route to the same click handler.
        UIEventListener.Get(ExchangeButton.gameObject).onClick = OnExchangeBtnClick;
        UIEventListener.Get(gameObject).onClick = OnExchangeBtnClick;
    }
	
    public void Init(Pay data)
    {
        _data = data;

        // Id 1004 uses the ad layout and never looks up a country price.
        if (_data.id == 1004)
        {
            InitAdData();
            return;
        }

        _globalpay= UITools.GetCountryGlobalPay(_data);

        // Without a country price Init returns before setting PriceLabel or calling Refresh.
        if(_globalpay == null)
        {
            Debug.LogWarning("_globalpay is null, id = " + _data.id);
            return;
        }

        PriceLabel.text = UITools.GetCountryPay(_globalpay);

        // Ids 1001 to 1003 use a sprite description instead of diamond labels.
        if(_data.id == 1001 || _data.id == 1002 || _data.id == 1003)
        {
            string desName = string.Empty;
            int _timeCool = 0;
            //都不显示
            monthCardCoolTimePart.SetActive(false);

            switch(_data.id)
            {
                case 1001:
                    _timeCool = GameProData.Inst().player.me.MonthCardTime;
                    //月卡剩余时间用这个字段确定，为0或为空则不显示
                    if (_timeCool > 0)
                    {
                        monthCardCoolTimePart.SetActive(true);

                        monthCardCoolTimePart.GetComponentInChildren<UILabel>().text = GetTimeStr(_timeCool);
                    } 
                    desName = "mult_tipmonthcard_cz";
                    break;
                case 1002:
                    _timeCool = GameProData.Inst().player.me.HalfYearCardTime;
                    if (_timeCool > 0)
                    {
                        monthCardCoolTimePart.SetActive(true);

                        monthCardCoolTimePart.GetComponentInChildren<UILabel>().text = GetTimeStr(_timeCool);
                    }
                    desName = "mult_tipmonthcard_bannian";
                    break;
                case 1003:
                    desName = "mult_tipmonthcard_yongjiu";
                    break;
            }
            DiamondBgSpr.width = 128;
            ItemDesLbl.gameObject.SetActive(false);
            DiamondLabel.gameObject.SetActive(false);

            DesLabel.gameObject.SetActive(true);
            DesLabel.spriteName = desName;
            DesLabel.atlas = UITools.UpdateAtlas(DesLabel.spriteName);

        }
        else
        {
            DesLabel.gameObject.SetActive(false);
            ItemDesLbl.gameObject.SetActive(true);
            DiamondLabel.gameObject.SetActive(true);

            // For diamond 60 and discount 6 the labels read "x60" and "+6"; a discount of 0 leaves
            // the bonus text empty.
            string countstr = "x" + _globalpay.diamond;
            string givestr = string.Empty;
            if(_globalpay.discount>0)
            {
                givestr = "+" + _globalpay.discount;
            }
            DiamondLabel.text = countstr;
            ItemDesLbl.text = givestr; 

            monthCardCoolTimePart.SetActive(false);
        }
        
        // Runs after the base layout so discount and double tips override the price set above.
        Refresh();
    }

    /// <summary>
    /// Hides the discount, double and description elements and shows the "SHOW_AD" text in place of
    /// a price.
    /// </summary>
    public void InitAdData()
    {
        DiscoundLabel.gameObject.SetActive(false);
        DoubleTip.gameObject.SetActive(false);
        DesLabel.gameObject.SetActive(false);
        ItemDesLbl.gameObject.SetActive(true);
        DiamondLabel.gameObject.SetActive(true);
        DiamondLabel.text = string.Empty;
        ItemDesLbl.text = string.Empty;
        monthCardCoolTimePart.SetActive(false);
        PriceLabel.text = LanguageManager.GetText("SHOW_AD");
    }

    public void Refresh()
    {
        if (_data.id == 1004)
            return;

        // Both tips are hidden first so they stay visible only while the php data still calls for
        // them.
        DiscoundLabel.gameObject.SetActive(false);
        DoubleTip.gameObject.SetActive(false);

        if (GameStaticData.RechargeByPhpList.ContainsKey(_data.id.ToString()))
        {
            var data = GameStaticData.RechargeByPhpList[_data.id.ToString()];

            if (data == null)
            {
                return;
            }

            // float.Parse and int.Parse throw FormatException if the php strings are not numeric.
            var discount = float.Parse(data.discount);
            var doublecount = int.Parse(data.doubleCount);

            if (discount < 1)
            {
                // A discount of 0.8 shows "8", and the price is recomputed with that factor.
                DiscoundLabel.text = (discount * 10).ToString() + "";
                PriceLabel.text = UITools.GetCountryPay(_globalpay, discount);
                DiscoundLabel.gameObject.SetActive(true);
            }

            if(ProxyPlayer.Instance.HasExchangeDouble(_data.id))
            {
                DoubleTip.spriteName = "mult_icon_double_cz";
                DoubleTip.MakePixelPerfect();
                DoubleTip.gameObject.SetActive(true);
            }
        }
    }

    public void OnExchangeBtnClick(GameObject clickObj)
    {
        // Outside normal VR mode the purchase is replaced by a dialog whose callback switches back
        // to normal mode.
        if (VRManager._Mode != EVRMode.Normal)
        {
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_VRNOTSUPPORT) }, VRchange, null);
        }

        else
        {
            
            //导管猿2.1新增
            if (_data.id == 1004)
            {
                // Compares adData[3] with the first value from getAdverstiseData(3); below it an
                // ad is requested, otherwise a tip is shown.
                if (GameProData.Inst().player.me.adData[3] < GameStaticData.getAdverstiseData(3)[0])
                {
                    PhonePlatformEvent.PlatformSendAdType(100, GameProData.Inst().player.me.AdVideoByFreeDiamonType);
                }
                else
                {
                    TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_7)) }, null, null);
                }
                return;
            }

            string desc = string.Empty;

            // 1.0 keeps the full price when no php entry exists or the entry is null.
            float discount = 1.0f;
            if (GameStaticData.RechargeByPhpList.ContainsKey(_data.id.ToString()))
            {
                var data = GameStaticData.RechargeByPhpList[_data.id.ToString()];

                if (data != null)
                {
                    discount = float.Parse(data.discount);
                }
            }

            if (_data.id == 1001)
            {
                desc = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_BUYPROP), UITools.GetCountryPayInfo(_globalpay,discount));
            }
            else if (_data.id == 1002)
            {
                desc = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_BUY_HALFYEARCARD), UITools.GetCountryPayInfo(_globalpay,discount));
            }
            else if (_data.id == 1003)
            {
                // Owning the card while IsRechargeForverCard is false shows a tip and stops before
                // any purchase dialog.
                if(GameProData.Inst().player.me.ForverCard && !GameStaticData.IsRechargeForverCard)
                {
                    desc = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_FORVER_TIP));
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { desc },null,null);
                    return;
                }
                desc = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_BUY_PERMANENTCARD), UITools.GetCountryPayInfo(_globalpay, discount));
                
            }
            else
            {
             desc = string.Format(LanguageManager.GetText(LanguageKey.EXCHANGEDPANEL_ITEM_BUYDIAMOND), UITools.GetCountryPayInfo(_globalpay, discount), _globalpay.diamond.ToString());
           }
            // The item id travels with the dialog so RechargeCallback can confirm it still matches
            // this item.
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { desc, _data.id }, RechargeCallback, null);
        }
    }

    void RechargeCallback(object param)
    {
        // Casts the dialog parameter back to the id passed in OnExchangeBtnClick.
        var id = (int)param;
        Debug.LogError("shopId--------" + id);

        // Payment starts only when the id matches the current _data, so a stale dialog does
        // nothing.
        if (_data != null && id == _data.id)
        {
            PhonePlatformEvent.PlatformPay(id.ToString(), _data.name, _data.des, _globalpay.money.ToString(), 0, 1, string.Empty, GameConstData.rate, VersionParameter.updatetxt.ToString(), _globalpay.id, _globalpay.currency.ToUpper());
        }
    }

    void VRchange(object param)
    {
        VRManager.VrUIMainMenu.ToNormalMode();
    }

    /// <summary>
    /// 时间显示转换
    /// </summary>
    /// <param name="_timeNum"></param>
    /// <returns></returns>
    string GetTimeStr(int _timeNum)
    {
        var str = string.Empty;
        // Strict comparisons: exactly one day's seconds falls into the hours branch.
        if (_timeNum > GameConstData.Seconds_OnePerDay)
        {
            str = string.Format(LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_DAYS), UITools.ParseTimeToDay(_timeNum));
        }
        else if (_timeNum > GameConstData.Seconds_OnePerHour)
        {
            // Rounds up, so 1.5 remaining hours displays as 2.
            str = string.Format(LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_HOURS), Mathf.CeilToInt(_timeNum / (float)GameConstData.Seconds_OnePerHour));
        }
        else
        {
            str = LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_LESSHOURS);
        }
        return str;
    }
}
