/*
 * Drives one item row in the pre-fight equip list. Init or SetCount stores the item and count and
 * rebuilds the row in UpdateUI. The equip flag is read from PlayerPrefs only when
 * GameStaticData.RememberNow is set; otherwise it starts off. InvokeOnclickBuy flips the flag,
 * buying one item first when none is held, and EquipUI and revokeUI switch the button look.
 */
using System;
using UnityEngine;
public class FightReadyEquip : HudItem
{
    public Callback<bool, GameObject> onClick;
    public UILabel countLab;
    public UILabel desLab;
    public UISprite spriteImage;
    public UILabel priceLab;
    public UISprite priceType;
    public UISprite equipBg;

    public UILabel btnLab;
    public UISprite btnBg;

    public int ItemId;

    public int CurCount;

    public int BuyPrice;

    private bool _RefreshData;

    private bool mIsEquip;

    private DataItemBase _base;

    private FightReadyEquipPanel _manager;

    public GameObject BuyBtn;

    public GameObject Price;
    public UISprite background;

    private void UpdateUI()
    {
        if (_base != null)
        {
            ItemId = _base.baseID;
            BuyPrice = _base.buyprice;
            // Literal backslash-n and backslash-t sequences become real line breaks and tabs, and
            // the stored description is rewritten in place.
            _base.description = _base.description.Replace("\\n", "\n");
            _base.description = _base.description.Replace("\\t", "\t");
            // For A|B|C, A and C get the first color tag and B the second. A fourth segment is
            // dropped, and text without | stays uncolored.
            string[] vdesArr = _base.description.Split('|');

            desLab.text = vdesArr[0];
            if (vdesArr != null && vdesArr.Length > 1)
            {
                desLab.text = "[88b6c5]" + vdesArr[0] + "[-][00e816]" + vdesArr[1] + "[-]";
                if (vdesArr.Length > 2)
                {
                    desLab.text = "[88b6c5]" + vdesArr[0] + "[-][00e816]" + vdesArr[1] + "[-][88b6c5]" + vdesArr[2] + "[-]";
                }
            }
            spriteImage.atlas = UITools.UpdateAtlas(_base.imageURL);
            spriteImage.spriteName = _base.imageURL;
            spriteImage.MakePixelPerfect();
            priceLab.text = _base.buyprice.ToString();
            countLab.text = "[FFFFFF]" + _base.name+ "[-][00e4ff]x" + CurCount + "[-]";
            // buytype 1 shows the gold coin icon; any other value shows the diamond icon.
            priceType.spriteName = _base.buytype == 1 ? "batt_6_icon_goldcoin_s" : "batt_6_icon_diamond_s";
            priceType.MakePixelPerfect();
            equipBg.gameObject.SetActive(false);
            btnLab.text = LanguageManager.GetText(LanguageKey.WEAPONS_EQUIP_YES);
            btnBg.spriteName = "batt_6_btn_cz";
            if (GameStaticData.RememberNow)
            {
                mIsEquip = IsShowEquip(_base.baseID.ToString());
                if (mIsEquip)
                    EquipUI();
                else
                {
                    revokeUI();
                }
            }
            else
            {
                mIsEquip = false;
                revokeUI();
            }
        }
    }

    public void Init(FightReadyEquipPanel manager, DataItemBase data, int Count)
    {
        _manager = manager;
        _base = data;
        CurCount = Count;
        UpdateUI();
    }

    public void SetCount(int Count)
    {
        CurCount = Count;
        UpdateUI();
    }

    //防止每帧刷新，标记一下
    private void RefreshData()
    {
        _RefreshData = true;
    }

    public bool isEquip
    {
        get { return mIsEquip; }
        set { mIsEquip = value; }
    }

    /// <summary>
    /// Sets the new count and always shows the equipped look, whatever mIsEquip holds.
    /// </summary>
    public void UpdateItemUI(int Count)
    {
        countLab.text = "[FFFFFF]" + _base.name + "[-][00e4ff]x" + Count + "[-]";
        CurCount = Count;
        EquipUI();
    }

    private bool IsShowEquip(string transformName)
    {
        // The key is Item plus the base id, e.g. Item1001. Only a stored 1 counts as equipped.
        return PlayerPrefs.GetInt("Item" + transformName, 0) == 1 ? true : false;
    }

    private void revokeUI()
    {
        btnLab.text = LanguageManager.GetText(LanguageKey.WEAPONS_EQUIP_YES);
        btnBg.spriteName = "batt_6_btn_cz";
        equipBg.gameObject.SetActive(false);
    }

    private void EquipUI()
    {
        btnBg.spriteName = "batt_6_btn_cz_blue";
        btnLab.text = LanguageManager.GetText(LanguageKey.WEAPONS_EQUIP_ERROR);
        equipBg.gameObject.SetActive(true);
    }

    public void InvokeOnclickBuy()
    {
        // The flag flips before the checks. With no items held, a buy for one is sent only when
        // gold is strictly above the price, so gold 100 and price 100 does not buy.
        mIsEquip = !mIsEquip;

        if (mIsEquip)
        {
            if (CurCount > 0)
            {
                EquipUI();
            }

            else if (GameProData.Inst().player.me.gameGold > _base.buyprice)
            {
                new NetSendPropData(_base.baseID, 1);
                EquipUI();
            }
            else
            {
            }
        }
        else
        {
            revokeUI();
        }
    }

    public void OnselectItem(bool isShowHight)
    {
        // Selected rows get a tinted background and others white, both at alpha 175/255.
        if (isShowHight)
            background.color = new Color(78/255f, 101/255f, 129/255f, 175/255f);
        else
        {
            background.color = new Color(1, 1, 1, 175 / 255f);
        }
    }
}
