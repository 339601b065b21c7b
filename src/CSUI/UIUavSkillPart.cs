/*
 * Lays out three skill items under ShowPanel for the stored equipment data. Call InitCsequip first
 * when equipment data is wanted, because InitData passes whatever _csequip holds. That value is
 * null if it was never set, and a later null argument keeps the old value. InitData hides every
 * child of ShowPanel, reads three skill IDs from a parameter record, then reuses pooled items or
 * instantiates new ones and stacks them downward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;


namespace CSUI
{
    [Serializable]
    public class UIUavSkillPart
    {
        public Transform ShowPanel;
        public UIuavSkillItem ItemPrefab;
        private CSEquipData _csequip;
        List<UIuavSkillItem> _items=new List<UIuavSkillItem>();
        public void InitCsequip(CSEquipData data)
        {
            if (data != null)
            {
                _csequip=data;
            }
        }
        public void InitData(int uibaseId)
        {
            Clear();
            Parameter uavskillData = Combat.VirtualData.Inst.parameter.GetDataByID(132);
            if (uavskillData != null)
            {
                float _y=0;
                for (int i = 0; i < 3; i++)
                {
                    int weaponSkillId=(int)uavskillData.num[i];
                    
                    UIuavSkillItem uavskillItem = null;
                    // Items are pooled across calls, so a second InitData reuses the first three
                    // instead of creating more.
                    if (_items.Count >= i+1)
                    {
                        uavskillItem = _items[i];
                    }
                    else
                    {
                        uavskillItem = UnityEngine.Object.Instantiate(ItemPrefab) as UIuavSkillItem;
                        uavskillItem.transform.parent = ShowPanel;
                        uavskillItem.transform.localScale = Vector3.one;
                        uavskillItem.transform.localPosition = Vector3.zero;
                        _items.Add(uavskillItem);
                    }
                    uavskillItem.InitData(weaponSkillId, i,_csequip);   
                    uavskillItem.gameObject.SetActive(true);
                    // Item i sits at y = -50*i, giving 0, -50 and -100.
                    uavskillItem.transform.localPosition = Vector3.zero - Vector3.up * _y;
                    _y = _y + 50;

                }
            }
        }
      
        private void Clear()
        {
            if (ShowPanel != null)
            {
                for (int i = 0; i < ShowPanel.childCount; i++)
                {
                    ShowPanel.GetChild(i).gameObject.SetActive(false);
                }
                
            }
        }
    }
}
