/*
 * Shows one attribute row, with its title, value and comparison arrow, in the shop and warehouse
 * item panels. Localised title arrays are built in Awake, and the UpdateUI overloads rebuild them
 * lazily in case they run before Awake. The index passed to UpdateUI selects both the title entry
 * and the data field shown. The Uibase overload handles weapons, melee or throw items, and armor;
 * the Uavui overload handles UAV PVE and PVP values. InitId decides which equipment level the UAV
 * PVE values use, and Tocalculate sets the arrow from two compared values.
 */
using System;

using UnityEngine;

// <summary>
// 商店装备展示面板中随机属性展示控件
// </summary>
public class ContrastAttributeItem : BaseWin
{
    public UILabel Title;
    public UILabel Attribute;
    public UISprite Colorarrow;
    /// <summary>
    /// Server equipment id for the UAV level lookup; it stays 0 outside the warehouse, which means
    /// level 1.
    /// </summary>
    int _serverId = 0;

    //基础属性描述
    private string[] ItemBaseDes;
    //uav在PVE时候属性描述
    private string[] UAVUIPVEDes;
    //uav在PVP时候属性描述
    private string[] UAVUIPVPDes;
    //近战副武器描述
    private string[] MELEEANDTHROW;
    //防具 描述
    private string[] ARMOR;

    void Awake()
    {
        // Builds the titles once the object wakes; UpdateUI rebuilds them if it is called on an
        // object that has not been activated yet, because Unity runs Awake only on activation.
        InitDesc();
    }

