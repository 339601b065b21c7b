/*
 * Drives one cell of the warehouse list. ShowEquip, ShowItem and ShowUAV fill the shared labels
 * and sprites from a data record, and each remembers that record so later events can redraw it.
 * Equipment and drone cells wire the cell button to EquipBtnClick, which broadcasts the record as
 * an equip-click message; plain items disable the button instead. The cell listens for
 * equip-success and equip-state-clear messages that carry a server id, and RefreshEquip redraws
 * the cell when that id is its own. UIWarehouseEquipItem reuses the base ShowEquip and then
 * rewrites the button text, the worn-slot range and the in-use marker.
 */
using UnityEngine;

using Broadcast;

public class UIWarehouseDetailsItem : UIGoodsDetailsItemBase
{
    public UILabel ParmLbl;
    public UILabel timeLbl;

    public UISprite equipIndex;
    public UISprite ReadyEquip;                 //正在使用

    public UISprite Superlogo;
	public UISprite debris;
	public UILabel Lv;
    public UISprite LvTag;

    public UILabel numLbl;

    public GameObject Star;
    public GameObject GuideIcon;//新手引导图标
	public GameObject rednew;                   //新获得提示

    public GameObject CashCoupon;	//现金抵用券

    /// <summary>
    /// Last record passed to a Show method. A null argument leaves the earlier record in place, so
    /// RefreshEquip and EquipBtnClick still act on it.
    /// </summary>
    private CSDataBase _basedata;
    public CSDataBase basedata
    {
        get
        {
            return _basedata;
        }
    }

    public void RefreshContrast()
    {
        btncolor.gameObject.SetActive(false);
    }
    /// <summary>
    /// Reused display record. Each Show call refills it through EquipTool.GetUIBaseByID, and
    /// EquipBtnClick reads its type, so its contents reflect the most recent Show call.
    /// </summary>
    Uibase uibase = new Uibase();
    
