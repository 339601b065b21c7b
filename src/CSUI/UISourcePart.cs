/*
 * Fills the source label according to the item type. Gift and cash-coupon items show their
 * description. UAV and equipment items show all their source strings joined with "|". Any other
 * type shows only the first source string. Each branch skips the write when source is unset.
 */
using UnityEngine;
using System.Text;
using CSUI.Core;

namespace CSUI
{
    public class UISourcePart:MonoBehaviour
    {
        public UILabel source;
        
        public void InitData(Uibase uibase)
        {
            Equipui euidata = null;
            euidata = EquipTool.GetEquipuiDataByEquip(uibase.id);
            if (uibase.type == CUSTOMTYPE.GIFT || uibase.type == CUSTOMTYPE.CASHCOUPON)
            {
                if (source != null)
                {
                    source.text = uibase.description;
                }
            }
            else if (uibase.type == CUSTOMTYPE.UAV || uibase.type == CUSTOMTYPE.EQUIP)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < uibase.source.Length; i++)
                {
                    sb.Append(uibase.source[i]);
                    // The separator goes only between entries, so {"a","b","c"} becomes "a|b|c".
                    if (uibase.source.Length-1 > i)
                    {
                        sb.Append("|");
                    }

                }
                if (source != null)
                {
                    source.text = sb.ToString();
                }

            }
            else
            {
                if (source != null)
                {
                    // Assumes the item has at least one source entry.
                    source.text = uibase.source[0];
                }
            }
        }
    }
}
