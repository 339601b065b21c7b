/*
 * Drives a draw panel with two pools, gold (type 1) and diamond (type 2), each with a single-draw
 * and a ten-draw button fed by the MsgLuckMaterialRefresh data that ProxyLuckRanage holds per
 * type. Start fills both halves through InitGoldState and InitDiamondState, then subscribes to
 * three broadcast messages, and OnDestroy removes the same three. A button handler locks isClick,
 * moves effObj onto the pressed button, and then either sends NetSendLuckJunbeiMaterial or shows a
 * shortage dialog. The server's reply arrives in UpdateArms, which passes the rewards to
 * ShowResultByFire. FixedUpdate repaints the countdowns and single-draw labels every physics step,
 * and the tick methods swap prices for prop counts whenever the matching prop is held.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CSUI;
using CSUI.Core;

public class RanageArmsPanel : MonoBehaviour
{
    /// <summary>
    /// Draw buttons; each handler re-parents effObj under the button that was pressed.
    /// </summary>
    public GameObject GoldOneButton;
    public GameObject DiamondOneButton;
    public GameObject GoldTenButton;
    public GameObject DiamondTenButton;
    public UILabel GoldTime;
    public UILabel DiamondTime;
    public UISprite goldOneIcon;
    public UILabel goldOnePrice;
    public UISprite goldTenIcon;
    public UILabel goldTenPrice;
    public UISprite diamondOneIcon;
    public UILabel diamondOnePrice;
    public UISprite diamondTenIcon;
    public UILabel diamondTenPrice;
    /// <summary>
    /// Ten-draw discount badges, shown by goldtickten/diamondtickten when the pool's payoff is
    /// nonzero, with payoffTenItemNum as their price text.
    /// </summary>
    public GameObject GoldTenOffSell;
    public GameObject DiamondTenOffSell;
    public GameObject effObj;
    public UILabel GoldTenOffSellPrice;
    public UILabel DiamondTenOffSellPrice;
    public UILabel GoldTenDes;
    public UILabel DiaMondTenDes;

    //勇士铸造票和自选强袭票
    public UILabel goldTicketOnelb;
    /// <summary>
    /// Each sprite/label pair replaces the matching icon and price while the player holds the prop
    /// that the tick methods check; the label shows the held count.
    /// </summary>
    public UISprite goldTicketOnesp;
    public UILabel goldTicketTenlb;
    public UISprite goldTicketTensp;
    public UILabel diamondTickOnelb;
    public UISprite diamondTickOnesp;
    public UILabel diamondTickTenlb;
    public UISprite diamondTickTensp;


    /// <summary>
    /// Free-draw timers copied from freetimer. A value of zero or less is treated as no wait left,
    /// and the free path also needs freeCount above zero.
    /// </summary>
    private int goldtime = 0;
    private int diamonetime = 0;
    /// <summary>
    /// Last refresh data per pool. The draw handlers, tick methods and FixedUpdate dereference
    /// these directly, so they expect the Init methods to have found data.
    /// </summary>
    private MsgLuckMaterialRefresh dataGold;
    private MsgLuckMaterialRefresh dataDiamond;

    /// <summary>
    /// Guards against double taps. A draw handler clears it, and it is set back to true only when a
    /// shortage prompt is shown, the server reports another error, or the reward window closes. If a
    /// draw ends without any of these, every draw button stays locked.
    /// </summary>
    public bool isClick = true;

    void Start()
    {
        // The numbers 1 and 2 are the pool keys used throughout: the proxy lookup, RefreshArms'
        // type test and the first argument of NetSendLuckJunbeiMaterial all use them.
        InitGoldState(1);
        InitDiamondState(2);

        // Hidden until a draw handler moves it onto a button.
        effObj.SetActive(false);
        

        // Listeners are keyed by the message ID rendered as a decimal string. Draw replies go to
        // UpdateArms, pool data to RefreshArms and prop changes to RefreshTicket.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)N2CMessageDefine.N2CWinLuckHuangJinJunbeiDraw).ToString(), UpdateArms);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)N2CMessageDefine.N2CWinLuckHuangJinJunbeiData).ToString(), RefreshArms);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)N2CMessageDefine.N2CPackbagexianshi).ToString(), RefreshTicket);


    }

    void OnDestroy()
    {
        // Releases exactly the three key/handler pairs that Start added.
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)N2CMessageDefine.N2CWinLuckHuangJinJunbeiDraw).ToString(), UpdateArms);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)N2CMessageDefine.N2CWinLuckHuangJinJunbeiData).ToString(), RefreshArms);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)N2CMessageDefine.N2CPackbagexianshi).ToString(), RefreshTicket);
    }

    private void InitGoldState(int Type)
    {
        // When the proxy has no data for this type, the whole block is skipped and the gold
        // widgets keep whatever they showed before.
        dataGold = ProxyLuckRanage.Instance.getMaterialRefreshByType(Type);

        if (dataGold != null)
        {
            Uibase uibase = new Uibase();
            // One Uibase instance is reused by ref for the single, ten and description lookups, so
            // each call's result must be consumed before the next lookup.
            EquipTool.GetUIBaseByID(dataGold.buyOneItemId, ref uibase);
            goldOneIcon.spriteName = uibase.spriteid;
            goldOneIcon.atlas = UITools.UpdateAtlas(uibase.spriteid);
            goldOneIcon.MakePixelPerfect();
            goldOnePrice.text = dataGold.buyOneItemCount.ToString();

            EquipTool.GetUIBaseByID(dataGold.buyTenItemId, ref uibase);
            goldTenIcon.spriteName = uibase.spriteid;
            goldTenIcon.atlas = UITools.UpdateAtlas(uibase.spriteid);
            goldTenIcon.MakePixelPerfect();
            goldTenPrice.text = dataGold.buyTenItemCount.ToString();

            // Baseline state: prices shown, prop widgets and badge hidden. GoldTickInit afterwards
            // flips individual widgets according to the held prop counts.
            goldOneIcon.gameObject.SetActive(true);
            goldOnePrice.gameObject.SetActive(true);
            goldTenIcon.gameObject.SetActive(true);
            goldTenPrice.gameObject.SetActive(true);

            goldTicketOnesp.gameObject.SetActive(false);
            goldTicketOnelb.gameObject.SetActive(false);
            goldTicketTensp.gameObject.SetActive(false);
            goldTicketTenlb.gameObject.SetActive(false);

            GoldTenOffSell.gameObject.SetActive(false);
            goldTicketOnesp.spriteName = "icon_5_jinbi_danchou";
            goldTicketOnesp.atlas = UITools.UpdateAtlas(goldTicketOnesp.spriteName);
            goldTicketTensp.spriteName = "icon_5_jinbi_shilian";
            goldTicketTensp.atlas = UITools.UpdateAtlas(goldTicketOnesp.spriteName);

            goldtime = dataGold.freetimer;
            // Example: freetimer 0 and freeCount 0 makes this set the FREE text, but goldtickone
            // then rewrites it to buyOneItemCount, because it also requires freeCount > 0.
            if (goldtime <= 0)
            {
                GoldTime.text = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_1"), dataGold.freeCount, dataGold.freeTotal);
                goldOnePrice.text = LanguageManager.GetText("WINLUCK_TEXT_BTN_FREE");


            }
            // Has to come after the baseline above, or the baseline would overwrite the prop-count
            // state.
            GoldTickInit();

            EquipTool.GetUIBaseByID(dataGold.buyTendesId, ref uibase);
            // The ten-draw bonus description formats buyTendesNum with ParseDataToTimes according
            // to the item's type, then inserts it with the item name into WINLUCK_TEXT_ARMS_2.
            string strNew = UITools.ParseDataToTimes(dataGold.buyTendesNum, uibase.type, null);
            strNew = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_2"), uibase.name, strNew);
            GoldTenDes.text = strNew;
        }
    }

    private void InitDiamondState(int Type)
    {
        // Same sequence as InitGoldState for pool 2: baseline widgets, free text, then
        // DiamondTickInit overrides and the ten-draw description.
        dataDiamond = ProxyLuckRanage.Instance.getMaterialRefreshByType(Type);

        if (dataDiamond != null)
        {
            Uibase uibase = new Uibase();
            EquipTool.GetUIBaseByID(dataDiamond.buyOneItemId, ref uibase);
            diamondOneIcon.spriteName = uibase.spriteid;
            diamondOneIcon.atlas = UITools.UpdateAtlas(uibase.spriteid);
            diamondOneIcon.MakePixelPerfect();
            diamondOnePrice.text = dataDiamond.buyOneItemCount.ToString();

            EquipTool.GetUIBaseByID(dataDiamond.buyTenItemId, ref uibase);
            diamondTenIcon.spriteName = uibase.spriteid;
            diamondTenIcon.atlas = UITools.UpdateAtlas(uibase.spriteid);
            diamondTenIcon.MakePixelPerfect();
            diamondTenPrice.text = dataDiamond.buyTenItemCount.ToString();

            diamondOneIcon.gameObject.SetActive(true);
            diamondOnePrice.gameObject.SetActive(true);
            diamondTenIcon.gameObject.SetActive(true);
            diamondTenPrice.gameObject.SetActive(true);

            diamondTickOnelb.gameObject.SetActive(false);
            diamondTickOnesp.gameObject.SetActive(false);
            diamondTickTenlb.gameObject.SetActive(false);
            diamondTickTensp.gameObject.SetActive(false);

            DiamondTenOffSell.gameObject.SetActive(false);
            diamondTickOnesp.spriteName = "icon_5_clbc_danchou";
            diamondTickOnesp.atlas = UITools.UpdateAtlas(goldTicketOnesp.spriteName);
            diamondTickTensp.spriteName = "icon_5_clbc_shilian";
            diamondTickTensp.atlas = UITools.UpdateAtlas(goldTicketOnesp.spriteName);

            diamonetime = dataDiamond.freetimer;
            if (diamonetime <= 0)
            {
                DiamondTime.text = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_1"), dataDiamond.freeCount, dataDiamond.freeTotal);
                diamondOnePrice.text = LanguageManager.GetText("WINLUCK_TEXT_BTN_FREE");
            }
            DiamondTickInit();

            EquipTool.GetUIBaseByID(dataDiamond.buyTendesId, ref uibase);
            string strNew = UITools.ParseDataToTimes(dataDiamond.buyTendesNum, uibase.type, null);
            strNew = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_2"), uibase.name, strNew);
            DiaMondTenDes.text = strNew;

        }
    }

    void FixedUpdate()
    {
        // The timers are re-read from the proxy dictionary only while it holds more than one
        // entry; otherwise the values from the last Init call remain.
        if (ProxyLuckRanage.Instance.MsgLuckMaterialRefreshDic[1] != null && ProxyLuckRanage.Instance.MsgLuckMaterialRefreshDic.Count > 1)
        {
            goldtime = ProxyLuckRanage.Instance.MsgLuckMaterialRefreshDic[1].freetimer;
        }
        if (ProxyLuckRanage.Instance.MsgLuckMaterialRefreshDic[2] != null && ProxyLuckRanage.Instance.MsgLuckMaterialRefreshDic.Count > 1)
        {
            diamonetime = ProxyLuckRanage.Instance.MsgLuckMaterialRefreshDic[2].freetimer;
        }

        // A positive timer shows the countdown; otherwise the label shows freeCount against
        // freeTotal through WINLUCK_TEXT_ARMS_1.
        if (goldtime > 0)
        {
            UpdateTip(goldtime, GoldTime);
        }
        else
        {
            GoldTime.text = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_1"), dataGold.freeCount, dataGold.freeTotal);
        }
        // Re-run every step so the single-draw price switches to the FREE text as soon as the
        // timer reaches zero.
        goldtickone();

        if (diamonetime > 0)
        {
            UpdateTip(diamonetime, DiamondTime);
        }
        else if (DiamondTime != null)
        {
            DiamondTime.text = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_1"), dataDiamond.freeCount, dataDiamond.freeTotal);
        }
        diamondtickone();
    }

    /// <summary>
    /// The float is truncated to int before formatting, so 89.7 is shown as 89.
    /// </summary>
    private void UpdateTip(float time, UILabel des)
    {
        des.text = string.Format(LanguageManager.GetText("WINLUCK_TEXT_ARMS_3"), GTool.FormatTime((int)time, true));

    }

    /// <summary>
    /// Callback passed to the diamond shortage dialog. It opens recharge and hides effObj, which
    /// the draw handler left active on that path.
    /// </summary>
    private void SureExchangeDiamond(object obj)
    {
        UITools.ShowRecharge();
        effObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Callback passed to the gold shortage dialog. It opens the WinESExchange window and hides
    /// effObj.
    /// </summary>
    private void SureExchangGold(object obj)
    {
        UIManager.GetInstance().ShowWindow(HudType.WinESExchange);
        effObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks run in order: a free draw, then a held prop 8080101, then the gold balance. Only the
    /// balance check can stop the request.
    /// </summary>
    public void Invoke_Gold_One()
    {
        // The first tap flips isClick to false and proceeds; any further tap returns here until
        // something sets it back.
        if (isClick) { isClick = !isClick; }
        else { return; }

        effObj.gameObject.SetActive(false);
        // The effect is switched off, moved under the pressed button at local (0, 4, 0), then
        // switched on.
        effObj.transform.SetParent(GoldOneButton.transform);
        effObj.transform.localPosition = new Vector3(0, 4, 0);
        effObj.gameObject.SetActive(true);
        // A free draw needs both a finished timer and freeCount > 0. The request (1, 0) is then
        // sent without checking props or gold.
        if (goldtime <= 0 && dataGold.freeCount > 0)
        {
            new NetSendLuckJunbeiMaterial(1, 0);
            return;
        }

        // While any of prop 8080101 is held, the request is sent without a gold check.
        CsItemData itemdata = ServerItemData.Inst().GetPropItemData(8080101);
        if (itemdata != null && itemdata.Num > 0)
        {
            new NetSendLuckJunbeiMaterial(1, 0);
        }
        else
        {
            // Gold is checked against buyOneItemCount. On a shortage the dialog appears and the
            // buttons unlock, while effObj stays visible until the dialog callback hides it.
            if (!GTool.JudgeGlodEnough(dataGold.buyOneItemCount))
            {
                TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
                {
                    LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_1)
                }, SureExchangGold, null);
                isClick = true;
                return;
            }
            new NetSendLuckJunbeiMaterial(1, 0);
        }
    }

    /// <summary>
    /// Mirrors Invoke_Gold_One for pool 2, using prop 8080501 and a diamond balance check.
    /// </summary>
    public void Invole_Diamond_One()
    {
        if (isClick) { isClick = !isClick; }
        else { return; }

        effObj.gameObject.SetActive(false);
        effObj.transform.SetParent(DiamondOneButton.transform);
        effObj.transform.localPosition = new Vector3(0, 4, 0);
        effObj.gameObject.SetActive(true);
        if (dataDiamond.freeCount > 0 && diamonetime <= 0)
        {
            new NetSendLuckJunbeiMaterial(2, 0);
            return;
        }

        CsItemData itemdata = ServerItemData.Inst().GetPropItemData(8080501);
        if (itemdata != null && itemdata.Num > 0)
        {
            new NetSendLuckJunbeiMaterial(2, 0);
        }
        else
        {
            if (!GTool.JudgeDiamondEnough(dataDiamond.buyOneItemCount))
            {
                TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
                {
                    LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA)
                }, SureExchangeDiamond, null);
                isClick = true;
                return;
            }
            new NetSendLuckJunbeiMaterial(2, 0);
        }
    }

    /// <summary>
    /// The ten draw has no free path: a held prop 8080201 sends (1, 1) at once, and otherwise the
    /// gold balance decides.
    /// </summary>
    public void Invoke_Gold_Ten()
    {
        if (isClick) { isClick = !isClick; }
        else { return; }

        effObj.gameObject.SetActive(false);
        effObj.transform.SetParent(GoldTenButton.transform);
        effObj.transform.localPosition = new Vector3(0, 4, 0);
        effObj.gameObject.SetActive(true);


        CsItemData itemdata = ServerItemData.Inst().GetPropItemData(8080201);
        if (itemdata != null && itemdata.Num > 0)
        {
            new NetSendLuckJunbeiMaterial(1, 1);
            return;
        }

        // The check uses payoffTenItemNum, the badge price, not buyTenItemCount. For example, with
        // 1000 and 900 the player needs only 900 gold to pass.
        if (!GTool.JudgeGlodEnough(dataGold.payoffTenItemNum))
        {
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
            {
                LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_1)
            }, SureExchangGold, null);
            isClick = true;

            return;
        }
        new NetSendLuckJunbeiMaterial(1, 1);
    }

    /// <summary>
    /// Mirrors Invoke_Gold_Ten for pool 2, using prop 8080601 and payoffTenItemNum against
    /// diamonds.
    /// </summary>
    public void Invoke_Diamond_Ten()
    {
        if (isClick) { isClick = !isClick; }
        else { return; }

        effObj.gameObject.SetActive(false);
        effObj.transform.SetParent(DiamondTenButton.transform);
        effObj.transform.localPosition = new Vector3(0, 4, 0);
        effObj.gameObject.SetActive(true);
        CsItemData itemdata = ServerItemData.Inst().GetPropItemData(8080601);
        if (itemdata != null && itemdata.Num > 0)
        {
            new NetSendLuckJunbeiMaterial(2, 1);
            return;
        }
        if (!GTool.JudgeDiamondEnough(dataDiamond.payoffTenItemNum))
        {
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
            {
                LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA)
            }, SureExchangeDiamond, null);
            isClick = true;

            return;

        }

        new NetSendLuckJunbeiMaterial(2, 1);
    }

    /// <summary>
    /// Handles the draw result. Error 0 shows the rewards. Error 2 is the diamond shortage and
    /// error 3 is the gold shortage, and both unlock the buttons. Any other error also unlocks
    /// the buttons.
    /// </summary>
    private void UpdateArms(MsgBase msg)
    {
        // A message of any other type fails the cast and is ignored entirely, so isClick is not
        // reset.
        MsgLuckJunbeiMaterial result = msg as MsgLuckJunbeiMaterial;

        if (result != null)
        {
            if (result.errorId == 0)
            {
                int num = result.Datalist.Count;
                // A nonzero Additional appends up to two entries to the server's list. For
                // example, 10 draws plus both a positive AdditionalItemId and a positive rewardId
                // gives 12 entries. When Additional is 0, those fields are not read.
                if (result.Additional != 0)
                {
                    MsgLuckJunbeiMaterialData newdata = new MsgLuckJunbeiMaterialData();
                    if (result.AdditionalItemId > 0)
                    {
                        newdata.ItemId = result.AdditionalItemId;
                        newdata.ItemCount = result.AdditionalItemCount;
                        result.Datalist.Add(newdata);
                    }
                    if (result.rewardId > 0)
                    {
                        MsgLuckJunbeiMaterialData data = new MsgLuckJunbeiMaterialData();
                        data.ItemId = result.rewardId;
                        data.ItemCount = result.rewardnum;
                        result.Datalist.Add(data);
                    }
                }
                // Rewards appear after the coroutine's delay, and isClick stays false until the
                // reward window calls ChangeClickState.
                StartCoroutine(ShowResultByFire(result.Datalist));
            }
            else if (result.errorId == 2)
            {
                TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
                {
                    LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA)
                }, SureExchangeDiamond, null);
                isClick = true;
            }
            else if (result.errorId == 3)
            {
                TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]
                {
                    LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_1)
                }, SureExchangGold, null);
                isClick = true;
            }
            else
            {
                isClick = true;
            }
        }
    }

    private void RefreshArms(MsgBase msg)
    {
        MsgLuckMaterialRefresh result = msg as MsgLuckMaterialRefresh;
        // Type 1 rebuilds the gold half; any other type value rebuilds the diamond half.
        if (result.type == 1)//金币兑换
        {
            InitGoldState(1);
        }
        else//钻石兑换
        {
            InitDiamondState(2);
        }
    }
    private void RefreshTicket(MsgBase msg)
    {
        // The message content is not read; both pools simply re-read their prop counts.
        NetMsgPropData propResult = msg as NetMsgPropData;

        GoldTickInit();
        DiamondTickInit();
    }
    private void GoldTickInit()
    {
        goldtickone();
        goldtickten();
    }

    /// <summary>
    /// Example: holding 3 of prop 8080101 hides the gold icon and price and shows "x3". Without it,
    /// the price returns as the FREE text or buyOneItemCount.
    /// </summary>
    private void goldtickone()
    {
        CsItemData itemdata = null;
        itemdata = ServerItemData.Inst().GetPropItemData(8080101);
        if (itemdata != null && itemdata.Num > 0)
        {
            goldOneIcon.gameObject.SetActive(false);
            goldOnePrice.gameObject.SetActive(false);

            goldTicketOnesp.gameObject.SetActive(true);
            goldTicketOnelb.gameObject.SetActive(true);
            goldTicketOnelb.text = "x" + itemdata.Num;
        }
        else
        {
            goldOnePrice.gameObject.SetActive(true);
            // Same free rule as Invoke_Gold_One, so the label and the handler agree on when a draw
            // is free.
            if (dataGold.freeCount > 0 && goldtime <= 0)
            {
                goldOnePrice.text = LanguageManager.GetText("WINLUCK_TEXT_BTN_FREE");
            }
            else
            {
                goldOnePrice.text = dataGold.buyOneItemCount.ToString();
            }
            goldTicketOnesp.gameObject.SetActive(false);
            goldTicketOnelb.gameObject.SetActive(false);
        }
    }
    private void goldtickten()
    {
        CsItemData itemdata = null;
        itemdata = ServerItemData.Inst().GetPropItemData(8080201);
        if (itemdata != null && itemdata.Num > 0)
        {
            goldTenIcon.gameObject.SetActive(false);
            goldTenPrice.gameObject.SetActive(false);

            goldTicketTensp.gameObject.SetActive(true);
            goldTicketTenlb.gameObject.SetActive(true);
            goldTicketTenlb.text = "x" + itemdata.Num;
        }
        else
        {
            goldTenIcon.gameObject.SetActive(true);
            goldTenPrice.gameObject.SetActive(true);
            goldTicketTensp.gameObject.SetActive(false);
            goldTicketTenlb.gameObject.SetActive(false);
            // A nonzero payoff shows the badge with payoffTenItemNum, and a payoff of 0 hides
            // both. The badge is only updated when prop 8080201 is not held.
            GoldTenOffSell.SetActive(dataGold.payoff == 0 ? false : true);
            GoldTenOffSellPrice.gameObject.SetActive(dataGold.payoff == 0 ? false : true);
            GoldTenOffSellPrice.text = dataGold.payoffTenItemNum.ToString();
        }
    }
    private void DiamondTickInit()
    {
        diamondtickone();
        diamondtickten();
    }
    /// <summary>
    /// Same logic as goldtickone for prop 8080501 and the diamond widgets; unlike the gold version,
    /// it also re-shows the icon.
    /// </summary>
    private void diamondtickone()
    {
        CsItemData itemdata = null;
        itemdata = ServerItemData.Inst().GetPropItemData(8080501);
        if (itemdata != null && itemdata.Num > 0)
        {
            diamondOneIcon.gameObject.SetActive(false);
            diamondOnePrice.gameObject.SetActive(false);

            diamondTickOnesp.gameObject.SetActive(true);
            diamondTickOnelb.gameObject.SetActive(true);
            diamondTickOnelb.text = "x" + itemdata.Num;
        }
        else
        {
            diamondOneIcon.gameObject.SetActive(true);
            diamondOnePrice.gameObject.SetActive(true);
            diamondTickOnesp.gameObject.SetActive(false);
            diamondTickOnelb.gameObject.SetActive(false);
            if (dataDiamond.freeCount > 0 && diamonetime <= 0)
            {
                diamondOnePrice.text = LanguageManager.GetText("WINLUCK_TEXT_BTN_FREE");
            }
            else
            {
                diamondOnePrice.text = dataDiamond.buyOneItemCount.ToString();
            }
        }
    }
    private void diamondtickten()
    {
        CsItemData itemdata = null;
        itemdata = ServerItemData.Inst().GetPropItemData(8080601);
        if (itemdata != null && itemdata.Num > 0)
        {
            diamondTenIcon.gameObject.SetActive(false);
            diamondTenPrice.gameObject.SetActive(false);

            diamondTickTensp.gameObject.SetActive(true);
            diamondTickTenlb.gameObject.SetActive(true);
            diamondTickTenlb.text = "x" + itemdata.Num;
        }
        else
        {
            diamondTenIcon.gameObject.SetActive(true);
            diamondTenPrice.gameObject.SetActive(true);
            diamondTickTensp.gameObject.SetActive(false);
            diamondTickTenlb.gameObject.SetActive(false);
            // Same badge rule as goldtickten, using the diamond pool's payoff.
            DiamondTenOffSell.SetActive(dataDiamond.payoff == 0 ? false : true);
            DiamondTenOffSellPrice.gameObject.SetActive(dataDiamond.payoff == 0 ? false : true);
            DiamondTenOffSellPrice.text = dataDiamond.payoffTenItemNum.ToString();
        }
    }
    /// <summary>
    /// Waits 1.5 s before building the reward list, then hides effObj whether or not a window was
    /// shown.
    /// </summary>
    private IEnumerator ShowResultByFire(List<MsgLuckJunbeiMaterialData> ranageDataList)
    {
        yield return new WaitForSeconds(1.5f);
        List<object> objs = new List<object>();

        MsgLuckJunbeiMaterialData data = null;
        for (int i = 0; i < ranageDataList.Count; i++)
        {
            data = ranageDataList[i];
            GetReward(ref objs, data);
        }

        if (objs.Count > 0)
        {
            // The window receives 0 and the reward array. Its callback ChangeClickState is the
            // unlock path after a successful draw.
            TipPropSubWin.ShowPropReward(new object[2] { 0, objs.ToArray() }, ChangeClickState);
        }
        effObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Skips null entries and entries with ItemId 0. An entry is added only when GetRewardElem
    /// returns data.
    /// </summary>
    private void GetReward(ref List<object> lst, MsgLuckJunbeiMaterialData elem)
    {
        if (elem == null) return;
        TipsUibase data = null;
        if (elem.ItemId != 0)
        {
            data = GetRewardElem(elem.ItemId, elem.ItemCount);
            if (data != null) lst.Add(data);
        }
    }

    /// <summary>
    /// Returns null for id 0 or when the lookup leaves baseData null; otherwise it copies the count
    /// into num.
    /// </summary>
    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            TipsUibase baseData = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(id, ref baseData);
            if (baseData != null)
            {
                baseData.num = count;
            }
            else
            {
                return null;
            }
            return baseData;
        }
        return null;
    }

    /// <summary>
    /// Unlocks the draw buttons once the reward window has finished.
    /// </summary>
    private void ChangeClickState()
    {
        isClick = true;
    }
}
