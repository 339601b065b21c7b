/*
 * Shows one drone skill slot: the unlock text with its advancement level and, for owned drones,
 * the talent skill description resolved from the record's skill list.
 */
using UnityEngine;

public class UIuavSkillItem : MonoBehaviour
{
    public UILabel lockDes;
    public UILabel skillDes;

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="advanced">advanced数据</param>
    /// <param name="index">0,1为第一个显示 2,3为第二个显示</param>
    public void InitData(int advanced, int index, CSEquipData data = null)
    {
        // For Vietnamese, both labels are hidden and the rest is skipped.
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            lockDes.gameObject.SetActive(false);
            skillDes.gameObject.SetActive(false);
            return;
        }

        lockDes.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_LABEL_SPERCIALUNLOCKED), advanced);
        gameObject.SetActive(true);

        //仓库显示
        if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
        {
            // Only the warehouse comparison mode shows the description.
            skillDes.gameObject.SetActive(true);
        }
        else
        {
            skillDes.gameObject.SetActive(false);
        }

        // Stays empty, clearing the description, unless a record is given and its skill resolves.
        // The index picks an item id from EQUNUMSKILL, and that item's triggerParam[0] is the
        // skill id.
        string str = string.Empty;
        //天赋技能显示
        if (data != null)
        {
            //解析EQUNUMSKILL
            int eid = data.EQUNUMSKILL[index];
            Uibase tmpBase = new Uibase();
            EquipTool.GetUIBaseByID(eid, ref tmpBase);

            Item em = XmlsManager.Inst.item.GetItemDataById(tmpBase.id);
            if (em != null)
            {
                Uavskilldata ud = UavTool.GetUavSkillById(em.triggerParam[0]);
                if (ud != null)
                {
                    name = UIHandle.GetWeaponQualityColor(em.quality, em.name);
                    str = ud.description;
                }
            }
        }

        skillDes.text = str;
    }    
}
