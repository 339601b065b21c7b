/*
 * Fills one shop cell from a ShopData. InitShopData stores the entry, resolves its item through
 * EquipTool into the uibase field and calls UpdataUI. UpdataUI then sets the icon background, the
 * original and discounted prices, the quality logo, the VIP lock overlay and the daily or limited
 * purchase counters. Prices come from ShopData plus the record for the same ShopID in
 * ProxyShopStore.dailyList, and VipPrice applies the player's VIP discount to whatever price is
 * shown. The shopdata and UIbase properties expose what was last loaded.
 */
using Combat.Data;
using UnityEngine;
	public class UIShopDetailsItem : UIGoodsDetailsItemBase
	{
		private ShopData _shopdata;
		[SerializeField]
		public UISprite Icon;
		[SerializeField]
		public UISprite disBuy;
		[SerializeField]
		public UILabel curPrice;
		[SerializeField]
		public UILabel buyPrice;
		public UILabel NumberLbl;
		public UISprite dailyLogo;
		public UILabel dailyLal;
		public UISprite debris;
		public UISprite logo;
		public GameObject PM;
		public GameObject BuyBtn;
		public UILabel PmLevel;
		private Uibase uibase = new Uibase();

		public Uibase UIbase
		{
			get
			{
				return this.uibase;
			}
		}

		public ShopData shopdata
		{
			get
			{
				return this._shopdata;
			}
		}

		public virtual void InitShopData(ShopData data)
		{
			// A null data is ignored, so the cell keeps showing its previous entry.
			if (data != null)
			{
				this._shopdata = data;
				EquipTool.GetUIBaseByID(this._shopdata.ItemID, ref this.uibase);
				this.UpdataUI(this.uibase);
			}
		}

		public void RefreshContrast()
		{
			this.btncolor.gameObject.SetActive(false);
		}

		protected override void UpdataUI(Uibase uibase)
		{
			base.UpdataUI(uibase);
			this.disBuy.gameObject.SetActive(false);
			if (this._shopdata != null)
			{
				UITools.SetIconBg(this._shopdata.BuyType, this.Icon);
				this.buyPrice.text = this._shopdata.BuyPrice.ToString();
				// buyPrice holds the undiscounted price and is hidden when CanBuy is 2. The disBuy
				// marker stays off in that case too.
				this.buyPrice.gameObject.SetActive(this._shopdata.CanBuy != 2);
				if (this.debris != null)
				{
					this.debris.gameObject.SetActive(uibase.type == CUSTOMTYPE.DEBRIS);
				}
				this.logo.gameObject.SetActive(false);
				Equipui equipuiDataByEquip = EquipTool.GetEquipuiDataByEquip(uibase.id);
				if (equipuiDataByEquip != null)
				{
					string weaponsQualifyingSuperLogo = UIHandle.GetWeaponsQualifyingSuperLogo(equipuiDataByEquip.qualityclass);
					if (weaponsQualifyingSuperLogo != string.Empty && weaponsQualifyingSuperLogo != null)
					{
						this.logo.spriteName = weaponsQualifyingSuperLogo;
						this.logo.gameObject.SetActive(true);
						this.logo.MakePixelPerfect();
						this.logo.atlas = UITools.UpdateAtlas(this.logo.spriteName);
						// Quality class 101 and above draws the logo at 0.7 scale; lower classes
						// use full size.
						this.logo.transform.localScale = ((equipuiDataByEquip.qualityclass >= 101) ? new Vector3(0.7f, 0.7f, 0.7f) : Vector3.one);
					}
				}
				if (this.PM != null)
				{
					this.PM.SetActive(false);
					this.BuyBtn.SetActive(true);
					// For LimitType 3 or 5 with LimitParam of at least 1, the PM overlay replaces
					// the buy button. PmLevel shows "VIP.n" either way.
					if (this._shopdata.LimitType == 5 || this._shopdata.LimitType == 3)
					{
						int limitParam = this._shopdata.LimitParam;
						if (limitParam >= 1)
						{
							this.PM.SetActive(true);
							this.BuyBtn.SetActive(false);
						}
					}
					this.PmLevel.text = string.Format("VIP.{0}", this._shopdata.LimitParam);
					// A dailyList record turns the overlay black with the buying text; otherwise
					// it is white with the buy text.
					if (ProxyShopStore.Instance.dailyList.ContainsKey(this._shopdata.ShopID))
					{
						this.PM.GetComponent<UISprite>().color = Color.black;
						this.PM.transform.FindChild("buy").GetComponent<UILabel>().text = LanguageManager.GetText(LanguageKey.WINBLACKMARKET_BUYING);
					}
					else
					{
						this.PM.GetComponent<UISprite>().color = Color.white;
						this.PM.transform.FindChild("buy").GetComponent<UILabel>().text = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_BUY);
					}
				}
				int discountedPrice = this.VipPrice(this._shopdata.CurBuyPrice);
				if (this._shopdata.CanBuy != 2)
				{
					this.disBuy.gameObject.SetActive((this._shopdata.BuyPrice != discountedPrice) ? true : false);
				}
				this.curPrice.text = discountedPrice.ToString();
				// LimitType 4 and 6 show LimitParam as a cap. When dailyList holds the same
				// ShopID, its LimitParam is subtracted from the cap.
				if (this._shopdata.LimitType == 4 || this._shopdata.LimitType == 6)
				{
					this.dailyLogo.gameObject.SetActive(true);
					this.dailyLal.text = string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE7), this._shopdata.LimitParam);
					this.buyPrice.text = this._shopdata.BuyPrice.ToString();
					this.NumberLbl.gameObject.SetActive(false);
					if (this._shopdata.LimitType == 4)
					{
						ShopData dailyData = null;
						if (ProxyShopStore.Instance.dailyList.ContainsKey(this._shopdata.ShopID))
						{
							dailyData = ProxyShopStore.Instance.dailyList[this._shopdata.ShopID];
							if (this.dailyLal != null)
							{
								this.dailyLal.text = string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE7), this._shopdata.LimitParam - dailyData.LimitParam);
								int boughtCount = dailyData.LimitParam;
								int price = 0;
								// Each purchase after the first adds Coefficient/4, and purchases
								// past the fifth add another 3/4 Coefficient each. With BuyPrice
								// 100, Coefficient 40 and 6 recorded, nextCount is 7: 100 + 6*40/4
								// = 160, plus 2*40*3/4 = 60, giving 220. Each term truncates.
								int nextCount = boughtCount + 1;
								if (nextCount <= 5)
								{
									price += this._shopdata.BuyPrice + (nextCount - 1) * this._shopdata.Coefficient / 4;
								}
								else
								{
									price = price + (this._shopdata.BuyPrice + (nextCount - 1) * this._shopdata.Coefficient / 4) + (nextCount - 5) * this._shopdata.Coefficient * 3 / 4;
								}
								this.buyPrice.text = price.ToString();
								int vipPrice = this.VipPrice(price);
								this.disBuy.gameObject.SetActive((vipPrice != price) ? true : false);
								this.curPrice.text = vipPrice.ToString();
							}
						}
						if (this.NumberLbl != null)
						{
							this.NumberLbl.gameObject.SetActive(true);
						}
					}
					else if (this._shopdata.LimitType == 6)
					{
						ShopData limitedData = null;
						if (ProxyShopStore.Instance.dailyList.ContainsKey(this._shopdata.ShopID))
						{
							limitedData = ProxyShopStore.Instance.dailyList[this._shopdata.ShopID];
							if (this.dailyLal != null)
							{
								this.dailyLal.text = string.Format("{0}{1}", LanguageManager.GetText("WINVIP_NOTICE_PM_NOTICE8"), this._shopdata.LimitParam - limitedData.LimitParam);
							}
						}
					}
				}
				else
				{
					this.dailyLogo.gameObject.SetActive(false);
					if (this.NumberLbl != null)
					{
						this.NumberLbl.gameObject.SetActive(false);
					}
				}
			}
		}

		/// <summary>
		/// Scales price by the VIP data's vipdiscount percent only when this entry's vipdiscount is
		/// nonzero, the VIP level is above 9 and VIP data is loaded; otherwise price is returned
		/// unchanged. The division is integer, so 199 at 85 gives 16915/100 = 169.
		/// </summary>
		private int VipPrice(int price)
		{
			Vipprivilege curVipPData = ProxyVip.Instance.CurVipPData;
			if (this._shopdata.BuyPrice != price || (this._shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9))
			{
				if (this._shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9 && curVipPData != null)
				{
					price = Mathf.FloorToInt((float)(price * curVipPData.vipdiscount / 100));
				}
			}
			return price;
		}
	}
