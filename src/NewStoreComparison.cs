/*
 * Compares warehouse entries by the WarehousePanelItem on each Transform, giving two orderings
 * that can be used as sort comparisons. Compare puts items with higher EquipState first. When both
 * items carry equipment data, ties break by weaponsoft, quality and vXmlId ascending.
 * StoreItemCompare ranks items only by a fixed weight for their type. In both, a null Transform
 * sorts before a non-null one and two nulls are equal.
 */
using UnityEngine;

/// <summary>
/// 仓库用，对包裹中的物品排序
/// </summary>
public class NewStoreComparison
{
    public int Compare(Transform x, Transform y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (y == null)
        {
            return 1;
        }
        WarehousePanelItem x1 = x.GetComponent<WarehousePanelItem>();
        WarehousePanelItem y1 = y.GetComponent<WarehousePanelItem>();

        int result;
        // The operands are reversed so the higher EquipState comes first: y at 1 and x at 0 gives
        // 1, so x goes after y.
        result = y1.EquipState - x1.EquipState;//是否装备过
        // If either side lacks equipment data, only the EquipState result counts, so such items
        // tie whenever their states are equal.
        if (x1.EquipData !=null && y1.EquipData!=null)
        {
            if (result == 0)
            {
                result = x1.EquipData.weaponsoft - y1.EquipData.weaponsoft;//战斗力
            }
            if (result == 0)
            {
                result = x1.EquipData.quality - y1.EquipData.quality;//品质
            }
            if (result == 0)
            {
                result = x1.EquipData.vXmlId - y1.EquipData.vXmlId;//战车编号
            }
        }
        return result;
    }

    /// <summary>
    /// 比较
    /// </summary>
    public int StoreItemCompare(Transform x, Transform y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (y == null)
        {
            return 1;
        }
        var x1 = x.GetComponent<WarehousePanelItem>();
        var y1 = y.GetComponent<WarehousePanelItem>();
        int result = 0;

        // Weights run from 1 to 9 in the order gift, debris, the five UAV kinds, item, fight item.
        // Any other type keeps weight 0 and sorts ahead of all of these.
        int xW = 0, yW = 0;
        switch (x1.Data.type)
        {
            case CUSTOMTYPE.GIFT:
                xW = 1;
                break;
            case CUSTOMTYPE.DEBRIS:
                xW = 2;
                break;
            case CUSTOMTYPE.UAVEXPITEM:
                xW = 3;
                break;
            case CUSTOMTYPE.UAVSKILLMATERIAL:
                xW = 4;
                break;
            case CUSTOMTYPE.UAVPICTURE:
                xW = 5;
                break;
            case CUSTOMTYPE.UAVMAKEMATERIAL:
                xW = 6;
                break;
            case CUSTOMTYPE.UAVADVANCEDMATERIAL:
                xW = 7;
                break;
            case CUSTOMTYPE.ITEM:
                xW = 8;
                break;
            case CUSTOMTYPE.FIGHTITEM:
                xW = 9;
                break;
            default:
                break;
        }

        switch (y1.Data.type)
        {
            case CUSTOMTYPE.GIFT:
                yW = 1;
                break;
            case CUSTOMTYPE.DEBRIS:
                yW = 2;
                break;
            case CUSTOMTYPE.UAVEXPITEM:
                yW = 3;
                break;
            case CUSTOMTYPE.UAVSKILLMATERIAL:
                yW = 4;
                break;
            case CUSTOMTYPE.UAVPICTURE:
                yW = 5;
                break;
            case CUSTOMTYPE.UAVMAKEMATERIAL:
                yW = 6;
                break;
            case CUSTOMTYPE.UAVADVANCEDMATERIAL:
                yW = 7;
                break;
            case CUSTOMTYPE.ITEM:
                yW = 8;
                break;
            case CUSTOMTYPE.FIGHTITEM:
                yW = 9;
                break;
            default:
                break;
        }
        // Only the weights are compared: a DEBRIS x (2) against an ITEM y (8) returns -1, and two
        // items of one type return 0, leaving their relative order to the sort.
        if (xW < yW)
        {
            return -1;
        }
        if (xW == yW)
        {
            return 0;
        }
        if (xW > yW)
        {
            return 1;
        }
        return 1;
    }

}
