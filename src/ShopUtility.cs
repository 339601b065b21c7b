/*
 * Builds the lists of shop goods and menu tabs that the shop panels show, by joining the server
 * goods list in ProxyShopStore with each entry's ShopData and the item data from EquipTool.
 * GetShopListByType does most of the work: a menu entry's type picks how its param string is read,
 * and the static buyType field then narrows every branch by price currency. Because buyType is a
 * shared static, the value a caller leaves in it applies to every later listing until it is
 * changed. The filtering methods each return a fresh list, which is empty rather than null when
 * nothing matches.
 */
using Combat.Enum;
using ExitGames.Client.Photon;
using System;
using System.Collections.Generic;
using UnityEngine;
	public class ShopUtility
	{
		public static bool IsactivityOpen;
		/// <summary>
		/// default_Data keeps entries whatever their currency, Gold keeps only BuyType 1 and
		/// Diamond only BuyType 2, both also dropping CanBuy 3. Any other value makes every
		/// GetShopListByType branch add nothing.
		/// </summary>
		public static BuyType buyType = BuyType.default_Data;

		/// <summary>
		/// Runs the type 1 branch of GetShopListByType with the tab ID as its param, so the result
		/// is never null.
		/// </summary>
		public static List<ShopData> filterShopListData(int TabId)
		{
			List<ShopData> shopListByType = ShopUtility.GetShopListByType(1, TabId.ToString());
			if (shopListByType != null)
			{
				return shopListByType;
			}
			return null;
		}

		/// <summary>
		/// Keeps server goods whose ShopData exists and whose item resolves to an EQUIP entry with
		/// a weaponsoft equal to vsoft. buyType is not applied here.
		/// </summary>
		public static List<ShopData> filterShopListDataBySoft(WponSoft vsoft)
		{
			List<MsgReceiveShopListGoods> shopGoodsList = ProxyShopStore.Instance.ShopGoodsList;
			List<ShopData> list = new List<ShopData>();
			for (int i = 0; i < shopGoodsList.Count; i++)
			{
				ShopData shopData = ProxyShopStore.Instance.GoodDataByShopId(shopGoodsList[i].ShopId);
				if (shopData != null)
				{
					Uibase uibase = new Uibase();
					EquipTool.GetUIBaseByID(shopData.ItemID, ref uibase);
					if (uibase.type == CUSTOMTYPE.EQUIP)
					{
						WponSoft weaponsoft = (WponSoft)uibase.weaponsoft;
						if (vsoft == weaponsoft)
						{
							list.Add(shopData);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Keeps menu entries whose groupId equals Index, in server order. It drops entries whose
		/// resolved name is "0", and drops entries with parameter "110" once activity progress 1
		/// reports Task_Complete. A null menu list gives an empty result.
		/// </summary>
		public static List<MsgReceiveShopListMenu> filterShopMenuTab(int Index)
		{
			List<MsgReceiveShopListMenu> shopMenuList = ProxyShopStore.Instance.ShopMenuList;
			List<MsgReceiveShopListMenu> list = new List<MsgReceiveShopListMenu>();
			if (shopMenuList != null)
			{
				foreach (MsgReceiveShopListMenu current in shopMenuList)
				{
					if (Index == current.groupId)
					{
						string menuName = GameStaticData.GetNormalName(current.menuName);
						if (menuName.Equals("0"))
						{
							continue;
						}
						string menuParameter = GameStaticData.GetNormalName(current.menuParameter);
						if (menuParameter.Equals("110"))
						{
							MsgActivityRewardProgress msgActivityRewardProgress = ProxyActivity.Instance.FindProgressesById(1);
							if (msgActivityRewardProgress != null && msgActivityRewardProgress.State == AchievementType.Task_Complete)
							{
								continue;
							}
						}
						list.Add(current);
					}
				}
			}
			return list;
		}

		public static UIItemelement CreateTabItem(UIGrid grid, GameObject labGameobj)
		{
			// Setting transform.parent keeps world scale, so localScale is reset to 1 afterwards.
			// SetActive(true) shows the copy whatever the template's own active state.
			UIItemelement component = ((GameObject)UnityEngine.Object.Instantiate(labGameobj)).GetComponent<UIItemelement>();
			component.transform.parent = grid.transform;
			component.transform.localScale = new Vector3(1f, 1f, 1f);
			component.gameObject.SetActive(true);
			return component;
		}

		/// <summary>
		/// type picks the branch. For 1, param is a single number. For 2, 4 and 5, it is
		/// pipe-separated integers such as "3|7". For 3 it is ignored. int.Parse throws on any
		/// non-numeric piece, and an unknown type returns an empty list.
		/// </summary>
		public static List<ShopData> GetShopListByType(int type, string param)
		{
			List<ShopData> list = new List<ShopData>();
			switch (type)
			{
			case 1:
				{
					List<MsgReceiveShopListGoods> shopGoodsList = ProxyShopStore.Instance.ShopGoodsList;
					// An entry is added once for every server good with the same ShopId, so a
					// ShopId listed twice is added twice.
					List<ShopData> shopIDListByHomePage = ProxyShopStore.Instance.GetShopIDListByHomePage(int.Parse(param));
					for (int i = 0; i < shopIDListByHomePage.Count; i++)
					{
						for (int j = 0; j < shopGoodsList.Count; j++)
						{
							if (shopGoodsList[j].ShopId == shopIDListByHomePage[i].ShopID)
							{
								// Only this branch drops CanBuy 3 even under default_Data.
								if (ShopUtility.buyType == BuyType.default_Data && shopIDListByHomePage[i].CanBuy != 3)
								{
									list.Add(shopIDListByHomePage[i]);
								}
								else if (ShopUtility.buyType == BuyType.Gold)
								{
									if (shopIDListByHomePage[i].BuyType == 1 && shopIDListByHomePage[i].CanBuy != 3)
									{
										list.Add(shopIDListByHomePage[i]);
									}
								}
								else if (ShopUtility.buyType == BuyType.Diamond && shopIDListByHomePage[i].BuyType == 2 && shopIDListByHomePage[i].CanBuy != 3)
								{
									list.Add(shopIDListByHomePage[i]);
								}
							}
						}
					}
					break;
				}
			case 2:
				{
					int identify = 0;
					string[] identifies = param.Split(new char[]
					{
						'|'
					});
					// Each identify selects the page-100 goods with that Identify. Repeating a
					// value in param adds its goods again.
					for (int k = 0; k < identifies.Length; k++)
					{
						identify = int.Parse(identifies[k]);
						List<MsgReceiveShopListGoods> shopGoodsList = ProxyShopStore.Instance.ShopGoodsList;
						for (int l = 0; l < shopGoodsList.Count; l++)
						{
							ShopData shopData = ProxyShopStore.Instance.GoodDataByShopId(shopGoodsList[l].ShopId);
							if (shopData != null && shopData.Page == 100 && shopData.Identify == identify)
							{
								if (ShopUtility.buyType == BuyType.default_Data)
								{
									list.Add(shopData);
								}
								else if (ShopUtility.buyType == BuyType.Gold)
								{
									if (shopData.BuyType == 1 && shopData.CanBuy != 3)
									{
										list.Add(shopData);
									}
								}
								else if (ShopUtility.buyType == BuyType.Diamond && shopData.BuyType == 2 && shopData.CanBuy != 3)
								{
									list.Add(shopData);
								}
							}
						}
					}
					break;
				}
			case 3:
				{
					// Filters page-100 goods by buyType, then keeps only those whose ItemID
					// matches some ShopGiftbagId.
					List<MsgReceiveShopListGoods> shopGoodsList = ProxyShopStore.Instance.ShopGoodsList;
					for (int m = 0; m < shopGoodsList.Count; m++)
					{
						ShopData pageData = ProxyShopStore.Instance.GoodDataByShopId(shopGoodsList[m].ShopId);
						if (pageData != null && pageData.Page == 100)
						{
							if (ShopUtility.buyType == BuyType.default_Data)
							{
								list.Add(pageData);
							}
							else if (ShopUtility.buyType == BuyType.Gold)
							{
								if (pageData.BuyType == 1 && pageData.CanBuy != 3)
								{
									list.Add(pageData);
								}
							}
							else if (ShopUtility.buyType == BuyType.Diamond && pageData.BuyType == 2 && pageData.CanBuy != 3)
							{
								list.Add(pageData);
							}
						}
					}
					List<ShopGiftData> getgiftList = ProxyShopStore.Instance.GetgiftList;
					ShopData candidate = null;
					int index = 0;
					// index advances only on keep, because RemoveAt shifts the next entry into the
					// current slot. For [A,B,C] with only C a gift, A and then B are removed at 0,
					// leaving [C].
					while (index < list.Count)
					{
						candidate = list[index];
						bool hasGift = false;
						for (int n = 0; n < getgiftList.Count; n++)
						{
							if (candidate.ItemID == getgiftList[n].ShopGiftbagId)
							{
								hasGift = true;
							}
						}
						if (!hasGift)
						{
							list.RemoveAt(index);
						}
						else
						{
							index++;
						}
					}
					break;
				}
			case 5:
				{
					int shopId = 0;
					string[] shopIds = param.Split(new char[]
					{
						'|'
					});
					for (int idIndex = 0; idIndex < shopIds.Length; idIndex++)
					{
						shopId = int.Parse(shopIds[idIndex]);
						MsgReceiveShopListGoods serverShopListByShopId = ProxyShopStore.Instance.GetServerShopListByShopId(shopId);
						// A shop ID that GetServerShopListByShopId can't find gives null here and
						// is skipped.
						if (serverShopListByShopId == null)
						{
							continue;
						}
						ShopData shopDataByShopId = ProxyShopStore.Instance.GetShopDataByShopId(serverShopListByShopId.ShopId);
						if (shopDataByShopId != null)
						{
							if (ShopUtility.buyType == BuyType.default_Data)
							{
								list.Add(shopDataByShopId);
							}
							else if (ShopUtility.buyType == BuyType.Gold)
							{
								if (shopDataByShopId.BuyType == 1 && shopDataByShopId.CanBuy != 3)
								{
									list.Add(shopDataByShopId);
								}
							}
							else if (ShopUtility.buyType == BuyType.Diamond && shopDataByShopId.BuyType == 2 && shopDataByShopId.CanBuy != 3)
							{
								list.Add(shopDataByShopId);
							}
						}
					}
					break;
				}
			case 4:
				{
					int subclass = 0;
					// Item subclass 18 also matches a requested 2, and 19 also matches a requested
					// 5.
					string[] subclasses = param.Split(new char[]
					{
						'|'
					});
					for (int subIndex = 0; subIndex < subclasses.Length; subIndex++)
					{
						subclass = int.Parse(subclasses[subIndex]);
						List<MsgReceiveShopListGoods> shopGoodsList = ProxyShopStore.Instance.ShopGoodsList;
						for (int goodsIndex = 0; goodsIndex < shopGoodsList.Count; goodsIndex++)
						{
							ShopData goodsData = ProxyShopStore.Instance.GoodDataByShopId(shopGoodsList[goodsIndex].ShopId);
							if (goodsData != null && goodsData.Page == 101)
							{
								Uibase uibase = new Uibase();
								EquipTool.GetUIBaseByID(goodsData.ItemID, ref uibase);
								if (uibase.subclass == subclass || (uibase.subclass == 18 && subclass == 2) || (uibase.subclass == 19 && subclass == 5))
								{
									if (ShopUtility.buyType == BuyType.default_Data)
									{
										list.Add(goodsData);
									}
									else if (ShopUtility.buyType == BuyType.Gold)
									{
										if (goodsData.BuyType == 1 && goodsData.CanBuy != 3)
										{
											list.Add(goodsData);
										}
									}
									else if (ShopUtility.buyType == BuyType.Diamond && goodsData.BuyType == 2 && goodsData.CanBuy != 3)
									{
										list.Add(goodsData);
									}
								}
							}
						}
					}
					break;
				}
			}
			return list;
		}
	}
