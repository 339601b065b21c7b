/*
 * Fills one make-result entry for drone container Id. Up to two attribute lines are built from the
 * container's item parameters, the unlock counts in a parameter row, and the attributes rolled in
 * msg.MakeDatalist[Index]. It also sets the drone button, the icon, frame and name of the second
 * skill, and the attribute panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 无人机合成属性按键显示
/// </summary>
public class UIUAVMakeResultPanelItem : MonoBehaviour
{
    [SerializeField]
    GameObject AdvancedLastUav;
    [SerializeField]
    UILabel[] Specials;             // 合成表里有 0X星状态的属性
    [SerializeField]
    UAVAttribute UAVAttributePanel; // 无人机属性
    [SerializeField]
    public UILabel UavskillLb;        // 无人机技能描述标签
    [SerializeField]
    public UISprite[] SkillIcon;      // 无人机技能图标


    public void InitDate(int Id, MsgUavMake msg, int Index)
    {
        if (Specials != null)
        {
            // num and quality are parallel lists, with entry i belonging to Specials[i].
            List<int> num = new List<int>(); // 合成表里有 0-3星状态所需碎片数量
            List<string> quality = new List<string>();

            Uavcontainer container = UavTool.GetUavcontainerById(Id);
            if (container == null)
            {
                // A missing container ends the whole method, so the drone button, skill and
                // attribute panel are not filled either.
                return;
            }

            // 获取合成所需数量 为了读取属性表资料
            Parameter info = Combat.VirtualData.Inst.parameter.GetDataByID(132);
            for (int i = 0; i < Specials.Length; i++)
            {
                // Only the first two columns are used; at index 2 the label is cleared and the
                // loop stops.
                if (i >= 2)            // 超出的隐藏
                {
                    Specials[i].text = string.Empty;
                    break;
                }

                // 显示具体颜色
                int iparId = 0;
                switch (i)
                {
                    case 0:
                        iparId = container.itemparameterid1;// 解锁属性列
                        break;
                    case 1:
                        iparId = container.itemparameterid2;
                        break;
                    case 2:
                        iparId = container.itemparameterid3;
                        break;
                }
                Itemparameter ipar = Combat.VirtualData.Inst.itemp.GetDataByID(iparId);// 属性表

                // A column without a parameter clears its label and stops the loop, so later
                // columns get no entries.
                if (ipar == null) // 该栏没有属性
                {
                    Specials[i].text = string.Empty;
                    break;
                }

                string q = UIHandle.GetQualityColor(ipar.quality);  // 获取属性表的颜色

                // The unlock count for column i is read from the parameter row's num list and cast
                // to int.
                int n = (int)(info.num[i]);     // 解锁需要的材料数量
                num.Add(n);
                quality.Add(q);
            }
            // 替换
            List<MsgUavMakeData> data = msg.MakeDatalist;
            // An attribute of 0 means none was rolled and leaves the label as it was; otherwise
            // the text combines count, colour and attribute name.
            if (data[Index].att1 != 0)
            {
                Specials[0].text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_SPECIALS_UNLOCK), num[0], quality[0], EquipTool.GetItemparameter(data[Index].att1).name);
            }
            if (data[Index].att2 != 0)
            {
                Specials[1].text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_SPECIALS_UNLOCK), num[1], quality[1], EquipTool.GetItemparameter(data[Index].att2).name);
            }
        }
        // 无人机

        Uavcontainer container1 = null;
        Uavui Ui = null;
        Uibase skill = new Uibase();
        EquipTool.GetUIBaseByID(Id, ref skill); //更具ID找skill表
        container1 = UavTool.GetUavcontainerById(Id);   // 更具skill表的ui_id找uibase.UavContainer表
        Ui = UavTool.GetUavUIByConId(Id);       // 更具skill表的ui_id找uibase.UavIU表
        if (Ui != null)
        {
            // SetUAV fills the AdvancedLastUav button from the drone's UI row.
            WinUAV.Inst.SetUAV(AdvancedLastUav, Ui, 1);   // 装配无人机按键
        }

        if (container1 != null && container1.skillid2 != 0)
        {
            Uavskilldata skillData = UavTool.GetUavSkillById(container1.skillid2);

            // 替换图标
            SkillIcon[0].spriteName = skillData.spriteid.Replace("batt_6_", "comm_1_").ToString();
            SkillIcon[0].MakePixelPerfect();

            // 替换边框颜色
            GameObject go = SkillIcon[0].transform.parent.gameObject;
            if (go != null)
            {
                // The frame is a sibling named "Qualifying" under the icon's parent, and its
                // sprite depends on the skill type.
                UISprite skillQualifying = go.transform.FindChild("Qualifying").GetComponent<UISprite>();
                skillQualifying.spriteName = UavTool.GetSkillBackground(skillData.skillType);
            }

            // 文本
            if (UavskillLb != null)
            {
                string nameText = string.Empty;         // 替换文本
                // The label shows only the skill name.
                nameText = string.Format("{0}", skillData.name);
                UavskillLb.text = nameText;
            }
        }

        // 属性
        UAVAttributePanel.Init(Id, ContrastPanelType.SHOPTYPE);
    }
}