    private void InitDesc()
    {
        // Eight weapon titles, one for each index from 0 to 7 handled in UpdateUI.
        ItemBaseDes = new string[]{
                            LanguageManager.GetText("WEAPONSBARINFO_DES_0"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_1"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_2"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_3"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_4"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_5"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_6"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_7")};

        UAVUIPVEDes = new string[]{
                            LanguageManager.GetText("WINUAV_ATTR_HURT"),
                            LanguageManager.GetText("WINUAV_ATTR_HP"),
                            LanguageManager.GetText("WINUAV_ATTR_RANGE"),
                            LanguageManager.GetText("WINUAV_ATTR_MAXCLIPNUM"),
                            LanguageManager.GetText("WINUAV_ATTR_HPPLUS"),
                            LanguageManager.GetText("WINUAV_ATTR_HURTPLUS")};

        UAVUIPVPDes = new string[]{
                            LanguageManager.GetText("WINUAV_ATTR_PVPDAMAGE"),
                            LanguageManager.GetText("WINUAV_ATTR_PVPWEIGHT"),
                            LanguageManager.GetText("WINUAV_ATTR_PVPFSPEED"),
                            LanguageManager.GetText("WINUAV_ATTR_PVPHP")};
        // Melee and throw rows reuse weapon titles 0 and 5 and add one of their own; with three
        // entries, the index must stay below 3.
        MELEEANDTHROW = new string[]{
                            LanguageManager.GetText("WEAPONSBARINFO_DES_0"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_5"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_8")};
        // Armor rows have four titles, so the index must stay below 4.
        ARMOR = new string[]{
                            LanguageManager.GetText("WEAPONSBARINFO_DES_5"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_9"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_10"),
                            LanguageManager.GetText("WEAPONSBARINFO_DES_11")};
    }

    /// <summary>
    /// 装备武器面板属性
    /// </summary>
    public void UpdateUI(Uibase itemBase, int index, bool comparison = false)
    {
        // Rebuilds all titles when any array is missing.
        if (null == ItemBaseDes || null == UAVUIPVEDes || null == UAVUIPVPDes || null == MELEEANDTHROW || null == ARMOR)
        {
            InitDesc();
        }

        if (itemBase == null)
        {
            return;
        }

        Equipui equi = EquipTool.GetEquipuiDataByEquip(itemBase.id);

        Combat.Enum.WponSoft soft = (Combat.Enum.WponSoft)itemBase.weaponsoft;
        Combat.Enum.WponType type = (Combat.Enum.WponType)itemBase.subclass;
        //这个是武器面板属性的
        if ((soft == Combat.Enum.WponSoft.Main || soft == Combat.Enum.WponSoft.Secondary))
        {
            // Weapon rows: indexes 0 to 6 show data1 to data7, and index 7 shows data13 and data14
            // as a pair such as 30/120.
            if (null != Title)
                Title.text = ItemBaseDes[index];
            if (null != Colorarrow)
                Colorarrow.gameObject.SetActive(comparison);
            // An index outside 0 to 7 leaves the value label unchanged.
            switch (index)
            {
                case 0:
                    Attribute.text = equi.data1.ToString();
                    break;
                case 1:
                    Attribute.text = equi.data2.ToString();
                    break;
                case 2:
                    Attribute.text = equi.data3.ToString();
                    break;
                case 3:
                    Attribute.text = equi.data4.ToString();
                    break;
                case 4:
                    Attribute.text = equi.data5.ToString();
                    break;
                case 5:
                    Attribute.text = equi.data6.ToString();
                    break;
                case 6:
                    Attribute.text = equi.data7.ToString();
                    break;
                case 7:
                    Attribute.text = equi.data13.ToString() + "/" + equi.data14.ToString();
                    break;
            }
        }//这个是近战武器属性显示界面
        else if ((soft == Combat.Enum.WponSoft.Melee || soft == Combat.Enum.WponSoft.Throw))
        {
            if (null != Title)
                Title.text = MELEEANDTHROW[index];
            if (null != Colorarrow)
                Colorarrow.gameObject.SetActive(comparison);
            switch (index)
            {
                // Melee and throw rows map the Melee enum slots to data1, data6 and data11.
                case (int)Melee.HURT:
                    Attribute.text = equi.data1.ToString();
                    break;
                case (int)Melee.RANGE:
                    Attribute.text = equi.data6.ToString();
                    break;
                case (int)Melee.ATKSPEED:
                    Attribute.text = equi.data11.ToString();
                    break;
            }
        }//这个是防具头盔界面
        else if ((soft == Combat.Enum.WponSoft.Helmet || soft == Combat.Enum.WponSoft.Armor))
        {
            if (null != Title)
                Title.text = ARMOR[index];
            if (null != Colorarrow)
                Colorarrow.gameObject.SetActive(comparison);
            switch (index)
            {
                // Armor rows map the Helmet enum slots to data6, data8, data9 and data12.
                case (int)Helmet.WEIGHT:
                    Attribute.text = equi.data6.ToString();
                    break;
                case (int)Helmet.RESIST_IMPACT:
                    Attribute.text = equi.data8.ToString();
                    break;
                case (int)Helmet.RESIST_HUNGER:
                    Attribute.text = equi.data9.ToString();
                    break;
                case (int)Helmet.RESIST_COLD:
                    Attribute.text = equi.data12.ToString();
                    break;
            }
        }
    }

	/// <summary> 得到PVE属性值
	/// <summary>
	private int GetPveAttr(int lastLevel, int lastBase, int lastUp)
	{
		// PVE value from level, base and per-level growth, computed by UavTool.
		return UavTool.GetAttrValue(lastLevel, lastBase, lastUp);
	}

	/// <summary>
	/// 存储BACKPACKINDEXID
	/// </summary>
	public void InitId( int ServerId = 0)
    {
        // Only the warehouse context keeps the id for owned equipment; elsewhere it is cleared.
        if(WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
        {
            _serverId = ServerId;
        }else
        {
            _serverId = 0;
        }
    }//这个是UAV 展示属性的

	/// <summary>
	/// 更新无人机属性,PVE都是从高到低,PVP都是从低到高
	/// <summary>
	public void UpdateUI(Uavui Uavui, int index, bool comparison = false, AttributeType atType = AttributeType.PVE)
    {

        // Checks only the arrays this overload reads before rebuilding.
        if (null == ItemBaseDes ||  null == UAVUIPVEDes || null == UAVUIPVPDes)
        {
            InitDesc();
        }
        if (null != Colorarrow)
            Colorarrow.gameObject.SetActive(comparison);

		if (atType == AttributeType.PVE)
		{
			// Titles exist for six PVE slots; a higher index keeps the old title.
			if (index < 6 && Title != null)
			{
				Title.text = UAVUIPVEDes[index];
			}
			int equipLevel = 1;
			// The level comes from the owned equipment when an id is set and found; otherwise it
			// is level 1.
			if (_serverId != 0)
			{
				CSEquipData bdata = ServerEquipData.Inst().GetCsEquipDataById(_serverId);
				if (bdata != null)
				{
					equipLevel = bdata.gunLevel;
				}
			}
			switch (index)
			{
				case (int)UAVATT.HURTPVE:
					// Integer division drops the fraction: a computed 157 shows as 15.
					Attribute.text = string.Format("{0}", GetPveAttr(equipLevel, Uavui.hurt, Uavui.hurtup) / 10);
					break;
				case (int)UAVATT.HP:
					Attribute.text = string.Format("{0}", GetPveAttr(equipLevel, Uavui.hp, Uavui.hpup) / 10);
					break;
				case (int)UAVATT.RANGE:
					// Range is divided by 100, and clip size is shown unscaled.
					Attribute.text = string.Format("{0}", GetPveAttr(equipLevel, Uavui.range, Uavui.rangeup) / 100);
					break;
				case (int)UAVATT.MAXCLIP:
					Attribute.text = string.Format("{0}", GetPveAttr(equipLevel, Uavui.maxclipnum, Uavui.maxclipnumup));
					break;
				case (int)UAVATT.HPPLUSPVE:
					// The percent format multiplies by 100: a computed 125 becomes 0.125 and shows
					// as about 12.50%.
					Attribute.text = string.Format("{0:P}", GetPveAttr(equipLevel, Uavui.hpplus, Uavui.hpplusup) / 1000f);
					break;
				case (int)UAVATT.HURTPLUSPVE:
					Attribute.text = string.Format("{0:P}", GetPveAttr(equipLevel, Uavui.hurtplus, Uavui.hurtplusup) / 1000f);
					break;
			}

		}
		else
		{
			if (index < 4 && Title != null)
			{
				Title.text = UAVUIPVPDes[index];
			}
			switch (index)
			{
				case (int)UAVATT.PVPDAMAGE:
					// PVP values are stored in ten-thousandths, so 1500 shows as +15.00%; weight
					// is shown with a minus sign.
					Attribute.text = string.Format("{0}{1:P}", "+", Uavui.pvpdamage / 10000f);

					break;
				case (int)UAVATT.PVPWEIGHT:
					Attribute.text = string.Format("{0}{1:P}", "-", Uavui.pvpweight / 10000f);
					break;
				case (int)UAVATT.PVPFSPEED:
					Attribute.text = string.Format("{0}{1:P}", "+", Uavui.pvpfspeed / 10000f);
					break;
				case (int)UAVATT.PVPHP:
					Attribute.text = string.Format("{0}{1:P}", "+", Uavui.pvphp / 10000f);
					break;
			}
		}

	}
	/// <summary>
	/// 进行计算
	/// </summary>
	/// <param name="update"></param>
	/// <param name="DownDate"></param>
	public void Tocalculate(int update, int DownDate)
    {
        if (update > DownDate)
        {
            // A larger first value uses the 004 arrow sprite and a smaller one the 005 sprite,
            // both 12 by 16. Equal values show a 10 by 2 line tinted light blue (194, 234, 255).
            Colorarrow.spriteName = "comm_1_arrow_dj_004";
            Colorarrow.SetDimensions(12, 16);
            Colorarrow.color = Color.white;
        }
        else if (update < DownDate)
        {
            Colorarrow.spriteName = "comm_1_arrow_dj_005";
            Colorarrow.SetDimensions(12, 16);
            Colorarrow.color = Color.white;
        }
        else
        {
            Colorarrow.spriteName = "comm_1_line_charbrief";
            Colorarrow.SetDimensions(10, 2);
            Colorarrow.color = new Color(194f / 255f, 234f / 255f, 1);
        }
        // The arrow is shown whatever visibility the comparison flag in UpdateUI set.
        Colorarrow.gameObject.SetActive(true);
    }
}