	void Start ()
    {
        // Both messages go to the same handler. Listeners are added in Start and released in
        // OnDestroy, so a cell reacts only while it exists.
        Broadcast.BroadcastMsg.Instance.AddListener<int>(WarehouseMsg.EquipSuccess.ToString(), RefreshEquip);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(WarehouseMsg.EquipStateClear.ToString(), RefreshEquip);
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WarehouseMsg.EquipSuccess.ToString(), RefreshEquip);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WarehouseMsg.EquipStateClear.ToString(), RefreshEquip);
    }

    /// <summary>
    /// Redraws the cell for a weapon, armor or skin record. Each optional marker is hidden first,
    /// then the quality logo, new-item dot, time label, button style and slot marker are switched
    /// on from the data. A record that is not equipment data only hides the guide and coupon
    /// objects and rebinds the button.
    /// </summary>
    public virtual void ShowEquip(CSDataBase basedata)
    {
        GuideIcon.SetActive(false);
        CashCoupon.SetActive(false);
        if (null != basedata)
        {
            _basedata = basedata;
        }
        // The button stays clickable here, unlike in ShowItem, which disables its collider.
        btncolor.GetComponent<BoxCollider>().enabled = true;
		UIEventListener.Get(btncolor.gameObject).onClick = (a) =>
        {
            EquipBtnClick();
        };

        CSEquipData equip = basedata as CSEquipData;
        if (null != equip)
        {
            EquipTool.GetUIBaseByID(equip.vXmlId, ref uibase);
            // The sort-value text is appended to the name before UpdataUI draws it.
            uibase.name = uibase.name + UITools.ChangeLblTextBySortValue(equip.sortValue);
            UpdataUI(uibase);
            if (debris != null)
            {
                debris.gameObject.SetActive(false);
            }

            numLbl.gameObject.SetActive(false);
            Lv.gameObject.SetActive(false);
            LvTag.gameObject.SetActive(false);
            Superlogo.gameObject.SetActive(false);
            equipIndex.gameObject.SetActive(false);
            ReadyEquip.gameObject.SetActive(false);

            Equipui equipui = EquipTool.GetEquipuiDataByEquip(equip.vXmlId);
			if(rednew != null)
			{
				// The red dot shows while the record's server id is still listed among newly
				// obtained items.
				if(GameProData.Inst().newGetItemList.ContainsKey(equip.ServerId))
            	{
                	rednew.gameObject.SetActive(true);
            	}
				else
				{
					rednew.gameObject.SetActive(false);
				}
			}
            if (equipui != null && Superlogo != null)
            {
                Superlogo.spriteName = UIHandle.GetWeaponsQualifyingSuperLogo(equipui.qualityclass);
                Superlogo.atlas = UITools.UpdateAtlas(Superlogo.spriteName);
                Superlogo.MakePixelPerfect();
                // MakePixelPerfect first sets the logo to its native size. Quality classes of 101
                // and above are then scaled to 0.7, while lower classes keep scale 1.
                Superlogo.transform.localScale = equipui.qualityclass >= 101 ? (new Vector3(0.7f, 0.7f, 0.7f)) : Vector3.one;
                Superlogo.gameObject.SetActive(true);
            }

            // A surplusTime of -1 shows the parameter label and hides the time label. Any other
            // value, including 0, shows the formatted remaining time instead.
            if (ParmLbl != null)
                ParmLbl.gameObject.SetActive(equip.surplusTime == -1 ? true : false);
            if (timeLbl != null)
            {
                timeLbl.gameObject.SetActive(equip.surplusTime == -1 ? false : true);
                timeLbl.text = UITools.ParseDataToTimes(equip.surplusTime, equip.type);
            }
            if (BtnLabel != null)
            {
                // The bracketed hex prefix and the [-] suffix are NGUI color markup around the
                // localized equip text. The guide check below compares against this exact string.
                BtnLabel.text = "[4d2c08]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_EQUIP) + "[-]";
                btncolor.spriteName = "comm_1_btn_yellow_S";
            }

            int equipIndexValue = -1;

            // CheckIsInWeapons returns the loadout slot that holds this server id. Slots 0 to 7
            // switch the button to the unequip style; any other value, such as a negative one,
            // keeps the equip style.
            equipIndexValue = GameProData.Inst().equipList.CheckIsInWeapons(equip.ServerId);
            if (equipIndexValue >= 0 && equipIndexValue <= 7)
            {
                BtnLabel.text = "[0c3163]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DOWN) + "[-]";
                btncolor.spriteName = "comm_1_btn_blue_S";

                Combat.Enum.WponSoft soft = (Combat.Enum.WponSoft)equip.weaponsoft;

                // Skins, armor and helmets show the generic in-use marker, and skins also hide the
                // button. Other equipment shows a slot-specific logo; for example, slot 2 uses
                // WarehouseUtility.WeaponsLogo(2).
                if (equip.type == CUSTOMTYPE.SKIN)
                {
                    ReadyEquip.gameObject.SetActive(true);
                    btncolor.gameObject.SetActive(false);
                }
                else if (equip.type == CUSTOMTYPE.EQUIP)
                {
                    if (soft == Combat.Enum.WponSoft.Armor || soft == Combat.Enum.WponSoft.Helmet)
                    {
                        ReadyEquip.gameObject.SetActive(true);
                    }
                    else
                    {
                        equipIndex.gameObject.SetActive(true);
                        equipIndex.spriteName = WarehouseUtility.WeaponsLogo(equipIndexValue);
                        ReadyEquip.gameObject.SetActive(false);
                    }
                }
            }

            Star.gameObject.SetActive(false);
            #region//新手引导
            // The guide icon can appear only while the label still reads as equip, which means the
            // item is not in slots 0 to 7.
            if (BtnLabel.text == "[4d2c08]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_EQUIP) + "[-]")
            {
                // A missing PlayerPrefs key means this guide step has not run yet. The flag is
                // cleared at once, so only the first qualifying cell drawn afterwards shows the
                // icon.
                if (!PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[8]))//检查引导有没有进行过
                {
                    if (GuideManager.Inst.guidePartManager.isPutOnWeaponEffetc)
                    {
                        GuideManager.Inst.guidePartManager.isPutOnWeaponEffetc = false;
                        GuideIcon.SetActive(true);
                    }
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// 显示道具
    /// </summary>
    /// <param name="basedata">道具</param>
	public virtual void ShowItem(CSDataBase basedata)
    {
        // Items are view-only here: the collider is disabled and no click handler is bound.
        GuideIcon.SetActive(false);
        if (null != basedata)
        {
            _basedata = basedata;
        }
        btncolor.GetComponent<BoxCollider>().enabled = false;
        // The id comes from CsItemData.ItemId or CSEquipData.vXmlId. A record of neither type, or
        // an id of 0 or less, leaves the cell's widgets as they were.
        int itemId = 0;
        CsItemData item = basedata as CsItemData;
        if (null != item)
        {
            itemId = item.ItemId;
        }

        CSEquipData equip = basedata as CSEquipData;
        if (null != equip)
        {
            itemId = equip.vXmlId;
        }
        if (itemId > 0)
        {
            
            EquipTool.GetUIBaseByID(itemId, ref uibase);
            UpdataUI(uibase);
            Lv.gameObject.SetActive(false);
            LvTag.gameObject.SetActive(false);
            Star.gameObject.SetActive(false);

            if (ParmLbl != null)
            {
                ParmLbl.gameObject.SetActive(false);
            }
            equipIndex.gameObject.SetActive(false);
            ReadyEquip.gameObject.SetActive(false);

            //除了类型为碎片的物品不需要这个类,其他都要隐藏
            if (Superlogo != null)
            {
                Superlogo.gameObject.SetActive(false);
            }

            //只有碎片类型的有
            if (debris != null)
            {
                // Only records whose display type is DEBRIS show the fragment marker.
                debris.gameObject.SetActive(uibase.type == CUSTOMTYPE.DEBRIS ? true : false);
            }

            if (BtnLabel != null)
            {
                BtnLabel.text = "[25313c]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DETAILS) + "[-]";
            }
            if (btncolor != null)
            {
                btncolor.spriteName = "comm_1_btn_white_S";
            }
            if (null != item)
            {
                numLbl.gameObject.SetActive(true);
                timeLbl.gameObject.SetActive(false);

                CashCoupon.SetActive(false);

                // The count text is the localized prefix followed directly by item.Num.
                numLbl.text = string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_COUNT), item.Num);
                timeLbl.text = UITools.ParseDataToTimes(item.surplusTime, item.type);
            }
            else if (null != equip)
            {
                numLbl.gameObject.SetActive(false);

                // Equipment records reaching this branch are either fight items, shown with a
                // remaining-time label, or cash coupons, shown with the coupon panel. Other types
                // leave the time label and coupon panel as they were.
                if (equip.type == CUSTOMTYPE.FIGHTITEM)
                {
                    timeLbl.gameObject.SetActive(true);
                    CashCoupon.SetActive(false);

                    timeLbl.text = UITools.ParseDataToTimes(equip.surplusTime, equip.type);
                }
                else if (equip.type == CUSTOMTYPE.CASHCOUPON)
                {
                    //以后优惠券和新增需要的逻辑
                    timeLbl.gameObject.SetActive(false);
                    CashCoupon.SetActive(true);

                    // The coupon object must have children named TimeState, Time and Icon.
                    UILabel TimeStateLbl = CashCoupon.transform.FindChild("TimeState").GetComponent<UILabel>();
                    UILabel couponTimeLbl = CashCoupon.transform.FindChild("Time").GetComponent<UILabel>();
                    UISprite Icon = CashCoupon.transform.FindChild("Icon").GetComponent<UISprite>();

                    Item itm = XmlsManager.Inst.item.GetItemDataById(equip.vXmlId);
                    if (null != itm)
                    {
                        int tmpValue = 0;
                        Color stateLblColor = Color.white;
                        string stateLblStr = "已过期";
                        Color stateLblValueColor = Color.red;

                        // triggerParam[1] is the active span. A durability above 0 and within that
                        // span counts as active and shows the durability itself; anything else
                        // shows a countdown of durability minus the span. For example, with a span
                        // of 3600, a durability of 5000 shows a countdown of 1400, and a
                        // durability of 1200 shows 1200 as active.
                        if (equip.vCurDurable > 0 && equip.vCurDurable <= itm.triggerParam[1])
                        {
                            stateLblStr = "生效中";
                            tmpValue = equip.vCurDurable;
                            stateLblValueColor = new Color(1f, 0.5411765f, 0f);
                            stateLblColor = new Color(1f, 0.7764706f, 0f);
                        }
                        else
                        {
                            stateLblStr = "生效倒计时";
                            tmpValue = equip.vCurDurable - itm.triggerParam[1];
                            stateLblValueColor = new Color(0.6745098f, 0.8117647f, 0.8980392f);
                        }

                        // The state label takes the value color, while the time label and the icon
                        // share the state color, which stays white in the countdown case.
                        TimeStateLbl.text = stateLblStr;
                        TimeStateLbl.color = stateLblValueColor;
                        couponTimeLbl.color = stateLblColor;
                        couponTimeLbl.text = UITools.ParseDataToTimes(tmpValue);
                        Icon.color = stateLblColor;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 显示无人机
    /// </summary>
    /// <param name="basedata"></param>
	public virtual void ShowUAV(CSDataBase basedata)
    {
        // Redraws the cell for a drone record. It follows ShowEquip's button and time handling but
        // adds the level, advancement tag, colored name and star row.
        GuideIcon.SetActive(false);
        CashCoupon.SetActive(false);

        if (null != basedata)
        {
            _basedata = basedata;
        }
        btncolor.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(btncolor.gameObject).onClick = (a) =>
        {
            EquipBtnClick();
        };

        CSEquipData equip = basedata as CSEquipData;
        if (null != equip)
        {
            EquipTool.GetUIBaseByID(equip.vXmlId, ref uibase);
            UpdataUI(uibase);
            if (debris != null)
            {
                debris.gameObject.SetActive(false);
            }

            numLbl.gameObject.SetActive(false);
            Superlogo.gameObject.SetActive(false);
            equipIndex.gameObject.SetActive(false);

            if (ParmLbl != null)
                ParmLbl.gameObject.SetActive(equip.surplusTime == -1 ? true : false);
            if (timeLbl != null)
            {
                timeLbl.gameObject.SetActive(equip.surplusTime == -1 ? false : true);
                timeLbl.text = UITools.ParseDataToTimes(equip.surplusTime, equip.type);
            }
            if (BtnLabel != null)
            {
                BtnLabel.text = "[4d2c08]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_EQUIP) + "[-]";
                btncolor.spriteName = "comm_1_btn_yellow_S";
            }

            ReadyEquip.gameObject.SetActive(false);

            int equipIndexValue = -1;
            //根据uav.vServerId来取

            equipIndexValue = GameProData.Inst().equipList.CheckIsInWeapons(equip.ServerId);
            // Slots 0 to 7 switch the button to the unequip style and show the slot logo.
            // ReadyEquip stays hidden for drones.
            if (equipIndexValue >= 0 && equipIndexValue <= 7)
            {
                BtnLabel.text = "[0c3163]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DOWN) + "[-]";
                btncolor.spriteName = "comm_1_btn_blue_S";

                equipIndex.gameObject.SetActive(true);
                equipIndex.spriteName = WarehouseUtility.WeaponsLogo(equipIndexValue);
            }

            Lv.gameObject.SetActive(true);
            LvTag.gameObject.SetActive(true);
            //设置级别信息
            Uavui ui = UavTool.GetUavUIByConId(equip.vXmlId);
            // Advancement comes from the drone UI table, looked up by config id. It sets both the
            // name color and the tag sprite; for example, advanced 2 gives comm_1_icon_lj_class_2.
            int advanced = ui.advanced;
            Lv.text = UITools.GetLevelStr(equip.gunLevel);
            GoodsName.text = UIHandle.GetUavAdvancedColor(advanced, uibase.name);
            LvTag.spriteName = "comm_1_icon_lj_class_" + advanced;
            LvTag.MakePixelPerfect();

            Star.gameObject.SetActive(true);

            // Each star child whose index is below uibase.quality is shown. For example, quality 3
            // over five children lights the first three.
            if (Star.transform.childCount > 0)
            {
                for (int i = 0; i < Star.transform.childCount; i++)
                {
                    Star.transform.GetChild(i).gameObject.SetActive(i < uibase.quality);
                }
            }
        }
    }

    protected override void UpdataUI(Uibase uibase)
    {
        base.UpdataUI(uibase);
    }

    #region  装备
    /// <summary>
    /// Broadcasts only when the stored record is equipment data and the last loaded display type is
    /// EQUIP, SKIN or UAV. Listeners receive the record itself.
    /// </summary>
    void EquipBtnClick()
    {
        CSEquipData data = this._basedata as CSEquipData;
        if (null != data)
        {
            if (uibase.type == CUSTOMTYPE.EQUIP ||
                uibase.type == CUSTOMTYPE.SKIN ||
                uibase.type == CUSTOMTYPE.UAV)
            {
                Broadcast.BroadcastMsg.Instance.Broadcast<CSEquipData>(WarehouseMsg.EquipClick.ToString(), data);
            }
        }
    }

    /// <summary>
    /// Redraws only when the broadcast id matches this cell's server id. Because ShowEquip is
    /// virtual, a UIWarehouseEquipItem redraws through its own override.
    /// </summary>
    private void RefreshEquip(int RefreshId)
    {
        CSEquipData equip = this._basedata as CSEquipData;
        if( null != equip && equip.ServerId == RefreshId)
        {
            if (equip.type == CUSTOMTYPE.UAV)
            {
                ShowUAV(equip);
            }
            else if (equip.type == CUSTOMTYPE.EQUIP || equip.type == CUSTOMTYPE.SKIN)
            {
                ShowEquip(equip);
            }
        }
    }
    #endregion
}

/// <summary>
/// Cell variant for equipment lists. After the base draw, it replaces the colored button text with
/// plain localized text, treats only slots 0 to 5 as worn, and sets the in-use marker for skins,
/// armor and helmets.
/// </summary>
public class UIWarehouseEquipItem : UIWarehouseDetailsItem
{
    private CSDataBase _basedata;
    /// <summary>
    /// A null record is ignored entirely here, whereas the base method would still rebind the
    /// button.
    /// </summary>
    public override void ShowEquip(CSDataBase basedata)
    {
        if (null != basedata)
        {
            _basedata = basedata;
            CSEquipData equip = basedata as CSEquipData;

            // The base call runs first, so the base guide check sees the colored label before it
            // is overwritten below. Any slot logo the base call shows for slots 0 to 7 stays
            // visible.
            base.ShowEquip(equip);

            if (null != equip)
            {
                //是否可装备
                int equipIndexValue = -1;
                //根据equip.vServerId来取

                equipIndexValue = GameProData.Inst().equipList.CheckIsInWeapons(equip.ServerId);

                if (BtnLabel != null)
                    BtnLabel.text = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_EQUIP);
                if (Superlogo != null)
                {
                    Superlogo.gameObject.SetActive(false);
                }
                Equipui equipui = EquipTool.GetEquipuiDataByEquip(equip.vXmlId);
                // Only the sprite name is reset here; the atlas and scale set by the base call are
                // kept.
                if (equipui != null && Superlogo != null)
                {
                    Superlogo.spriteName = UIHandle.GetWeaponsQualifyingSuperLogo(equipui.qualityclass);
                    Superlogo.gameObject.SetActive(true);
                }
                if (ParmLbl != null)
                    ParmLbl.gameObject.SetActive(equip.surplusTime == -1 ? true : false);
                if (timeLbl != null)
                {
                    timeLbl.gameObject.SetActive(equip.surplusTime == -1 ? false : true);
                    timeLbl.text = UITools.ParseDataToTimes(equip.surplusTime, equip.type);
                }


                // Only slots 0 to 5 count as worn here. Slots 6 and 7 keep the equip text but may
                // still show the slot logo set by the base call.
                if (equipIndexValue >= 0 && equipIndexValue <= 5)
                {
                    BtnLabel.text = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DOWN);

                    Combat.Enum.WponSoft soft = (Combat.Enum.WponSoft)equip.weaponsoft;

                    if (equip.type == CUSTOMTYPE.SKIN)
                    {
                        ReadyEquip.gameObject.SetActive(true);
                    }
                    else if (equip.type == CUSTOMTYPE.EQUIP)
                    {
                        if (soft == Combat.Enum.WponSoft.Armor || soft == Combat.Enum.WponSoft.Helmet)
                        {
                            ReadyEquip.gameObject.SetActive(true);
                        }
                        else
                        {
                            ReadyEquip.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ReadyEquip.gameObject.SetActive(false);
                    }
                }


            }
        }
    }
}
