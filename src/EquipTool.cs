/*
 * Static lookup helpers that turn numeric ids into equipment, skin, item, gift and UAV display
 * data. GetDataIDType classifies an id by id / 1000000, and GetUIBaseByID uses that type to pick a
 * data source and copy display fields into a Uibase. Equipment resolves in stages: an id gives a
 * container from VirtualData, the container gives one of three forms, and a form gives UI,
 * performance and attribute records. Init must run before GetEquipqualityByQuality returns
 * anything, because only Init fills the quality table.
 */
using Combat.Enum;
using System.Collections.Generic;
using Combat;
using Combat.Controller.AnimatorStateMachine;
using UnityEngine;

/// <summary>
/// 装备数据工具
/// </summary>
public class EquipTool
{
	/// <summary>
	/// 初始化装备
	/// </summary>
	public static void Init ()
	{
		// The quality table fill is guarded, so calling Init again does not throw on duplicate
		// dictionary keys.
		VirtualData.Inst.Init ();
		InitEquipquality ();
		AnimatorHash.Init ();
	}

    /// <summary>
    /// 是否区分Aging
    /// </summary>
    /// <returns></returns>
    public static bool IsAging(int id,WponSoft soft,CUSTOMTYPE type)
    {
        // Returns false when the type is ITEM, the soft class is Debris or Box, or the id is below
        // 100. For example, id 50 with any type gives false, while id 1000001 typed EQUIP with a
        // soft class other than Debris or Box gives true.
        if (type == CUSTOMTYPE.ITEM ||soft == WponSoft.Debris || soft == WponSoft.Box || id < 100)
        {
            return false;
        }
        return true;
    }

	//装备UI信息
	public static void GetUIBaseByID (int id, ref Uibase ui)
	{
		// Overwrites ui.type from the id itself, so any type already in ui is ignored.
		ui.type = GetDataIDType (id);
		GetUIBaseByID (id, ui.type, ref ui);
	}

	/// <summary>
	/// 获取TipsUI数据
	/// </summary>
	/// <returns>The tips UIBase by identifier.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="tipui">Tips info.</param>
	public static void GetTipsUIBaseByID (int id, ref TipsUibase tipui)
	{
		//id 扩展
		tipui.type = GetDataIDType (id);
		// A fresh Uibase is filled rather than tipui.uibase itself, so fields from an earlier
		// lookup cannot carry over into this one.
		Uibase tempui = new Uibase ();
		GetUIBaseByID (id, tipui.type, ref tempui);
        tipui.uibase = tempui;
    }


