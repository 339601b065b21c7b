/*
 * Fills the item detail area of the shop and warehouse panel according to the item kind.
 * ShowItemData picks one of four layouts. Weapons get attribute rows and a description, and gifts
 * get the gift contents list. UAVs get the UAV attribute panel, and everything else gets a plain
 * description. Clicks on gift rows come back through HudGiftItem and are passed on through
 * CallBack.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Combat.Data;
using Combat.Enum;
using CSUI.Core;

// <summary>
// B 区详细信息面板上控制面板
// 商店，仓库二级界面使用为同一个界面
// </summary>
public class BuyShopItemDetailPanel : MonoBehaviour
{
    public UILabel ChargerLabel;
    private Uibase _data;

    public GameObject Desc1;
    public GameObject Desc2;
    public GameObject ContrastBtn;
    public BuyShopGiftPanel BuyGiftPanel;
    public UAVAttribute UAVAttributePanel;

    /// <summary>
    /// Attribute rows, each filled using its own list index as the attribute slot.
    /// </summary>
    public List<ContrastAttributeItem> _list;

    public UILabel DescLabel2;

    public Callback<int> CallBack;

    //展示装备物品详细细心   
    public void ShowItemData(Uibase itemBase, int baseId, Equipui eui = null, ContrastPanelType Type = ContrastPanelType.SHOPTYPE)
    {
        _data = itemBase;
        Equipui equi = null;
        // Equipment display data comes from the caller when given; otherwise it is looked up by
        // the item id.
        if (eui == null)
        {
            equi = EquipTool.GetEquipuiDataByEquip(itemBase.id);
        }
        else
        {
            equi = eui;
        }
        WponSoft soft = (WponSoft)itemBase.weaponsoft;
        WponType wType = (WponType)itemBase.subclass;
        if (null != BuyGiftPanel)
            BuyGiftPanel.gameObject.SetActive(false);

        // Everything is hidden first; only the weapon branch turns this object back on.
        gameObject.SetActive(false);

        // Melee shares this weapon branch with main and secondary weapons; ContrastAttributeItem
        // picks the matching titles for each kind.
        if ((soft == WponSoft.Main || soft == WponSoft.Melee || soft == WponSoft.Secondary))
        {
            for (int i = 0; i < _list.Count; i++)
            {
                if (_list[i] != null && equi != null)
                {
                    // Rows are updated only when equipment data was found, and the comparison
                    // arrow stays hidden.
                    _list[i].UpdateUI(itemBase, i, false);
                }
            }


            gameObject.SetActive(true);
            if (null != ContrastBtn)
            {
                ContrastBtn.SetActive(true);
            }
            Desc1.gameObject.SetActive(true);
            Desc2.gameObject.SetActive(false);
            Desc1.transform.Find("DescLabel").GetComponent<UILabel>().text = equi.description;
            UAVAttributePanel.gameObject.SetActive(false);

            StringBuilder str = new StringBuilder();
            // Sources are joined with a bar: A, B and C become A|B|C.
            for (int i = 0; i < equi.source.Length; i++)
            {
                str.Append(equi.source[i]);
                if (equi.source.Length - 1 > i)
                    str.Append("|");
            }
            if (null != DescLabel2)
                DescLabel2.text = str.ToString();
        }
        else if (CUSTOMTYPE.GIFT == itemBase.type)
        {
            Desc1.gameObject.SetActive(false);
            Desc2.gameObject.SetActive(false);
            UAVAttributePanel.gameObject.SetActive(false);
            if (null != ContrastBtn)
            {
                ContrastBtn.SetActive(false);
            }

            if (null != BuyGiftPanel)
            {

                BuyGiftPanel.gameObject.SetActive(true);
                BuyGiftPanel.Init(itemBase);
                // Gift row clicks reach this panel's CallBack through HudGiftItem.
                BuyGiftPanel.CallBack = new Callback<int>(HudGiftItem);

                if (null != DescLabel2)
                    DescLabel2.text = itemBase.description;
            }
        }
        else if (CUSTOMTYPE.UAV == itemBase.type)
        {
            // The UAV panel receives the base id and panel type rather than the item record.
            UAVAttributePanel.Init(baseId, Type);
            UAVAttributePanel.gameObject.SetActive(true);
            if (null != ContrastBtn)
            {
                ContrastBtn.SetActive(true);
            }
            Desc1.gameObject.SetActive(false);
            Desc2.gameObject.SetActive(false);
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < itemBase.source.Length; i++)
            {
                str.Append(itemBase.source[i]);
                if (itemBase.source.Length - 1 > i)
                    str.Append("|");
            }
            if (null != DescLabel2)
                DescLabel2.text = str.ToString();
        }
        else
        {
            Desc1.gameObject.SetActive(false);
            Desc2.gameObject.SetActive(true);
            UAVAttributePanel.gameObject.SetActive(false);
            if (itemBase.type == CUSTOMTYPE.EQUIP)
            {
                // Only helmet, armor and throw equipment set the description; other equipment
                // keeps the text left from an earlier item.
                if (soft == WponSoft.Helmet || soft == WponSoft.Armor || soft == WponSoft.Throw)
                {
                    Desc2.GetComponentInChildren<UILabel>().text = equi.description;
                }
            }
            else
            {
                Desc2.GetComponentInChildren<UILabel>().text = itemBase.description;
            }

            if (null != DescLabel2)
                DescLabel2.text = itemBase.source[0];

            if (null != ContrastBtn)
            {
                ContrastBtn.SetActive(false);
            }
        }
    }

    public void Invoke_OpenContrastPanel()
    {
    }

    /// <summary>
    /// Relays a gift row's item id to whoever set CallBack.
    /// </summary>
    public void HudGiftItem(int id)
    {
        if (null != CallBack)
            CallBack(id);
    }
}
