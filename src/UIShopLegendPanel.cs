/*
 * Shows the SuperWeapon section of the shop: tabs built from the server menu and a three-column
 * grid of the selected tab's goods. Clicking a tab fetches its goods through
 * ShopUtility.GetShopListByType, stores them as ProxyShopStore.CurNodeShop, and hands them to
 * LegendList split into rows. LegendList's item clicks go to onCallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
	public class UIShopLegendPanel : MonoBehaviour
	{
		public UILabel Title;
		public UILabel Desc;
		public UIGrid Grid;
		public GameObject Lab;
		public UIShopListPanel LegendList;
		public UIDetailsSuperPanel DetailPanel;
		public Callback<ShopData> onCallback;
		private SaleType _type = SaleType.SuperWeapon;

		private void Start()
		{
			this.InitWinData();
			// The template is pushed out of view only after InitWinData has cloned it.
			this.Lab.transform.localPosition = Vector3.left * 10000f;
		}

		private void InitWinData()
		{
			this.InitRightMenu();
		}

		private void InitRightMenu()
		{
			MsgReceiveShopListMenu[] serverMenuByType = ProxyShopStore.Instance.GetServerMenuByType((int)this._type);
			for (int i = 0; i < serverMenuByType.Length; i++)
			{
				MsgReceiveShopListMenu msgReceiveShopListMenu = serverMenuByType[i];
				UIItemelement uIItemelement = ShopUtility.CreateTabItem(this.Grid, this.Lab);
				uIItemelement.InitShow(msgReceiveShopListMenu.menuName, new UIEventListener.VoidDelegate(this.OnClickItem));
				uIItemelement.InitData(msgReceiveShopListMenu.menuType, msgReceiveShopListMenu.menuParameter);
				uIItemelement.InitSuitlogo(msgReceiveShopListMenu.Iconname);
				uIItemelement.SetDesc(msgReceiveShopListMenu.menuExplain);
				// The first tab is toggled on and its handler is run directly, so the panel opens
				// showing that tab's goods.
				if (i == 0)
				{
					uIItemelement.GetComponent<UIToggle>().value = true;
					this.OnClickItem(uIItemelement.gameObject);
				}
			}
		}

		private void OnClickItem(GameObject go)
		{
			UIItemelement component = go.GetComponent<UIItemelement>();
			List<List<ShopData>> rows = new List<List<ShopData>>();
			// The tab's Index serves as the listing type and its Param as that type's parameter.
			List<ShopData> shopListByType = ShopUtility.GetShopListByType(component.Index, component.Param);
			for (int i = 0; i < shopListByType.Count; i++)
			{
				shopListByType[i].TopTitle = component.lab.text;
			}
			ProxyShopStore.Instance.CurNodeShop = shopListByType.ToArray();
			this.Title.text = component.lab.text;
			this.Desc.text = component.Desc;
			if (shopListByType != null && shopListByType.Count > 0)
			{
				int columns = 3;
				// Rows of three: 7 goods give (7-1)/3+1 = 3 rows holding 3, 3 and 1.
				int rowCount = (shopListByType.Count - 1) / columns + 1;
				for (int j = 0; j < rowCount; j++)
				{
					List<ShopData> row = null;
					row = new List<ShopData>();
					for (int k = 0; k < columns; k++)
					{
						int index = j * columns + k;
						if (index < shopListByType.Count)
						{
							row.Add(shopListByType[index]);
						}
					}
					if (row != null || row.Count > 0)
					{
						rows.Add(row);
					}
				}
			}
			if (this.LegendList != null)
			{
				this.LegendList.Init(rows);
				this.LegendList.ResetList();
				this.LegendList.onCallback = this.onCallback;
			}
		}
	}