    public static void GetUIBaseByID(int id, CUSTOMTYPE type, ref Uibase ui)
	{
        // Ids of 0 or below return at once, leaving ui completely unchanged, including its type
        // and subspriteid.
        if (id <= 0)
        {
            return;
        }
		ui.type = type;
		switch (ui.type) {
		case CUSTOMTYPE.GIFT:
			// A gift id not in shopGiftList leaves every field except type and subspriteid as it
			// was.
			if (ProxyShopStore.Instance.shopGiftList.ContainsKey (id)) {
				ShopGiftData shopGiftData = ProxyShopStore.Instance.shopGiftList [id];
				if (shopGiftData != null) {
					ui.quality = shopGiftData.quality;
					ui.weaponsoft = shopGiftData.classType;
					ui.subclass = shopGiftData.SubClassType;
					ui.canuse = shopGiftData.canuse;
					ui.name = shopGiftData.name;
					// The sprite comes from the gift's Title passed through
					// GameStaticData.GetNormalName, not from a sprite field.
					ui.spriteid = GameStaticData.GetNormalName (shopGiftData.Title);
					ui.description = shopGiftData.description;
					ui.id = id;
				}
			}
			break;
		case CUSTOMTYPE.EQUIP:
			// Resolves id to container to UI record through GetEquipuiDataByEquip. A missing
			// record is only logged, and ui keeps its earlier values.
			Equipui equipui = GetEquipuiDataByEquip (id);
			if (equipui != null) {
				ui.id = id;
				ui.spriteid = equipui.spriteid;
				ui.quality = equipui.quality;
				ui.name = equipui.name;
				ui.icon = equipui.icon;
				ui.picid = equipui.picid;
				ui.weaponsoft = equipui.weaponsoft;
				ui.subclass = equipui.subclass;
				ui.source = equipui.source;
				ui.description = equipui.description;
			} else {
				Debug.LogError (id + " is null");
			}
			break;
		case CUSTOMTYPE.SKIN:
			Skin skin = XmlsManager.Inst.skin.GetSkinDataById (id);
			ui.id = id;
			ui.spriteid = skin.spriteid;
			ui.quality = skin.quality;
			ui.name = skin.name;
			ui.squareid = skin.squareid;
			ui.picid = skin.picid;
			ui.weaponsoft = skin.weaponsoft;
			ui.subclass = skin.subclass;
			ui.description = skin.description;
            ui.source = skin.source;
			break;
		case CUSTOMTYPE.ITEM:
		case CUSTOMTYPE.BOX:
		case CUSTOMTYPE.DEBRIS:
		case CUSTOMTYPE.FIGHTITEM:
		case CUSTOMTYPE.UAVEXPITEM:
		case CUSTOMTYPE.UAVPICTURE:
		case CUSTOMTYPE.UAVMAKEMATERIAL:
		case CUSTOMTYPE.UAVREMODELMATERIAL:
		case CUSTOMTYPE.UAVSKILLMATERIAL:
		// GetDataIDType never returns CASHCOUPON or UAVADVANCEDMATERIAL, so these two labels are
		// reached only when a caller passes the type explicitly.
		case CUSTOMTYPE.UAVADVANCEDMATERIAL:
		case CUSTOMTYPE.CASHCOUPON:
			Item item = XmlsManager.Inst.item.GetItemDataById (id);
			ui.id = id;
			ui.spriteid = item.picid;
			ui.quality = item.quality;
			ui.name = item.name;
			ui.description = item.description;
			// Items carry a single source string, so it is wrapped in a one-element array to fit
			// the array-typed ui.source; reqnum takes the item's overlap value.
			ui.source = new string[1];
			ui.source [0] = item.source;
			ui.subclass = item.subclass;
			ui.weaponsoft = item.classType;
			ui.reqnum = item.overlap;
			ui.canuse = item.canuse;
			break;
		case CUSTOMTYPE.UAV:
			// When UavTool.GetUavUIByConId returns null, ui keeps its earlier values apart from
			// type.
			Uavui uav = UavTool.GetUavUIByConId (id);
			if (uav != null) {
				ui.id = id;
				ui.spriteid = uav.icon;
				ui.quality = uav.quality;
				ui.name = uav.name;
				ui.subclass = uav.serverclass;
				ui.weaponsoft = uav.weaponsoft;
				ui.description = uav.des;
                ui.source = uav.source;
			}
			break;
		}
		// Runs for every type that got past the id check, including SPECIAL, NONE and failed
		// lookups, so the tag comes from whatever subclass ui already held.
		ui.subspriteid = EquipTool.GetSubclassTagSpriteid(ui.subclass);
	}

