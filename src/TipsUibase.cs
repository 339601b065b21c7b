/*
 * Pairs a CUSTOMTYPE with a Uibase and a count, and tests whether the type falls in the item group
 * or is EQUIP or UAV.
 */
using UnityEngine;

public class TipsUibase
{
    private CUSTOMTYPE _type;
    private Uibase _uibase;
    public int num;

    public virtual CUSTOMTYPE type { get
        {
            return _type;
        }
        set { _type = value; }
    }
    public virtual Uibase uibase
    {
        get
        {
            return _uibase;
        }
        set { _uibase = value; }
    }

    /// <summary>
    /// Returns true for eleven CUSTOMTYPE values. EQUIP and UAV are not among them, so IsItem is
    /// never true together with IsEquip or IsUAV.
    /// </summary>
    public bool IsItem()
    {
        return type == CUSTOMTYPE.DEBRIS || type == CUSTOMTYPE.ITEM || type == CUSTOMTYPE.FIGHTITEM || type == CUSTOMTYPE.BOX || type == CUSTOMTYPE.UAVEXPITEM || type == CUSTOMTYPE.UAVPICTURE || type == CUSTOMTYPE.UAVMAKEMATERIAL || type == CUSTOMTYPE.UAVREMODELMATERIAL || type == CUSTOMTYPE.UAVSKILLMATERIAL || type == CUSTOMTYPE.UAVADVANCEDMATERIAL || type == CUSTOMTYPE.CASHCOUPON;
    }

    public bool IsEquip()
    {
        return type == CUSTOMTYPE.EQUIP;
    }

    public bool IsUAV()
    {
        return type == CUSTOMTYPE.UAV;
    }
}
