/*
 * Runs a pop-up window that lists every country from the virtual data table as a flag item in a
 * grid and lets the player pick one. Start builds the items and wires each item's click to
 * SetCountryId. It also shows the player's current flag and name, and preselects the current id
 * when it is positive. SetCountryId stores the choice and tells every item to highlight only the
 * matching one. OK sends the chosen id at once when the player has no flag yet; otherwise a dialog
 * quoting CountryPrice comes first, and the id is sent only on confirm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CSUI.Core;

public class WinCountryFlag : UIBaseWindow
{
    [SerializeField]
    public GameObject ItemPrefab;

    [SerializeField]
    public UIGrid myGrid;

    [SerializeField]
    public UIButton CloseBtn;

    public UIButton CancelBtn;
    public UIButton OkBtn;


    Dictionary<int, Country> _dc;
    Dictionary<int, WinCountryFlagItem> _countryDc;

    int _countryId;

    /// <summary>
    /// 玩家当前国旗精灵
    /// </summary>
    public UISprite curCountry;
    /// <summary>
    /// 国旗名字
    /// </summary>
    public UILabel countryLbl;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winFlag;
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        windowData.windowType = UIWindowType.PopUp;

        windowData.HudName = LanguageManager.GetText(LanguageKey.WINFLAG_HUD_NAME);

        base.InitWindowCoreData(); // 这一行 必须保留

    }


    void Start()
    {

        // The template stays hidden; each clone is activated individually below.
        ItemPrefab.SetActive(false);

        _dc = Combat.VirtualData.Inst.country.dic;
        _countryDc = new Dictionary<int, WinCountryFlagItem>();

        if (_dc != null)
        {
            if (_dc.Count <= 0)
                return;

            WinCountryFlagItem item;
            foreach (var tmpValue in _dc.Values)
            {
                if (tmpValue != null)
                {
                    item = ((GameObject)Instantiate(ItemPrefab.gameObject)).GetComponent<WinCountryFlagItem>();
                    if (item != null)
                    {
                        item.gameObject.SetActive( true);
                        item.transform.parent = myGrid.transform;
                        item.transform.localScale = new Vector3(1f, 1f, 1f);
                        item.Init( tmpValue);
                        // A click on any item routes its country id back here through
                        // SetCountryId.
                        item.onCallback = SetCountryId;
                        _countryDc.Add(tmpValue.id, item);

                        myGrid.enabled = true;
                    }
                }
            }
        }

        UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(CancelBtn.gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(OkBtn.gameObject).onClick = Invoke_Country;

        Country curCountryFlagData = Combat.VirtualData.Inst.country.GetDataByID(  GameProData.Inst().player.me.CountryFlagId);
        if (curCountryFlagData != null)
        {
            curCountry.atlas = UITools.UpdateAtlas(  curCountryFlagData.flge);
            curCountry.spriteName = curCountryFlagData.flge;
            countryLbl.text = curCountryFlagData.name;
        }

        // A zero or negative flag id means the player has none yet, so nothing is preselected.
        int tmp_countryId  = GameProData.Inst().player.me.CountryFlagId;   
        if (tmp_countryId <= 0)
        {
            return;
        }
        SetCountryId(tmp_countryId);
    }

    void OnCloseBtnClick(GameObject gameObj)
    {
        UIManager.GetInstance().HideWindow(HudType.winFlag);
    }

    public void Invoke_Country(GameObject gameObj)
    {
        int cuCountryFlagId = GameProData.Inst().player.me.CountryFlagId;
        int cuCountryPrcie = GameProData.Inst().player.me.CountryPrice;
        if (cuCountryFlagId <= 0)
        {
            new NetSendCountryFlagId(_countryId);
        }
        else
        {
            // The confirm handler sends _countryId, and the cancel handler does nothing.
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINFLAG_IS_BUY) + cuCountryPrcie + LanguageManager.GetText(LanguageKey.WINFLAG_CHANGE_COUNTRY) }, ChangeFlagMsg, CloseThiswin);
        }
        // The window closes right after OK in both branches, so the confirm dialog stays open
        // after the window is gone.
        OnCloseBtnClick(gameObj);

    }

    void ChangeFlagMsg(object param)
    {
        new NetSendCountryFlagId(_countryId);
    }

    void CloseThiswin(object param)
    {

    }

    /// <summary>
    /// _countryId is the value later sent by OK, and each item toggles its own highlight by
    /// comparing ids.
    /// </summary>
    private void SetCountryId(int Id)
    {
        _countryId = Id;

        foreach (var item in _countryDc.Values)
        {
            item.RestHight(_countryId);
        }
    }


}