	/// <summary>
	/// 获取ID类型
	/// </summary>
	/// <returns>The data identifier type.</returns>
	/// <param name="id">Identifier.</param>
	public static CUSTOMTYPE GetDataIDType (int id)
	{
        // Integer division by 1000000 picks the range: 2345678 gives 2 (EQUIP), 5000123 gives 5
        // (SKIN), 7000001 gives 7 (UAV) and 11000005 gives 11 (GIFT). A result of 9, or anything
        // from 12 up, gives NONE. C# division truncates toward zero, so -5 gives 0 (ITEM) while
        // -2000000 gives -2 (NONE).
        int startchar = id / 1000000;
		switch (startchar) {
		    case 1:
		    case 2:
		    case 3:
		    case 4:
			    return CUSTOMTYPE.EQUIP;
		    case 5:
			    return CUSTOMTYPE.SKIN;
		    case 0:
			    // Every id from 0 to 999999 is classed as ITEM.
			    if (id < 10) {
				    return CUSTOMTYPE.ITEM;
			    }
			    return CUSTOMTYPE.ITEM;
		    case 6:
		    case 8:
			    // Ids in the 6 and 8 million ranges are refined by the item table's classType,
			    // checked in this order. classType 8 counts as BOX only with subclass 6, and any
			    // classType not matched here falls back to ITEM.
			    Item item = XmlsManager.Inst.item.getDataById (id);
			    if (item.classType == 13) {
				    return CUSTOMTYPE.FIGHTITEM;
			    } else if (item.classType == 6) {
				    return CUSTOMTYPE.DEBRIS;
			    } else if (item.classType == 8 && item.subclass == 6) {
				    return CUSTOMTYPE.BOX;
			    } else if (item.classType == (int) PropType.ExpItem_U14) {
				    return CUSTOMTYPE.UAVEXPITEM;
			    } else if (item.classType == (int) PropType.Picture_U16) {
				    return CUSTOMTYPE.UAVPICTURE;
			    } else if (item.classType == (int) PropType.MakeMaterial_U17) {
				    return CUSTOMTYPE.UAVMAKEMATERIAL;
			    } else if (item.classType == (int) PropType.RemodelMaterial_U18) {
				    return CUSTOMTYPE.UAVREMODELMATERIAL;
			    } else if (item.classType == (int) PropType.SkillMaterial_U19) {
				    return CUSTOMTYPE.UAVSKILLMATERIAL;
			    }
			    return CUSTOMTYPE.ITEM;
		    case 10:
			    return CUSTOMTYPE.SPECIAL;
		    case 11:
			    return CUSTOMTYPE.GIFT;
		    case 7:
			    return CUSTOMTYPE.UAV;
		default:
			return CUSTOMTYPE.NONE;
		}
	}

	//获取物理属性对应form
	/// <summary>
	///  获取物理属性对应form
	/// </summary>
	/// <returns>The equipform data by equip.</returns>
	/// <param name="equipID">Equip I.</param>
	public static Equipform GetEquipformDataByEquip (int equipID)
	{
		// Shortcut for the Form1 record of the container found by equipID; a missing container is
		// logged in the overload this reaches.
		return GetEquipformDataByEquip (equipID, EquipformType.Form1);
	}

	/// <summary>
	/// 获取物理属性对应form
	/// </summary>
	/// <returns>The equipform data by equip.</returns>
	/// <param name="equipID">Equip I.</param>
	/// <param name="form">Form.</param>
	public static Equipform GetEquipformDataByEquip (int equipID, EquipformType form)
	{
		return GetEquipformDataByEquip (GetEquipcontainerDataByID (equipID), form);
	}

	/// <summary>
	/// Maps Form1, Form2 and Form3 to the container's form1, form2 and form3 ids; any other enum
	/// value is logged and gives null. A form id missing from the table returns whatever the form
	/// table gives, with no log here.
	/// </summary>
	public static Equipform GetEquipformDataByEquip (Equipcontainer equip, EquipformType form)
	{
		if (equip == null) {
			Debug.LogError ("[ Error : GetEquipformDataByEquip param equip is null ]");
			return null;
		}
		if (form == EquipformType.Form1) {
			return GetEquipformDataByID (equip.form1);
		} else if (form == EquipformType.Form2) {
			return GetEquipformDataByID (equip.form2);
		} else if (form == EquipformType.Form3) {
			return GetEquipformDataByID (equip.form3);
		}
		Debug.LogError (string.Format ("[ Error GetEquipformDataByEquip : Equipform not found <id:{0} , form:{1}> ]", equip.id, form));
		return null;
	}

	//获取UI对应form
	/// <summary>
	/// 获取UI对应form
	/// </summary>
	/// <returns>The equipui data by equip.</returns>
	/// <param name="equipID">Equip I.</param>
	public static Equipui GetEquipuiDataByEquip (int equipID)
	{
		// Uses the container's own uiid, not a form's uiid; GetEquipuiDataByEquipForm gives the
		// per-form UI record instead.
		return GetEquipuiDataByEquip (GetEquipcontainerDataByID (equipID));
	}

