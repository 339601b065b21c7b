/*
 * Runs the shop window, which switches between two roots created at awake. The normal root holds
 * the regular shop panel and the SuperWeapon panel, and the popup root holds each panel's detail
 * view. Item clicks in either panel open the matching detail view through ShowPopRoot or
 * ShowSuperDetailsPanel, which hide the normal root. A detail panel's close callback returns
 * through ShowNormalRoot. GoTo opens a detail view for a shop ID passed in from elsewhere.
 */
using CSUI.Core;
using System;
using UnityEngine;
	public class UIShopManager : UIBaseWindow
	{
		[NonSerialized]
		public Transform UINormalWindowRoot;
		[NonSerialized]
		public Transform UIPopUpWindowRoot;
		public GameObject LegenoShopBtn;
		public UIShopRightPanel UIShopRightPanel;
		public UIShopLegendPanel UIShopLegendPanel;

		public override void InitWindowOnAwake()
		{
			this.windowID = HudType.NewWinShop;
			this.InitwinData();
			this.InitWindowCoreData();
			base.InitWindowOnAwake();
		}

		protected override void InitWindowCoreData()
		{
			// Back leads to the main menu, and opening this window hides the others.
			this.preWindowID = HudType.WinMainMenu;
			this.windowData.showMode = UIWindowShowMode.HideOther;
			this.windowData.HudName = LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVACCESS_TITLE_2);
			this.windowData.colliderMode = UIWindowColliderMode.TextureBg;
			base.InitWindowCoreData();
			UIEventListener.Get(this.LegenoShopBtn).onClick = delegate(GameObject a)
			{
				this.Invoke_LegenoShopBtnClick();
			};
			this.UIShopRightPanel.gameObject.SetActive(true);
			// WarehouseUtility.conType is static, so this value stays in effect for any other code
			// that reads it after the shop opens.
			WarehouseUtility.conType = ContrastPanelType.SHOPTYPE;
		}

		public override void ShowWindow()
		{
			// The model shows only while the normal root is inactive, that is, while a detail
			// popup is open.
			UIModelManager.Instance.SetModelActive(!this.UINormalWindowRoot.gameObject.activeSelf);
			UIModelManager.Instance.ToPositionAndScale(-0.6f, 0.04f, 1f, 0.3f);
			base.ShowWindow();
		}

		public override void GoTo(string[] paramss)
		{
			base.GoTo(paramss);
			if (paramss.Length <= 0)
			{
				return;
			}
			// Only the second parameter is read as the shop ID. If it is missing or not a number,
			// shopId stays 0 and the lookup decides whether anything opens.
			int shopId = 0;
			if (paramss.Length >= 2)
			{
				int.TryParse(paramss[1], out shopId);
			}
			ShopData shopDataByShopId = ProxyShopStore.Instance.GetShopDataByShopId(shopId);
			if (shopDataByShopId != null)
			{
				this.ShowPopRoot(shopDataByShopId);
				Uibase uibase = new Uibase();
				EquipTool.GetUIBaseByID(shopDataByShopId.ItemID, ref uibase);
				UIModelManager.Instance.UpdateModel(uibase.id, EquipformType.Form1);
				UIModelManager.Instance.SetModelActive((uibase.type == CUSTOMTYPE.UAV) ? false : true);
			}
		}

		private void InitwinData()
		{
			// Each root is created once, as a child on this window's layer. Reparenting the panels
			// under the roots lets one SetActive call swap the whole normal view for the popup
			// view.
			if (this.UINormalWindowRoot == null)
			{
				this.UINormalWindowRoot = new GameObject("UINormalWindowRoot").transform;
				GameUtility.AddChildToTarget(base.transform, this.UINormalWindowRoot);
				GameUtility.ChangeChildLayer(this.UINormalWindowRoot, base.gameObject.layer);
			}
			if (this.UIPopUpWindowRoot == null)
			{
				this.UIPopUpWindowRoot = new GameObject("UIPopUpWindowRoot").transform;
				GameUtility.AddChildToTarget(base.transform, this.UIPopUpWindowRoot);
				GameUtility.ChangeChildLayer(this.UIPopUpWindowRoot, base.gameObject.layer);
			}
			if (this.UIShopRightPanel != null)
			{
				this.UIShopRightPanel.transform.parent = this.UINormalWindowRoot.transform;
				GameUtility.ChangeChildLayer(this.UINormalWindowRoot, this.UIShopRightPanel.gameObject.layer);
				// Item clicks open the regular detail popup, the store request switches back from
				// the SuperWeapon panel, and closing the detail view returns to the normal root.
				this.UIShopRightPanel.onCallback = new Callback<ShopData>(this.ShowPopRoot);
				this.UIShopRightPanel.onOpenRight = new Callback(this.Invoke_StoreBtnClick);
				this.UIShopRightPanel.UIDetailsPanel.onCallback = new Callback(this.ShowNormalRoot);
			}
			if (this.UIShopLegendPanel != null)
			{
				this.UIShopLegendPanel.transform.parent = this.UINormalWindowRoot.transform;
				this.UIShopLegendPanel.onCallback = new Callback<ShopData>(this.ShowSuperDetailsPanel);
				this.UIShopLegendPanel.DetailPanel.onCallback = new Callback(this.ShowNormalRoot);
				this.UIShopLegendPanel.DetailPanel.transform.parent = this.UIPopUpWindowRoot.transform;
				GameUtility.ChangeChildLayer(this.UINormalWindowRoot, this.UIShopLegendPanel.gameObject.layer);
				GameUtility.ChangeChildLayer(this.UIPopUpWindowRoot, this.UIShopLegendPanel.DetailPanel.gameObject.layer);
			}
			if (this.UIShopRightPanel.UIDetailsPanel != null)
			{
				this.UIShopRightPanel.UIDetailsPanel.transform.parent = this.UIPopUpWindowRoot.transform;
				GameUtility.ChangeChildLayer(this.UIPopUpWindowRoot, this.UIShopRightPanel.UIDetailsPanel.gameObject.layer);
			}
		}

		private void Invoke_LegenoShopBtnClick()
		{
			this.UIShopRightPanel.gameObject.SetActive(false);
			this.UIShopLegendPanel.gameObject.SetActive(true);
		}

		private void Invoke_StoreBtnClick()
		{
			this.UIShopRightPanel.gameObject.SetActive(true);
			this.UIShopLegendPanel.gameObject.SetActive(false);
		}

		public void ShowPopRoot(ShopData data)
		{
			// Only one detail panel is active at a time, and the tab buttons stay hidden while it
			// shows. Null data does nothing.
			if (data != null)
			{
				this.UINormalWindowRoot.gameObject.SetActive(false);
				this.UIPopUpWindowRoot.gameObject.SetActive(true);
				this.UIShopRightPanel.UIDetailsPanel.gameObject.SetActive(true);
				this.UIShopLegendPanel.DetailPanel.gameObject.SetActive(false);
				this.UIShopRightPanel.UIDetailsPanel.InitData(data);
				this.ShowORHideBtn(false);
			}
		}

		private void ShowSuperDetailsPanel(ShopData data)
		{
			if (data != null)
			{
				this.UINormalWindowRoot.gameObject.SetActive(false);
				this.UIPopUpWindowRoot.gameObject.SetActive(true);
				this.UIShopLegendPanel.DetailPanel.gameObject.SetActive(true);
				this.UIShopRightPanel.UIDetailsPanel.gameObject.SetActive(false);
				this.UIShopLegendPanel.DetailPanel.InitData(data);
				// DrawNode runs after InitData, so it draws the entry just loaded.
				this.UIShopLegendPanel.DetailPanel.DrawNode();
				this.ShowORHideBtn(false);
			}
		}

		private void ShowNormalRoot()
		{
			this.ShowORHideBtn(true);
			this.UINormalWindowRoot.gameObject.SetActive(true);
			// Returning to the list hides the model and restores the default UI background.
			UIModelManager.Instance.SetModelActive(false);
			this.UIPopUpWindowRoot.gameObject.SetActive(false);
			UIManager.GetInstance().SetUITxuBackgroundDeful();
		}

		private void ShowORHideBtn(bool active)
		{
			this.UIShopRightPanel.DailyDealBtn.SetActive(active);
			this.UIShopRightPanel.StoreShopBtn.SetActive(active);
		}
	}
