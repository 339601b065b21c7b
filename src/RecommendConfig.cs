using Combat;
using Combat.Enum;

/// <summary>
/// Items the weapons panel offers to buy when no vest or helmet is owned: the first equipment of the tables that is one.
/// </summary>
public class RecommendConfig
{
    public static int VestItemId
    {
        get { return FirstEquipOf(WponSoft.Armor); }
    }

    public static int HelmetItemId
    {
        get { return FirstEquipOf(WponSoft.Helmet); }
    }

    static int FirstEquipOf(WponSoft soft)
    {
        foreach (Equipcontainer equip in VirtualData.Inst.con.dic.Values)
        {
            Equipui ui = EquipTool.GetEquipuiDataByEquip(equip);
            if (ui != null && ui.weaponsoft == (int)soft)
            {
                return equip.id;
            }
        }
        return 0;
    }
}