	/// <summary>
	/// 根据formID查找UIID
	/// </summary>
	/// <param name="formID"></param>
	/// <returns></returns>
	public static Equipui GetEquipuiDataByEquipForm (int formID)
	{
		Equipform temp_form = GetEquipformDataByID (formID);
		if (temp_form == null) {
			return null;
		}
		return GetEquipuiDataByID (temp_form.uiid);
	}

	/// <summary>
	/// 重新获取切换物理属性form
	/// </summary>
	/// <returns>The next form type.</returns>
	/// <param name="formType">Form type.</param>
	public static EquipformType GetNextFormType (EquipformType formType)
	{
		// Toggles only between Form1 and Form2. Form3 and any other value come back unchanged, so
		// repeated calls never reach Form3.
		if (formType == EquipformType.Form1) {
			return EquipformType.Form2;
		} else if (formType == EquipformType.Form2) {
			return EquipformType.Form1;
		}
		return formType;
	}

	/// <summary>
	/// 获取UI对应form
	/// </summary>
	/// <returns>The equipui data by equip.</returns>
	/// <param name="equip">Equip.</param>
	public static Equipui GetEquipuiDataByEquip (Equipcontainer equip)
	{
		if (equip == null) {
			return null;
		}
		return GetEquipuiDataByID (equip.uiid);
	}

	/// <summary>
	///  获取UI对应form
	/// </summary>
	/// <returns>The equipui data by equip.</returns>
	/// <param name="equip">Equip.</param>
	/// <param name="form">Form.</param>
	public static Equipui GetEquipuiDataByEquipForm (Equipcontainer equip, EquipformType form)
	{
		if (equip == null) {
			Debug.LogError ("[ Error : GetEquipformDataByEquip param equip is null ");
			return null;
		}
		Equipform temp_form = GetEquipformDataByEquip (equip, form);
		if (temp_form != null) {
			return GetEquipuiDataByID (temp_form.uiid);
		}
		Debug.LogError (string.Format ("[ Error GetEquipuiDataByEquipForm : Equipui not found <id:{0} , form:{1}> ]", equip.id, form));
		return null;
	}

	/// <summary>
	///  获取Performance对应form 
	/// </summary>
	/// <returns>The equipperformance data by equip.</returns>
	/// <param name="equip">Equip.</param>
	/// <param name="form">Form.</param>
	/// <param name="perform">Performance.</param>
	public static Equipperformance GetEquipperformanceByEquip (Equipcontainer equip, EquipformType form, EquipperformanceType perform)
	{
		if (equip == null) {
			Debug.LogError ("[ Error : GetEquipformDataByEquip param equip is null ");
			return null;
		}
		Equipform temp_form = GetEquipformDataByEquip (equip, form);
		if (temp_form != null) {
			// Normal reads performanceid[0]; Append reads performanceid[1] only when the array has
			// at least two entries. For example, a form with one performance id asked for Append
			// logs an error and returns null. A found form with Normal returns the lookup result
			// directly, even if that is null.
			if (perform == EquipperformanceType.Normal) {
				return GetEquipperformanceDataByID (temp_form.performanceid [0]);
			} else if (perform == EquipperformanceType.Append) {
				if (temp_form.performanceid.Length > 1) {
					return GetEquipperformanceDataByID (temp_form.performanceid [1]);
				}
			}
		}
		Debug.LogError (string.Format ("[ Error GetEquipperformanceByEquipForm : Equipperformance not found [id:{0} , form:{1}, perform:{2}] ", equip.id, form, perform));
		return null;
	}

	/// <summary>
	///  获取attribute对应form
	/// </summary>
	/// <returns>The equipattribute by equip.</returns>
	/// <param name="equip">Equip.</param>
	/// <param name="form">Form.</param>
	/// <param name="perform">Performance.</param>
	public static Equipattribute GetEquipattributeByEquip (Equipcontainer equip, EquipformType form, EquipperformanceType perform)
	{
		if (equip == null) {
			Debug.LogError ("[ Error : GetEquipformDataByEquip param equip is null ");
			return null;
		}
		Equipform temp_form = GetEquipformDataByEquip (equip, form);
		if (temp_form != null) {
			if (perform == EquipperformanceType.Normal) {
				// Same slot rule as for performance: index 0 for Normal, and index 1 for Append
				// when present.
				return GetEquipattributeDataByID (temp_form.attributeid [0]);
			} else if (perform == EquipperformanceType.Append) {
				if (temp_form.attributeid.Length > 1) {
					return GetEquipattributeDataByID (temp_form.attributeid [1]);
				}
			}
		}
		Debug.LogError (string.Format ("[ Error GetEquipattributeByEquipForm : Equipattribute not found [id:{0} , form:{1}, perform:{2}] ", equip.id, form, perform));
		return null;
	}

