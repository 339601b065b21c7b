/*
 * Static helpers that turn the player's server-side equip and item data into the lists the
 * warehouse shows. filterCsequipDataindata picks entries by tab id and also stores that id in the
 * static tab. Other warehouse views read tab to decide how to draw entries. conType and
 * IsactivityOpen are shared static flags; conType starts as SHOPTYPE until the warehouse window
 * switches it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static Common;

public class WarehouseUtility
{

    public static bool IsactivityOpen = false;
    /// <summary>
    /// -1 until the first filter call; after that, the last tab id passed in, even one that matched
    /// no case.
    /// </summary>
    public static int tab = -1;

    public static ContrastPanelType conType = ContrastPanelType.SHOPTYPE;
    /// <summary>
    /// 道具是否是商店数据
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public static ShopData GetItemISShop(int itemId)
    {
        for (int i = 0; i < ProxyShopStore.Instance.GetAllShopDataList.Count; i++)
        {
            ShopData data = ProxyShopStore.Instance.GetAllShopDataList[i];
            if (data.ItemID == itemId)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// 根据武器类型获取到玩家武器列表
    /// </summary>
    /// <param name="type"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public static List<CSDataBase> GetWeaponListByType(int type, string param)
    {
        List<CSDataBase> list = new List<CSDataBase>();
        int tmptype = 0;
        string[] strlist = param.Split('|');
        for (int i = 0; i < strlist.Length; i++)
        {
            tmptype = int.Parse(strlist[i]);
            Dictionary<int, CSEquipData> dicData = ServerEquipData.Inst().ServerDataDic;
            foreach (CSEquipData data in dicData.Values)
            {
                if (data != null)
                {
                    // Looks up each equip's display data by its vXmlId to get its type and
                    // subclass.
                    Uibase xmlData = new Uibase();
                    EquipTool.GetUIBaseByID(data.vXmlId, ref xmlData);

                    if (xmlData.type == CUSTOMTYPE.EQUIP)
                    {
                        if (xmlData.subclass == tmptype)
                        {
                            list.Add(data);
                        }
                        else if (xmlData.subclass == 18 && tmptype == 2)
                        {
                            list.Add(data);
                        }
						else if (xmlData.subclass == 19 && tmptype == 5)
						{	
							list.Add(data);
						}
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 武器按类型列表
    /// </summary>
    /// <param name="vsoft"></param>
    /// <returns></returns>
    public static List<CSDataBase> GetWeaponListByWeaponSoft(Combat.Enum.WponSoft vsoft)
    {
        List<CSDataBase> list = new List<CSDataBase>();
        Dictionary<int, CSEquipData> dicData = ServerEquipData.Inst().ServerDataDic;
        foreach (CSEquipData data in dicData.Values)
        {
            if (data != null)
            {
                Uibase xmlData = new Uibase();
                EquipTool.GetUIBaseByID(data.vXmlId, ref xmlData);

                Combat.Enum.WponSoft tmpVsoft = (Combat.Enum.WponSoft)xmlData.weaponsoft;

                if (tmpVsoft == vsoft)
                {
                    list.Add(data);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 筛选页面数据
    /// </summary>
    /// <param name="TabId">0 全部 1 无人机 2 道具 3 装备 4 皮肤</param>
    /// <returns></returns>
    public static List<CSDataBase> filterCsequipDataindata(int TabId)
    {
        List<CSDataBase> list = new List<CSDataBase>();
        tab = TabId;
        switch (TabId)
        {
            case 0:
            case 1:
            case 3:
            case 4:
                // Gathers tab 0 equips that are not in newGetItemList; they are placed after those
                // that are.
                List<CSEquipData> NoShow = new List<CSEquipData>();
                foreach (CSEquipData data in ServerEquipData.Inst().ServerDataDic.Values)
                {
                    if (data==null)
                    {
                        continue;
                    }
                                               
                    Combat.Enum.WponSoft vsoft = (Combat.Enum.WponSoft)data.weaponsoft;
                    // C4 is left out of tabs 0, 1, 3 and 4.
                    if (vsoft == Combat.Enum.WponSoft.C4)
                    {
                        continue;
                    }
                    Combat.Enum.WponType vType = (Combat.Enum.WponType)data.weaponType;
                   
                    if (TabId == 0)
                    {
                        if (data.type != CUSTOMTYPE.EQUIP)
                        {
                            continue;
                        }
						int id = data.ServerId;
						// Entries in newGetItemList are listed first, in the order the server
						// dictionary yields them.
						if (GameProData.Inst().newGetItemList.ContainsKey(id))
						{
							list.Add(data);
						}
						else
						{
							// In Vietnamese, armor and helmets are dropped from the remaining tab
							// 0 entries only; those in newGetItemList stay.
							if (LanguageManager.CurrentLanguage == Language.viVn)
							{
								if (vsoft == Combat.Enum.WponSoft.Armor || vsoft == Combat.Enum.WponSoft.Helmet)
								{
									continue;
								}
								
							}
							NoShow.Add(data);
						}
                    }
                    else if (TabId == 3)
                    {
                        // Tab 3 keeps armor and helmets whatever their type field says.
                        if (vsoft==Combat.Enum.WponSoft.Armor||vsoft==Combat.Enum.WponSoft.Helmet)
                        {
                            list.Add(data);
                        }
                    }
                    else if (TabId == 1)
                    {
                        if (data.type == CUSTOMTYPE.UAV)
                        {
                            list.Add(data);
                        }
                    }
                    else if (TabId == 4)
                    {
                        // Skins are listed, except the one with vXmlId 5020101.
                        if (data.type == CUSTOMTYPE.SKIN && data.vXmlId != 5020101)
						{
							list.Add(data);
                        }
                    }
                }
                if (NoShow.Count > 0)
                {
                    // Sorts highest quality first. The order of equal qualities is not stable.
                    NoShow.Sort(delegate(CSEquipData item1, CSEquipData item2)
                    {
                        if (item1.quality > item2.quality)
                        {
                            return -1;
                        }
                        else if (item1.quality < item2.quality)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    });
						// The sorted entries are appended after the newly gained ones. So on tab
						// 0, a quality-3 entry from newGetItemList still comes before an older
						// quality-5 one.
						for (int k = 0; k < NoShow.Count; k++)
						{
							list.Add(NoShow[k]);
						}

                }
                break;
            case 2:
                //只要是物品还是自定义物品的都算进去
                Dictionary<int, CSDataBase> tmpdic = new Dictionary<int, CSDataBase>();
                foreach (CsItemData tmp in ServerItemData.Inst().ServerDataDic.Values)
                {
                    if (!tmpdic.ContainsKey(tmp.ItemId))
                    {
                        tmpdic.Add(tmp.ItemId, tmp);
                    }
                }

                foreach (CSEquipData tmp in ServerEquipData.Inst().ServerDataDic.Values)
                {
                    if (tmp != null)
                    {
                        if (tmp.type == CUSTOMTYPE.FIGHTITEM)
                        {
                            if (tmpdic.ContainsKey(tmp.vXmlId))
                            {
                                tmpdic[tmp.vXmlId] = tmp;
                            }
                            else
                            {
                                tmpdic.Add(tmp.vXmlId, tmp);
                            }
                        }
                        else if (tmp.type == CUSTOMTYPE.CASHCOUPON)
                        {
                            if (tmpdic.ContainsKey(tmp.ServerId))
                            {
                                tmpdic[tmp.ServerId] = tmp;
                            }
                            else
                            {
                                tmpdic.Add(tmp.ServerId, tmp);
                            }
                        }
                    }
                }

                foreach (CSDataBase data in tmpdic.Values)
                {
                    list.Add(data);
                }
                break;
        }
        return list;
    }
    
    /// <summary>
    /// Index 0 to 6 gives a sprite name numbered one higher, so 3 gives mult_icon_bag_4; any other
    /// index gives an empty string.
    /// </summary>
    public static string WeaponsLogo(int Index)
    {
        if (Index >= 0 && Index < 7)
        {

            return string.Format("mult_icon_bag_{0}", Index + 1);
        }
        else
        {
            return string.Empty;
        }
    }
}
