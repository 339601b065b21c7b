/*
 * Drives the weapon-group panel: it fills one item row per group 0–6 plus the vest and helmet
 * slots, tracks the selected tab, slot and item, and sends equip and purchase requests to the
 * server. Start subscribes four broadcast handlers, and OnDestroy releases the same four. Server
 * replies come back through those handlers: UpdateShowInfo after an equip and UpdateArmorGroup
 * after an armor purchase. They update the shared selection fields (curSelectTab,
 * curSelectWeapons, curSelectClickPos, curSelect) and refresh the rows. Lock icons and timed-group
 * markers are rebuilt from the player's unlock flags whenever a refresh push arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UI;
using UnityEngine;

public class WeaponsPanel : MonoBehaviour
{
    /// <summary>
    /// One row per weapon group, indexed by group id; InitShowWeapons reads indexes 0–6 directly,
    /// so the list must hold at least that many entries.
    /// </summary>
    public List<WeaponsPanelItemInfo> vItemManagerList = new List<WeaponsPanelItemInfo>();
    public WeaponsBarInfo barinfo;
    /// <summary>
    /// 选中的武器组
    /// </summary>
    public int curSelectTab = -1;
    /// <summary>
    /// 选中的武器
    /// </summary>
    public int curSelectWeapons = -1;
    /// <summary>
    /// 选中的武器栏位置
    /// </summary>
    public int curSelectClickPos =-1;
    /// <summary>
    /// Server id of the item chosen in the shop list (NotifyItemClick) or just equipped
    /// (UpdateShowInfo); Equipmentweapons sends it as the item to equip.
    /// </summary>
    private int curSelect = -1;
    /// <summary>
    /// Slot that a bought vest or helmet is equipped into once UpdateArmorGroup hears the purchase
    /// succeeded; Invoke_ArmorItem or Invoke_Helmet must set it before the buy request goes out.
    /// </summary>
    private int ArmorselectPos=-1;
    private bool _gunGroupUnlock;

    /// <summary>
    /// Each icon array uses index 0 for the unlocked look and index 1 for the locked look;
    /// GugGroupRefresh switches between them.
    /// </summary>
    public GameObject[] GunGroupThreeIcon;
    public GameObject[] GunGroupFourIcon;
    public GameObject[] GunGroupFiveIcon;
    public GameObject[] GunGroupSixIcon;
    public GameObject[] GunGroupSeventIcon;
    public UIToggle GunGroupThreeToggle;
    public UIToggle GunGroupFourToggle;
    public UIToggle GunGroupFiveToggle;
    public UIToggle GunGroupSixToggle;
    public UIToggle GunGroupSevenToggle;

    public Callback<int> onCallback;
    public WeaponsPanlItemData HelmetItem;
    public WeaponsPanlItemData ArmorItem;
    public GameObject uavObj;
    public UILabel uavfight;

    /// <summary>
    /// Indexes 0–3 belong to groups 3–6 in OnClickTab; a null entry just skips that notice.
    /// </summary>
    public WinWeaponNoticePanel[] NoticePanel;
    public UISprite timeFour;
    public UISprite timeFive;
    public UISprite timeSix;
    public UISprite timeSeven;

    public WeaponsBagTips BagTips;

    // Use this for initialization
    void Start()
    {
        // Runs before the listeners are added, so the first draw does not depend on any pushed
        // message.
        InitAllData();
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort) MPID_GUNGROUP.MPID_GUNGROUPCHANGESUCCESS).ToString(), 
            UpdateShowInfo);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(ShopMsg.ItemClick.ToString(), NotifyItemClick);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort) MPID_PUSH.MPID_GUNGROUPREFRESH).ToString(), 
            GugGroupRefresh);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort) MPID_PUSH.MPID_BUYARMORONSHOP).ToString(), 
            UpdateArmorGroup);

        // The coroutine waits 0.2 s before its first tab click, so the rows built above are drawn
        // before selection logic runs.
        StartCoroutine(InitWeaponTabSelect());

    }

    public void InitAllData()
    {
        InitShowWeapons();
        GugGroupRefresh(null);
        ResetWeaponGroup();

        // These run after GugGroupRefresh has enabled or disabled each toggle, so the toggles stay
        // hidden whatever their lock state.
        GunGroupThreeToggle.gameObject.SetActive(false);
        GunGroupFourToggle.gameObject.SetActive(false);
        GunGroupFiveToggle.gameObject.SetActive(false);
        GunGroupSixToggle.gameObject.SetActive(false);
        GunGroupSevenToggle.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Each release must use the same key and handler as its AddListener in Start, or the
        // broadcaster keeps calling this destroyed panel.
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort) MPID_GUNGROUP.MPID_GUNGROUPCHANGESUCCESS).ToString(), 
            UpdateShowInfo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.ItemClick.ToString(), NotifyItemClick);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort) MPID_PUSH.MPID_GUNGROUPREFRESH).ToString(), 
            GugGroupRefresh);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort) MPID_PUSH.MPID_BUYARMORONSHOP).ToString(), 
            UpdateArmorGroup);
    }

    void InitShowWeapons()
    {
        var list = GameProData.Inst().equipList.weaponsDictionary;
        if (list.Count > 0 && list != null)
        {
            foreach (int i in list.Keys)
            {
                // Keys 0–6 map to the row list; key 7 holds the vest and helmet, which
                // InitShowArmor draws separately.
                if (i < 7)
                {
                    var item = vItemManagerList[i];
                    item.onClick = OnClickTab;
                    item.Init(this, i);
                }
            }
        }

        // The countdown marker shows only for a group that is unlocked and has a time other than
        // -1, which is read here as an untimed unlock.
        if (GameProData.Inst().player.me.UnlockGunGroupFour
            && GameProData.Inst().player.me.GunGroupFourTime != -1)
        {
            timeFour.gameObject.SetActive(true);
        }
        else
        {
            timeFour.gameObject.SetActive(false);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupFive
            && GameProData.Inst().player.me.GunGroupFiveTime != -1)
        {
            timeFive.gameObject.SetActive(true);
        }
        else
        {
            timeFive.gameObject.SetActive(false);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupSix
            && GameProData.Inst().player.me.GunGroupSixTime != -1)
        {
            timeSix.gameObject.SetActive(true);

        }
        else
        {
            timeSix.gameObject.SetActive(false);
        }
        if (GameProData.Inst().player.me.UnlockGunGroupSeven
            && GameProData.Inst().player.me.GunGroupSevenTime != -1)
        {
            timeSeven.gameObject.SetActive(true);

        }
        else
        {
            timeSeven.gameObject.SetActive(false);
        }

        InitShowArmor();

    }

    void InitShowArmor()
    {
        // Group 7 stores the vest at index 0 (slot 49) and the helmet at index 1 (slot 50); a
        // missing key 7 throws here.
        int helmetid = GameProData.Inst().equipList.weaponsDictionary[7][1];
        int armorid = GameProData.Inst().equipList.weaponsDictionary[7][0];
        CSEquipData helmetdata = ServerEquipData.Inst().GetCsEquipDataById(helmetid);
        CSEquipData armordata = ServerEquipData.Inst().GetCsEquipDataById(armorid);

        ArmorItem.InitShow(this, 49, armordata, armorid);
        HelmetItem.InitShow(this, 50, helmetdata, helmetid);
    }

    /// <summary>
    /// 商店购买防具
    /// </summary>
    /// <param name="arg1"></param>
    void OnBuyArmor(object arg1)
    {
        int id = (int)arg1;
        ReqShopBuyGoods reqGoods = new ReqShopBuyGoods();
        reqGoods.UserId = GameProData.Inst().player.me.playerID;
        reqGoods.GoodsId = id;
        reqGoods.GoodsCount = 1;
        var data = ProxyShopStore.Instance.GetShopDataByItemId(id);
        if (data!=null)
        {
            reqGoods.Price = data.BuyPrice;
        }
        new NetSendShopBuyGoods(reqGoods);
    }

    public void Invoke_ChangeTeam()
    {
        UIModelManager.Instance.ChangeTeamType();
    }
    /// <summary>
    /// 防弹衣
    /// </summary>
    public void Invoke_ArmorItem()
    {
        // The vest slot is the product of the two GameProData constants, and the helmet slot in
        // Invoke_Helmet is one past it.
        ArmorselectPos = GameProData.kMaximumWeaponStesCount*GameProData.kMaximumWeaponClickIndex;
        // If the player already owns a vest, the first one found in the dictionary's enumeration
        // is selected and nothing is bought; otherwise a purchase prompt is shown.
        foreach (var item in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (item.weaponsoft == (int)EWeapoonType.EW_Vest)
            {
                // isEquip is false, so ClickItemPos broadcasts the type click to the shop list.
                ClickItemPos(ArmorselectPos, item, false);
                return;
            }
        }

        var shopdata = ProxyShopStore.Instance.GetShopDataByItemId(RecommendConfig.VestItemId);
        if (shopdata != null)
        {
            // The dialog text embeds the price, and the ShopID travels as the second element so
            // OnBuyArmor can use it as the goods id.
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[]
            {string.Format(LanguageManager.GetText("NEWWINSHOP_TIP_BUYBULLETPROOFVEST"), shopdata.BuyPrice), shopdata.ShopID}, OnBuyArmor);
          
        }
    }

    /// <summary>
    /// 头盔
    /// </summary>
    public void Invoke_Helmet()
    {
        // Same flow as Invoke_ArmorItem, for helmets, one slot past the vest.
        ArmorselectPos = GameProData.kMaximumWeaponStesCount*GameProData.kMaximumWeaponClickIndex+1;
        foreach (var item in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (item.weaponsoft == (int)EWeapoonType.EW_Helmet)
            {
                ClickItemPos(ArmorselectPos, item, false);
                return;
            }
        }

        var shopdata = ProxyShopStore.Instance.GetShopDataByItemId(RecommendConfig.HelmetItemId);
        if (shopdata != null)
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[]
            {string.Format(LanguageManager.GetText("NEWWINSHOP_TIP_BUYHELMET"), shopdata.BuyPrice), shopdata.ShopID}, OnBuyArmor);
        }
    }

    /// <summary>
    /// Handles the purchase push. On success, when the bought item is a helmet or vest equip and
    /// CheckIsInWeapons returns 7 or more, it asks the server to place it in ArmorselectPos.
    /// </summary>
    private void UpdateArmorGroup(MsgBase msg)
    {
        MsgShopBuyGoods reqMsg = msg as MsgShopBuyGoods;
       
        if (reqMsg.Result == ErrorCodes.NoError)
        {
            var data = ServerEquipData.Inst().GetCsEquipDataById(reqMsg.ServerId);
            if (data.type == CUSTOMTYPE.EQUIP)
            {
              
                if (data.weaponsoft == (int)EWeapoonType.EW_Helmet ||
                  data.weaponsoft == (int)EWeapoonType.EW_Vest)
                {
                    var pos = GameProData.Inst().equipList.CheckIsInWeapons(reqMsg.ServerId);
                    if (pos >= 7)
                    {
                        new NetSendGunGroupData(ArmorselectPos, reqMsg.ServerId);
                    }

                }
            }


        }
    }

    /// <summary>
    /// 选择武器组
    /// </summary>
    /// <param name="groundID"></param>
    /// <param name="weaponPos"></param>
    private void OnClickTab(int groundID, int weaponPos)
    {
        // Group 2 is gated by its own unlock flag and offers a VIP prompt; the 0 in the array is
        // the code TipsMsg maps to ShowVip.
        if (groundID==2&&!GameProData.Inst().player.me.UnlockGunGroupThree)
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] {LanguageManager.GetText("NEWWINWAREHOUSE_WEAPONSUNLOCK_0"), 0}, TipsMsg);
            return;
        }
	 	// Groups above 2 are checked with an id one higher, so tab 3 asks
	 	// SelectWeaponsIsUnlock(4). A locked group leads to the bag check instead of being
	 	// selected.
	 	if (groundID>2&&!GameProData.Inst().equipList.SelectWeaponsIsUnlock(groundID+1))
		{
			CheckPlayerHasBag(groundID);
			return;
		}
        // For an unlocked timed group (tabs 3–6), the matching notice panel opens with that
        // group's remaining time; selection then continues as normal.
        if (groundID == 3 && GameProData.Inst().player.me.UnlockGunGroupFour
            && GameProData.Inst().player.me.GunGroupFourTime != -1 && NoticePanel[0] != null)
        {
            NoticePanel[0].Show(GameProData.Inst().player.me.GunGroupFourTime);
        }
        if (groundID == 4 && GameProData.Inst().player.me.UnlockGunGroupFive
            && GameProData.Inst().player.me.GunGroupFiveTime != -1 && NoticePanel[1] != null)
        {
            NoticePanel[1].Show(GameProData.Inst().player.me.GunGroupFiveTime);
        }
        if (groundID == 5 && GameProData.Inst().player.me.UnlockGunGroupSix
            && GameProData.Inst().player.me.GunGroupSixTime != -1 && NoticePanel[2] != null)
        {
            NoticePanel[2].Show(GameProData.Inst().player.me.GunGroupSixTime);
        }
        if (groundID == 6 && GameProData.Inst().player.me.UnlockGunGroupSeven
            && GameProData.Inst().player.me.GunGroupSevenTime != -1 && NoticePanel[3] != null)
        {
            NoticePanel[3].Show(GameProData.Inst().player.me.GunGroupSevenTime);
        }
        // Listeners hear about the click before the selection fields change.
        if (onCallback != null)
            onCallback(groundID);
        curSelectTab = groundID;

        GameProData.Inst().equipList.Select = curSelectTab;
        // The shown weapon is the group's first entry. If that is 0, it takes the second entry
        // when the list has more than 2 items, otherwise the third.
        curSelectWeapons = GameProData.Inst().equipList.GetWeaponsList(groundID)[0];
        curSelectWeapons = curSelectWeapons == 0 ?
            GameProData.Inst().equipList.GetWeaponsList(groundID).Count > 2 ? GameProData.Inst().equipList.GetWeaponsList(groundID)[1] :
            GameProData.Inst().equipList.GetWeaponsList(groundID)[2] : curSelectWeapons;
        // When nothing is found, the negated slot position marks an empty slot, so position 9
        // gives -9.
        curSelectWeapons = curSelectWeapons == 0 ? weaponPos * -1 : curSelectWeapons;
        curSelectClickPos = weaponPos;
        int selectSoft = Combat.VirtualData.Inst.Gungroup.GetWeaponsSoft(curSelectWeapons, curSelectClickPos);
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(curSelectWeapons);
        int xmlId = 0;
        // Vest and helmet ids leave xmlId at 0 for the model view, and so does an unknown id.
        if (data != null && data.weaponsoft != (int)EWeapoonType.EW_Vest && data.weaponsoft != (int)EWeapoonType.EW_Helmet)
        {
            xmlId = data.vXmlId;
        }

        UIModelManager.Instance.UpdateModel(xmlId, EquipformType.Form1);
        ResetWeaponGroup();
        // Only groups 0–2 are stored as the current key; the timed groups 3–6 change Select but
        // not CurSecletedKey.
        if (groundID == 0 || groundID == 1 || groundID == 2)
        {
            GameProData.Inst().equipList.CurSecletedKey = groundID;
        }


       


    }

    /// <summary>
    /// 选中武器位置
    /// </summary>
    /// <param name="vItemPos"></param>
    /// <param name="mEquip"></param>
    public void ClickItemPos(int vItemPos, CSEquipData mEquip, bool isEquip)
    {
        curSelectClickPos = vItemPos;
        // A null item or id 0 becomes the negated position, as in OnClickTab.
        curSelectWeapons = mEquip != null ? mEquip.ServerId : 0;
        curSelectWeapons = curSelectWeapons == 0 ? vItemPos * -1 : curSelectWeapons;
        ResetWeaponGroup();
        if (mEquip != null && mEquip.weaponsoft != (int)EWeapoonType.EW_Vest && mEquip.weaponsoft != (int)EWeapoonType.EW_Helmet)
        {
            if (mEquip.type == CUSTOMTYPE.EQUIP || mEquip.type == CUSTOMTYPE.UAV)
            {
                int pos = GameProData.Inst().equipList.CheckIsInWeapons(curSelectWeapons);
                int xmlId = mEquip.vXmlId;
                // Items that CheckIsInWeapons places beyond slot 7 show the default equip model
                // instead of their own.
                if (pos > 7)
                {
                    xmlId = GameProData.Inst().equipList.GetDefaultEquipId();
                }

                UIModelManager.Instance.UpdateModel(xmlId, EquipformType.Form1);

            }
        }
        int count = vItemManagerList.Count;
        for (int i = 0; i < count; i++)
        {
            // The second pass redraws the rows with showEffect set, after the plain redraw in
            // ResetWeaponGroup.
            vItemManagerList[i].Reset(curSelectTab, true);
        }
        int selectSoft = Combat.VirtualData.Inst.Gungroup.GetWeaponsSoft(curSelectWeapons, curSelectClickPos);
        // Equip-success calls pass true, so a server-driven refresh does not make the shop list
        // jump to another type.
        if (!isEquip)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast<int>(ShopMsg.TypeClick.ToString(), selectSoft);
        }


    }

    /// <summary>
    /// The UAV object is hidden on every reset, and each row redraws against curSelectTab; rows for
    /// other tabs draw empty slots.
    /// </summary>
    public void ResetWeaponGroup()
    {
        int count = vItemManagerList.Count;
        if (uavObj != null)
        {
            uavObj.SetActive(false);
        }
        for (int i = 0; i < count; i++)
        {
            vItemManagerList[i].Reset(curSelectTab);
        }
    }

    /// <summary>
    /// After an equip, this broadcasts EquipStateClear for the item the new one displaces in the
    /// pre-equip list. Skins, vests and helmets look in group 7 instead of the current tab, and a
    /// skin also refreshes the model.
    /// </summary>
    private void NotifyItemState()
    {
        CSEquipData mEquip = ServerEquipData.Inst().GetCsEquipDataById(curSelect);
        int tableID = curSelectTab;
        if (mEquip.type == CUSTOMTYPE.SKIN)
        {
            UIModelManager.Instance.UpdateModel(mEquip.vXmlId, EquipformType.Form1);
            tableID = 7;

        }
        else if (mEquip.weaponsoft == (int)OWN_EWEAPOONTYPE.EW_Vest || mEquip.weaponsoft == (int)OWN_EWEAPOONTYPE.EW_Helmet)
        {
            tableID = 7;
        }
        List<int> lstList = GameProData.Inst().equipList.GetPreWeaponsList(tableID);
        if (lstList != null)
        {
            // Grenades always clear whatever sits at index 2 of the pre-list.
            if (mEquip.weaponsoft == (int)EWeapoonType.EW_Grenade)
            {
                Broadcast.BroadcastMsg.Instance.Broadcast<int>(WarehouseMsg.EquipStateClear.ToString(), lstList[2]);
                return;
            }
            // Other types clear the first entry with the same weaponsoft, and at most one is
            // cleared.
            foreach (int v in lstList)
            {
                var equipData = ServerEquipData.Inst().GetCsEquipDataById(v);
                if (equipData != null && equipData.weaponsoft == mEquip.weaponsoft)
                {
                    Broadcast.BroadcastMsg.Instance.Broadcast<int>(WarehouseMsg.EquipStateClear.ToString(), v);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Codes 0 and 1 open the VIP and recharge screens; any other code does nothing.
    /// </summary>
    private void TipsMsg(object param)
    {
        int code = (int)param;
        switch (code)
        {
            case 0:
                UITools.ShowVip();
                break;
            case 1:
                UITools.ShowRecharge();
                break;
        }

    }

    public void ShowBarInfo()
    {
        if (barinfo != null)
        {
            barinfo.SetBarInfo2(curSelectWeapons, curSelect, curSelectTab);
        }
    }

    /// <summary>
    /// 装备形象武器
    /// </summary>
    public void Equipmentweapons()
    {
        if (GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.RunStepEnd();
        }
        GetPos();
        new NetSendGunGroupData(curSelectClickPos, curSelect);
    }

    /// <summary>
    /// Fires the tab's toggled-objects change, then sets exactly one row toggle on, the one at
    /// index Tab; rows without a UIToggle are skipped.
    /// </summary>
    private void UpdateShowTab(int Tab)
    {
        vItemManagerList[Tab].GetComponent<UIToggledObjects>().Change();

        for (int i = 0; i < vItemManagerList.Count; i++)
        {
            UIToggle toggle = vItemManagerList[i].GetComponent<UIToggle>();
            if (toggle != null)
            {
                if (i == Tab)
                {
                    toggle.GetComponent<UIToggle>().Set(true);
                }
                else
                {
                    toggle.GetComponent<UIToggle>().Set(false);
                }
            }
        }
    }

    private void UpdateShowInfo(MsgBase msg)
    {
        // Replies that arrive while the panel's parent is inactive are dropped and leave the
        // selection as it was.
        if (!gameObject.transform.parent.gameObject.activeSelf)
        {
            return;
        }

        MsgGunGroupDartaSuccess req = msg as MsgGunGroupDartaSuccess;
        // ErrorId 0 is success. Codes 1–8 map to fixed messages, and any other code shows nothing.
        if (req.ErrorId == 0)
        {
            CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(req.ServerId);
            if (data != null)
            {
                curSelect = req.ServerId;
                NotifyItemState();
                Broadcast.BroadcastMsg.Instance.Broadcast<int>(WarehouseMsg.EquipSuccess.ToString(), curSelect);
                // With the shop window open, the panel jumps to the tab that owns the returned
                // position and selects it there. Otherwise only the current slot and the armor row
                // refresh, and nothing happens for grenades.
                if (CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinShop))
                {
                    ClickItemPos(req.PosId, data, true);
                    UpdateShowTab(Combat.VirtualData.Inst.Gungroup.GetWeaponTab(req.PosId));
                    OnClickTab(Combat.VirtualData.Inst.Gungroup.GetWeaponTab(req.PosId), req.PosId);
                 
                }
                else if (data.weaponsoft != (int)CSOUPLEWEAPON.Grenade)
                {
                    ClickItemPos(curSelectClickPos, data, true);
                    InitShowArmor();
                }
            }

            if (barinfo != null)
            {
                barinfo.ReferButtonData(false);
            }
        }
        else
        {
            switch (req.ErrorId)
            {
                case 1:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_FAIL));
                    break;
                case 2:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_SPOSFAIL));
                    break;
                case 3:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_POSFAIL));
                    break;
                case 4:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_ORDERFAIL));
                    break;
                case 5:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_SAME));
                    break;
                case 6:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_NOEXIST));
                    break;
                case 7:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_POSNOT));
                    break;
                case 8:
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_WEAPON_OVERDUE));
                    break;
            }
        }
    }

    /// <summary>
    /// Shop list click handler: stores the item, recomputes its slot for the current tab and
    /// updates the info bar.
    /// </summary>
    public void NotifyItemClick(int itemId)
    {
        curSelect = itemId;
        GetPos();
        if (barinfo != null)
        {
            barinfo.SetBarInfo2(curSelectWeapons, curSelect, curSelectTab);
        }
    }

    /// <summary>
    /// Leaves curSelectClickPos unchanged when curSelect has no data.
    /// </summary>
    private void GetPos()
    {
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(curSelect);
        if (data != null)
        {
            curSelectClickPos = Combat.VirtualData.Inst.Gungroup.GetPos(data, curSelectTab);
        }
    }

    /// <summary>
    /// Vest, helmet, bag and UAV have fixed positions 49–52. Other weapons return the id of the
    /// Gungroup entry whose group equals curSelectTab and whose position matches the weapon's; -1
    /// means no match or a null weapon.
    /// </summary>
    public int GetPos(CSEquipData weapon)
    {
        int pos = -1;
        if (weapon != null)
        {
            //修改道具卡位置data表武器类型
            switch (weapon.weaponsoft)
            {
                case (int)CSOUPLEWEAPON.Vest:
                    return 49;//武器组多一行

                case (int)CSOUPLEWEAPON.Helmet:
                    return 50;//武器组多一行
                case (int)OWN_EWEAPOONTYPE.EW_Bag:
                    return 51;//背包
                case (int)OWN_EWEAPOONTYPE.EW_Uav:
                    return 52;//uav武器组多一行
                default:
                    Dictionary<int, Gungroup> drat = Combat.VirtualData.Inst.Gungroup.dic;
                    if (drat != null)
                    {
                        foreach (Gungroup g in drat.Values)
                        {
                            if (g.group == curSelectTab && g.position == weapon.weaponsPos)
                            {
                                return g.id;
                            }
                        }
                    }
                    break;
            }

        }

        return pos;
    }

    /// <summary>
    /// 刷新武器组信息
    /// </summary>
    /// <param name="msg"></param>
    void GugGroupRefresh(MsgBase msg)
    {
        if (timeFour!=null)
        {
            if (GameProData.Inst().player.me.UnlockGunGroupFour
                && GameProData.Inst().player.me.GunGroupFourTime != -1)
            {
                timeFour.gameObject.SetActive(true);
            }
            else
            {
                timeFour.gameObject.SetActive(false);
            }

        }
        _gunGroupUnlock = GameProData.Inst().player.me.UnlockGunGroupThree;
        if (_gunGroupUnlock)
        {
            GunGroupThreeIcon[0].SetActive(true);
            GunGroupThreeIcon[1].SetActive(false);
            GunGroupThreeToggle.enabled = true;
        }
        else
        {
            GunGroupThreeIcon[0].SetActive(false);
            GunGroupThreeIcon[1].SetActive(true);
            // A locked group's toggle is switched off before it is disabled, so it cannot stay
            // visually selected.
            GunGroupThreeToggle.Set(false);
            GunGroupThreeToggle.enabled = false;
        }
        if (GameProData.Inst().player.me.UnlockGunGroupFour)
        {
            GunGroupFourIcon[0].SetActive(true);
            GunGroupFourIcon[1].SetActive(false);
            GunGroupFourToggle.enabled = true;
        }
        else
        {
            GunGroupFourIcon[0].SetActive(false);
            GunGroupFourIcon[1].SetActive(true);
            GunGroupFourToggle.Set(false);
            GunGroupFourToggle.enabled = false;
        }
        if (GameProData.Inst().player.me.UnlockGunGroupFive)
        {
            GunGroupFiveIcon[0].SetActive(true);
            GunGroupFiveIcon[1].SetActive(false);
            GunGroupFiveToggle.enabled = true;
        }
        else
        {
            GunGroupFiveIcon[0].SetActive(false);
            GunGroupFiveIcon[1].SetActive(true);
            GunGroupFiveToggle.Set(false);
            GunGroupFiveToggle.enabled = false;
        }
        if (GameProData.Inst().player.me.UnlockGunGroupSix)
        {
            GunGroupSixIcon[0].SetActive(true);
            GunGroupSixIcon[1].SetActive(false);
            GunGroupSixToggle.enabled = true;
        }
        else
        {
            GunGroupSixIcon[0].SetActive(false);
            GunGroupSixIcon[1].SetActive(true);
            GunGroupSixToggle.Set(false);
            GunGroupSixToggle.enabled = false;
        }
        if (GameProData.Inst().player.me.UnlockGunGroupSeven)
        {
            GunGroupSeventIcon[0].SetActive(true);
            GunGroupSeventIcon[1].SetActive(false);
            GunGroupSevenToggle.enabled = true;
        }
        else
        {
            GunGroupSeventIcon[0].SetActive(false);
            GunGroupSeventIcon[1].SetActive(true);
            GunGroupSevenToggle.Set(false);
            GunGroupSevenToggle.enabled = false;
        }

    }

    private IEnumerator InitWeaponTabSelect()
    {
        // This local shadows the curSelect field, so the field is left untouched. A stored tab of
        // 0 or less falls back to tab 0.
        int curSelect = GameProData.Inst().equipList.Select;
        if (curSelect <= 0)
        {
            UpdateShowTab(0);
            yield return new WaitForSeconds(0.2f);
            OnClickTab(0, 0);
        }
        else
        {
            UpdateShowTab(curSelect);
            yield return new WaitForSeconds(0.2f);
            // The slot passed is tab × 7, so tab 3 starts at position 21.
            OnClickTab(curSelect, curSelect * 7);
           
        }
    }

    /// <summary>
    /// Loads the panel prefab from Resources, instantiates it under root, resets its local
    /// transform and re-runs screen adaptation. The instance is returned; the loaded asset is not
    /// parented.
    /// </summary>
    public static GameObject Load(Transform root)
    {
        GameObject obj = Resources.Load("Hud/WeaponsPanel", typeof(GameObject)) as GameObject;
        obj = Instantiate(obj) as GameObject;
        obj.transform.parent = root;
        obj.transform.Reset();
        Adaption(obj);
        return obj;
    }
  /// <summary>
  /// Does nothing when the object has no UIAdaption component.
  /// </summary>
  public static void Adaption(GameObject go)
    {
        UIAdaption.UIAdaption adaption = go.GetComponent<UIAdaption.UIAdaption>();
        if (adaption != null)
            adaption.ReAdaption();
    }

  /// <summary>
  /// Locked groups 3–6 map to item trigger ids 27–30; any other id keeps 0. Owned ITEM entries
  /// whose table row has that trigger are collected and shown in BagTips. With none, a hint keyed
  /// by the group number is queued, so group 4 reads NEWWINWAREHOUSE_TIP_OPEN_BAG_TIPS4.
  /// </summary>
  private void CheckPlayerHasBag(int Bagid)
  {
	  int bagtype = 0;
	  switch (Bagid)
	  {
		  case 3:
			  bagtype = 27;
			  break;
		  case 4:
			  bagtype = 28;
			  break;
		  case 5:
			  bagtype = 29;
			  break;
		  case 6:
			  bagtype = 30;
			  break;
	  }
	  var itemInfoList = new List<Item>();
	  foreach (var item in ServerItemData.Inst().ServerDataDic.Values)
	  {
		  if (item != null && item.type == CUSTOMTYPE.ITEM)
		  {
			  var itemInfo = XmlsManager.Inst.item.getDataById(item.ItemId);
			  if (itemInfo != null && itemInfo.triggerid == bagtype)
			  {
				  itemInfoList.Add(itemInfo);
			  }
		  }
	  }
		if (itemInfoList.Count>0)
	  {
		  if (BagTips!=null)
		  {
			  BagTips.Init(itemInfoList,Bagid);
		  }
	  }
	  else
	  {
		  InfoQueue.I.Enqueue(LanguageManager.GetText(string.Format("NEWWINWAREHOUSE_TIP_OPEN_BAG_TIPS{0}",Bagid)));
	  }
  } 



}