	public static Itemparameter GetItemparameter (int id)
	{
		// This and the following wrappers read the itemp, con, form, ui, pref, att and ballistic
		// tables on VirtualData.Inst directly, adding no caching or logging.
		return VirtualData.Inst.itemp.GetDataByID (id);
	}

	/// <summary>
	/// 获取装备基础属性对象
	/// </summary>
	/// <param name="formID">Form I.</param>
	public static Equipcontainer GetEquipcontainerDataByID (int formID)
	{
		return VirtualData.Inst.con.GetDataByID (formID);
	}

	/// <summary>
	/// 获取我装备物理参数属性对象
	/// </summary>
	/// <param name="formID">Form I.</param>
	public static Equipform GetEquipformDataByID (int formID)
	{
		return VirtualData.Inst.form.GetDataByID (formID);
	}

	/// <summary>
	/// 获取装备UI属性对象
	/// </summary>
	/// <param name="formID">Form I.</param>
	public static Equipui GetEquipuiDataByID (int formID)
	{
		return VirtualData.Inst.ui.GetDataByID (formID);
	}

	/// <summary>
	/// 获取装备属性参数对象
	/// </summary>
	/// <param name="formID">Form I.</param>
	public static Equipperformance GetEquipperformanceDataByID (int formID)
	{
		return VirtualData.Inst.pref.GetDataByID (formID);
	}

	/// <summary>
	/// 获取装备属性参数对象
	/// </summary>
	/// <param name="formID">Form I.</param>
	public static Equipattribute GetEquipattributeDataByID (int formID)
	{
		return VirtualData.Inst.att.GetDataByID (formID);
	}

	/// <summary>
	/// 获取弹道属性对象
	/// </summary>
	/// <param name="ballisticID">Ballistic I.</param>
	public static Equipballistic GetEquipballisticDataByID (int ballisticID)
	{
		return VirtualData.Inst.ballistic.GetDataByID (ballisticID);
	}

	/// <summary>
	/// Maps a quality number to its display data, with keys 0 to 4 after InitEquipquality; it stays
	/// empty until Init runs.
	/// </summary>
	static Dictionary<int,Equipuiquality> _dicqua = new Dictionary<int,Equipuiquality>();

	//装备品质
	static void InitEquipquality ()
	{
		// The count check makes the fill run only once; without it, a second call would throw
		// ArgumentException from Dictionary.Add on key 0.
		if (_dicqua.Count > 0) {
			return;
		}
		//组装
		_dicqua.Add (0, new Equipuiquality (0, Color.white, "FFFFFF", "comm_1_quality_banner_white_lottery", "comm_1_board_wj_001"));
		_dicqua.Add (1, new Equipuiquality (1, Color.white, "FFFFFF", "comm_1_quality_banner_green_lottery", "comm_1_board_wj_001"));
		_dicqua.Add (2, new Equipuiquality (2, Color.white, "FFFFFF", "comm_1_quality_banner_blue_lottery", "comm_1_board_wj_001"));
		_dicqua.Add (3, new Equipuiquality (3, Color.white, "FFFFFF", "comm_1_quality_banner_purple_lottery", "comm_1_board_wj_purple_m"));
		_dicqua.Add (4, new Equipuiquality (4, Color.white, "FFFFFF", "comm_1_quality_banner_orange_lottery", "comm_1_board_wj_orange_m"));
	}
		

