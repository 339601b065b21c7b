/*
 * Popup window that lists head portraits in a grid, shows the selected one's duration, price and
 * remaining time, and lets the player buy or use it. On Start it finds the portrait in use from
 * the server equipment data, registers button, notify and broadcast handlers, then fills the grid.
 * Each filled cell calls OnChange when picked, which stores it in curSelect, and the buy, use and
 * unlock handlers all act on that selection. A confirmed buy sends the purchase request, notify
 * 18201 unlocks the selected cell, and a 7304 reply with ErrorId 0 broadcasts the use event and
 * closes the window. OnDestroy removes every handler AddEventListener added.
 */
using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;

public class WinHeadPortrait : UIBaseWindow
{
    /// <summary>
    /// Minimum cell count when the portrait count is a multiple of MULTIPLE_COUNT; CreatePortrait
    /// uses both constants to size the grid.
    /// </summary>
    private const int MAX_COUT = 16;
    private const int MULTIPLE_COUNT = 4;
    public GameObject cloneItem;
    public UIGrid grid;
    public UISprite curPortrait;
    public UILabel timeValueLab;
    public UILabel dayLab;
    public UILabel priceValueLab;
    public UILabel remainingValueLab;
    public UISprite currencyTypeSp;
    public GameObject btnBuy;
    public GameObject btnUse;
    public GameObject btnClose;
    /// <summary>
    /// XML id of the portrait in use; stays 0 when Init finds no matching server entry.
    /// </summary>
    private int curPortraitId = 0;
    /// <summary>
    /// Cell last reported through OnChange; buy, confirm, use and unlock all read it, so a portrait
    /// must be picked before those act.
    /// </summary>
    private PortraitItem curSelect;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinHeadPortrait;
        // Core data is filled in before the base call, so the popup type and title are set when
        // base.InitWindowOnAwake runs.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        windowData.windowType = UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_HUD_NAME);
        base.InitWindowCoreData();
    }


    void Start()
    {
        Init();
    }

    void Init()
    {
        // Reads the fifth entry of the list returned for these arguments as a server equipment id
        // whose vXmlId becomes curPortraitId; the list needs at least five entries or the index
        // throws.
        List<int> tmpLst = GameProData.Inst().equipList.GetWeaponsList(7, true);
        int tmpWeaponsId = tmpLst[4];
        if (ServerEquipData.Inst().ServerDataDic.ContainsKey(tmpWeaponsId))
        {
            curPortraitId = ServerEquipData.Inst().ServerDataDic[tmpWeaponsId].vXmlId;
        }
        AddEventListener();
        // curPortraitId must be set before this call, since each filled cell receives it.
        CreatePortrait();
    }

    private void AddEventListener()
    {
        UIEventListener.Get(btnBuy).onClick += OnClick;
        UIEventListener.Get(btnUse).onClick += OnClick;
        UIEventListener.Get(btnClose).onClick += OnClick;
        ReceiveNotify.Add(18201, OnChangeState);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7304).ToString(), OnDataUpdate);
    }

    
    private void CreatePortrait()
    {
        List<Headportrait> headportraitList = XmlsManager.Inst.headportrait.list;

        // Cell count: a list that is a multiple of 4 gets at least 16 cells (8 entries give 16, 20
        // give 20); any other count gets four extra (10 entries give 14).
        int restCount = headportraitList.Count % MULTIPLE_COUNT;
        int curCounterTmp = 0;
        if (restCount == 0)
        {
            curCounterTmp = headportraitList.Count <= MAX_COUT?MAX_COUT:headportraitList.Count;
        }
        else 
        {
            curCounterTmp = headportraitList.Count + MULTIPLE_COUNT;      
        }
        
        Transform tmpTransform = null;
        int listCout = headportraitList.Count;
        Headportrait portraitData = null;

        PortraitItem portraitItem = null;
        for (int i = 0; i < curCounterTmp; i++)
        {
          
            tmpTransform = GTool.CreateCloneItem(grid.transform,cloneItem.transform );
            tmpTransform.gameObject.SetActive(true);
            tmpTransform.name += i;
            portraitItem = tmpTransform.GetComponent<PortraitItem>();

            // Entries that are null or have isswitch 0 still get an active cell, but SetData is
            // never called on it.
            if (i < listCout)
            {
                portraitData = headportraitList[i];
                if (portraitData == null)
                {
                    continue;
                }

                if(portraitData.isswitch == 0)
                {
                    continue;
                }
                if (portraitItem != null)
                    portraitItem.SetData(portraitData, OnChange,curPortraitId);
            }
            else 
            {
                // Cells past the end of the list are filler with no data, no callback and current
                // id 0.
                if (portraitItem != null)
                    portraitItem.SetData(null, null, 0);
            }
        }
    }

    private void RemoveEventListener()
    {
        UIEventListener.Get(btnBuy).onClick -= OnClick;
        UIEventListener.Get(btnUse).onClick -= OnClick;
        UIEventListener.Get(btnClose).onClick -= OnClick;

        ReceiveNotify.Release((ushort)18201, OnChangeState);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7304).ToString(), OnDataUpdate);
    }

    private void OnDestroy()
    {
        RemoveEventListener();
    }


    #region 操作
    private void OnClick(GameObject go)
    {
        // Dispatches on the clicked object's name, so the buttons must keep these exact names; any
        // other name does nothing.
        switch(go.name)
        {
            case "btnClose":
                {
                    OnClickClose();
                    break;
                }
            case "btnBuy":
                {
                    OnClickBuy();
                    break;
                }
            case "btnUse":
                {
                    OnClickUse();
                    break;
                }
        }
    }

    public void OnClickClose()
    {
        UIManager.GetInstance().HideWindow(HudType.WinHeadPortrait);
    }

    public void OnClickBuy()
    {
       // num -1 reads as permanent, otherwise num followed by the day text; paytype 1 reads as
       // gold and any other value as diamond.
       string dayValue = curSelect.Data.num == -1 ? LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_PERMANENT) : curSelect.Data.num + LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_DAY);
       string currencyType = curSelect.Data.paytype == 1 ? LanguageManager.GetText(LanguageKey.WINTASK_BUYTYPE_GOLD) : LanguageManager.GetText(LanguageKey.WINTASK_BUYTYPE_DIAMOND);
        // The price is the first format argument and the duration the second; SureSend runs only
        // through the dialog's callback.
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { string.Format(LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_IS_BUY) + currencyType + LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_UNLOCK_HEAD), curSelect.Data.value, dayValue), string.Empty, LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_BUY) },
            new Callback<object>(SureSend));
    }
    private void SureSend(object obj)
    {
            // Sends the selected portrait's table id; the cell is unlocked later, when notify
            // 18201 reaches OnChangeState.
            new NetSendBuyPortrait(curSelect.Data.id);
    }

    public void OnClickUse()
    {
        // Sends the selected cell's ServerId, unlike the buy request, which sends the table id.
        new NetSendGunGroupData(53, curSelect.ServerId);
    }
    #endregion

    private void OnClickPortrait(GameObject go)
    {
       
    }

    #region 处理事件
    private void OnChange(PortraitItem item)
    {
        if (item != null)
        {
            // Both sprite name and atlas are copied so the preview draws from the cell's own
            // atlas.
            curPortrait.spriteName = item.portraitSp.spriteName;
            curPortrait.atlas = item.portraitSp.atlas;

            curSelect = item;
            Headportrait portraitData = item.Data;
            if(portraitData.num == -1)
            {
                timeValueLab.text = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_PERMANENT);
                dayLab.text = string.Empty;
            }
            else
            {
                timeValueLab.text = portraitData.num.ToString();
                dayLab.text = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_DAY);
            }
            // paytype 1 shows the gold icon and 2 the diamond icon; other values leave the
            // previous icon in place.
            if(portraitData.paytype == 1)
            {
                currencyTypeSp.spriteName = "comm_1_icon_goldcoin_s";
            }
            else if(portraitData.paytype == 2)
            {
                currencyTypeSp.spriteName = "comm_1_icon_diamond_s";
            }
            currencyTypeSp.MakePixelPerfect();

            priceValueLab.text = portraitData.value.ToString();

            // Unlocked: show remaining time (-1 permanent, 0 keeps the label's old text), hide
            // buy, and disable use when this portrait is already current. Locked: disable use,
            // hide remaining time, show buy.
            if (!item.IsLocking)
            {
                remainingValueLab.gameObject.SetActive(true);
                if (item.SurplusTime == -1)
                {
                    remainingValueLab.text = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_PERMANENT);
                }
                else if (item.SurplusTime != 0)
                {
                    UITools.ParseDataToTimes(remainingValueLab, item.SurplusTime, 12);
                }
                btnBuy.SetActive(false);
                OnChangeBtnUse(curPortraitId == portraitData.id);
            }
            else
            {
                OnChangeBtnUse(true);
                remainingValueLab.gameObject.SetActive(false);
                btnBuy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// true tints the use button black and turns its collider off so it cannot be clicked; false
    /// restores the tint and the collider.
    /// </summary>
    private void OnChangeBtnUse(bool useState)
    {
        UISprite spUse = btnUse.GetComponent<UISprite>();
        BoxCollider collider = btnUse.GetComponent<BoxCollider>();
        if (useState)
        {
            spUse.color = new Color(0, 0, 0);
            collider.enabled = false;
        }
        else
        {
            spUse.color = new Color(255, 255, 255);
            collider.enabled = true;
        }
    }

    /// <summary>
    /// Runs on notify 18201 and unlocks only the current selection, so if another cell is picked
    /// before it arrives, that cell is the one unlocked.
    /// </summary>
    private void OnChangeState()
    {
        if (curSelect != null)
        {
            curSelect.UnLock();
        }
    }

    private void OnDataUpdate(MsgBase msg)
    {
        // Expects a MsgGunGroupDartaSuccess; ErrorId 0 broadcasts PORTRAIT_USE and closes the
        // window, while other values leave it open.
        MsgGunGroupDartaSuccess tmpData = msg as MsgGunGroupDartaSuccess;
        if (tmpData.ErrorId == 0)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(PORTRAIT_MSG.PORTRAIT_USE.ToString());
            OnClickClose();
        }
    }
    #endregion
}