	/// <summary>
	/// 获取武器子类型标签ICON-Weapon
	/// </summary>
	/// <returns>The subclass tag sprite identifier.</returns>
	/// <param name="subclass">Subclass.</param>
	public static string GetSubclassTagSpriteid (int subclass)
	{
		// Any int is cast without validation. Values with no case here, including numbers that are
		// not defined WponType members, fall to the default sprite after the switch.
		WponType type = (WponType)subclass;
		switch (type) {
		case WponType.MachineGun:
		case WponType.SuperGum:
			return "comm_1_icon_wponType_jq";
		case WponType.SubmachineGun:
			return "comm_1_icon_wponType_cfq";
		case WponType.RifleGun:
			return "comm_1_icon_wponType_bq";
		case WponType.ShotGun:
			return "comm_1_icon_wponType_sdq";
		case WponType.SnipeGun:
			return "comm_1_icon_wponType_jj";
		case WponType.PistolGun:
			return "comm_1_icon_wponType_sq";
		case WponType.Melee:
			return "comm_1_icon_wponType_bs";
		case WponType.Grenade:
		case WponType.C4:
		case WponType.Flashbomb:
		case WponType.Smokebomb:
			return "comm_1_icon_wponType_tz";
		case WponType.Armor:
			return "comm_1_icon_wponType_fj";
		case WponType.Uav:
			return "comm_1_icon_wponType_lj";
		}
		return "comm_1_icon_wponType_dj";
	}

	/// <summary>
	/// Uav品质ICON
	/// </summary>
	/// <param name="quality">Quality.</param>
	/// <param name="icon">Icon.</param>
	public static void GetqualityUavIcon (int quality, UISprite icon)
	{
		string spriteid = string.Empty;
		// The quality number goes straight into the sprite name, e.g. 3 gives
		// comm_1_icon_lj_class_3; nothing checks that such a sprite exists.
		spriteid = string.Format ("comm_1_icon_lj_class_{0}", quality);
		icon.spriteName = spriteid;
		icon.gameObject.SetActive (true);
	}

	/// <summary>
	/// 设置Uav技能列表
	/// </summary>
	/// <param name="skillId">Skill identifier.</param>
	/// <param name="icon">Icon.</param>
	/// <param name="lab">Lab.</param>
	public static void SetUAVSkill (int skillId, UISprite icon, UILabel lab)
	{
		// When the skill id is unknown nothing is changed, so the icon and label keep their
		// previous sprite, text and visibility.
		Uavskilldata skilldata = UavTool.GetUavSkillById (skillId);
		if (skilldata != null) {
			icon.spriteName = skilldata.pic.ToString ();
			// The atlas is chosen from the sprite name, so spriteName must be set first.
			icon.atlas = UITools.UpdateAtlas (icon.spriteName);
			icon.gameObject.SetActive (true);
			// In the label markup, the [ffae00] tag colours the description that follows, while
			// the name and colon keep the label's own colour.
			lab.text = string.Format ("{0}: [ffae00]{1}", skilldata.name, skilldata.description);
			lab.gameObject.SetActive (true);
		}
	}

	// 获取装备品质
	/// <summary>
	/// 获取品质尾标
	/// </summary>
	/// <returns>The equipqualityby quality.</returns>
	/// <param name="quality">Quality.</param>
	public static Equipuiquality GetEquipqualityByQuality (int quality)
	{
		// Returns null for qualities outside 0 to 4, or when Init has not run.
		if (_dicqua.ContainsKey (quality)) {
			return _dicqua [quality];
		}
		return null;
	}

	/// <summary>
	/// CS服务器武器数据
	/// </summary>
	/// <returns>The CSE quip data by server I.</returns>
	/// <param name="serverID">Server I.</param>
	public static CSEquipData GetCSEquipDataByServerID (int serverID)
	{
		// Keyed by server-side id; a missing id returns null rather than throwing.
		if (GameProData.Inst ().equipList.weaponCache.equipDic.ContainsKey (serverID)) {
			return GameProData.Inst ().equipList.weaponCache.equipDic [serverID];
		}
		return null;
	}
		
	/// <summary>
	/// 根据ID获取角色
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static Character GetCharacterById (int id)
	{
		return VirtualData.Inst.character.GetCharacterDataById (id);
	}
}
