// The shop's jobs from the main menu: the goods the game server sells are listed, one is bought (the gold goes down,
// the item is in the bag) and one costs more gold than the player has (the tip says so, nothing changes); a price in
// diamonds lists the player's cash coupon, and using it sends the purchase with the coupon off the price. The slot
// machine's free pull of the day shows the diamonds drawn; a second pull is refused. A recharge from the VIP window
// asks the SDK to pay: refused, nothing is added; paid (only where the test sets it), the diamonds and VIP data come.
// The recharge window of the top bar lists the packs; the SDK refuses the payment. A VIP activation is refused below
// VIP level 1 and bought with diamonds from it on.
using System;
using System.Collections.Generic;
using System.Threading;
using CSUI.Core;
using Servers;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class ShopTests
	{
		readonly MainMenuFixture m_Game;

		public ShopTests(MainMenuFixture game)
		{
			m_Game = game;
		}

		static bool RunUntil(Func<bool> done)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return done();
			}, 3000);
		}

		// The main menu's button at the path.
		static GameObject MenuButton(string path)
		{
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.WinMainMenu) != null), "no main menu");
			return MainMenuFixture.Shown(HudType.WinMainMenu).transform.Find(path).gameObject;
		}

		// The shop opened from the main menu's bar, its goods listed.
		static UIShopManager OpenShop()
		{
			GameStart.Press(MenuButton("Root/BarPanel/BarGrid/ShopButton"));
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.NewWinShop) != null && Goods(8001) != null), "no goods in the shop");
			return (UIShopManager)MainMenuFixture.Shown(HudType.NewWinShop);
		}

		// The top bar's return, back to the main menu.
		static void Return()
		{
			GameStart.Press(MainMenuFixture.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		static UIShopDetailsItem Goods(int shopId)
		{
			UIBaseWindow shop = MainMenuFixture.Shown(HudType.NewWinShop);
			foreach (UIShopDetailsItem item in shop.GetComponentsInChildren<UIShopDetailsItem>())
				if (item.shopdata != null && item.shopdata.ShopID == shopId)
					return item;
			return null;
		}

		// Taps the goods, then the buy button of one of its prices.
		static void Buy(UIShopManager shop, int shopId, int price = 0)
		{
			GameStart.Press(Goods(shopId).gameObject);
			UIDetailsPanel details = shop.UIShopRightPanel.UIDetailsPanel;
			Assert.True(details.gameObject.activeInHierarchy, "no details of goods " + shopId);
			GameStart.Press(details.GetComponentsInChildren<BuyPriceItem>()[price].btn.gameObject);
		}

		[Fact]
		public void AGoodsIsBoughtWithGoldAndIsInTheBag()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			Assert.Contains("Exp Card", Goods(8001).GoodsName.text);
			Assert.Equal("100", Goods(8001).curPrice.text);
			int gold = GameProData.Inst().player.me.gameGold;

			Buy(shop, 8001);
			Assert.True(RunUntil(() => ServerItemData.Inst().GetPropItemData(8000001) != null), "the item is not in the bag");
			Assert.Equal(1, ServerItemData.Inst().GetPropItemData(8000001).Num);
			Assert.Equal(gold - 100, GameProData.Inst().player.me.gameGold);
			Assert.Equal(gold - 100, GameStart.Game.Account.Gold);
			Return();
		}

		[Fact]
		public void GoodsThatCostMoreGoldThanThePlayerHasAreNotBought()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			int gold = GameStart.Game.Account.Gold;

			Buy(shop, 8004);
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DEFAULT);
			Assert.True(RunUntil(() => tip.win.gameObject.activeInHierarchy), "no tip");
			Assert.Equal(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_4), ((TipDefualt)tip.win).label.text);
			Assert.Equal(gold, GameStart.Game.Account.Gold);
			Assert.Null(ServerItemData.Inst().GetPropItemData(6000001));
			GameStart.Press(((TipDefualt)tip.win).btn);
			Return();
		}

		[Fact]
		public void ACashCouponTheWindowListsIsUsedForAPriceInDiamonds()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Game.Account.Diamonds = 30;
			UIShopManager shop = OpenShop();

			Buy(shop, 8001, 1);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winCashCoupon) != null), "no coupon window");
			UIBaseWindow coupons = MainMenuFixture.Shown(HudType.winCashCoupon);
			Transform coupon = coupons.transform.Find("Grid").GetChild(0);
			Assert.Equal("Diamond Coupon", coupon.Find("Name").GetComponent<UILabel>().text);
			GameStart.Press(coupon.Find("UseBtn").gameObject);
			Assert.True(RunUntil(() => ServerEquipData.Inst().GetCashCouponList().Count == 0), "the coupon was not used");
			Assert.Equal(15, GameStart.Game.Account.Diamonds);
			Assert.Equal(15, GameProData.Inst().player.me.gameIngot);
			Assert.Null(MainMenuFixture.Shown(HudType.winCashCoupon));
			GameStart.Press(shop.UIShopRightPanel.UIDetailsPanel.btnReturn);
			Return();
		}

		[Fact]
		public void TheSlotMachinesPullOfTheDayDrawsDiamondsOnce()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			int diamonds = GameStart.Game.Account.Diamonds;
			GameStart.Press(MenuButton("Root/RightPanel/SlotMachineBtn"));
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.WinSlotMachine) != null), "no slot machine");
			WinSlotMachine slot = (WinSlotMachine)MainMenuFixture.Shown(HudType.WinSlotMachine);

			Assert.True(RunUntil(() => slot.descLbl.text.Length > 0), "the slot machine did not start");
			GameStart.Press(slot.SlotButton);
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DEFAULT);
			Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(2); return tip.win.gameObject.activeInHierarchy; }, 12000), "no result");
			int drawn = GameStart.Game.Account.Diamonds - diamonds;
			Assert.InRange(drawn, 10, 100);
			Assert.Equal(GameStart.Game.Account.Diamonds, GameProData.Inst().player.me.gameIngot);
			for (int reel = 0; reel < 5; reel++)
				Assert.Equal("num" + (drawn / (int)Math.Pow(10, reel) % 10), slot.UITextureNum[reel].mainTexture.name);
			GameStart.Press(((TipDefualt)tip.win).btn);

			GameStart.Press(slot.SlotButton);
			Assert.Equal(LanguageManager.GetText("WINSLOTMACHINE_TIPS_01"), slot.descLbl.text);
			Assert.Equal(diamonds + drawn, GameStart.Game.Account.Diamonds);
			GameStart.Press(slot.CloseButton);
			Assert.Null(MainMenuFixture.Shown(HudType.WinSlotMachine));
		}

		[Fact]
		public void ARechargeTheSdkRefusesAddsNoDiamondsAndAPaidOneDoes()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			MenuButton("Root");
			GameStart.Press(MainMenuFixture.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/VipIcon").gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winVip) != null), "no VIP window");
			GameStart.Press(((WinVipPanel)MainMenuFixture.Shown(HudType.winVip)).ExchangeBtn.gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.ExchangeDPanel) != null), "no recharge window");
			ExchangediamondPanel recharge = (ExchangediamondPanel)MainMenuFixture.Shown(HudType.ExchangeDPanel);
			Assert.True(RunUntil(() => recharge.GetComponentsInChildren<ExchangediamondItem>()[0].ExchangeButton.GetComponent<UIEventListener>() != null), "no packs");
			UILabel vipExp = recharge.VipDataPanel.valueLab;
			string before = vipExp.text;
			int diamonds = GameStart.Game.Account.Diamonds;
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);

			// Refused: the SDK stand-in's answer, nothing added.
			GameStart.Press(recharge.GetComponentsInChildren<ExchangediamondItem>()[0].ExchangeButton.gameObject);
			Assert.True(RunUntil(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			EngineHost.RunUntil(() => false, 300);
			Assert.Equal(diamonds, GameStart.Game.Account.Diamonds);
			Assert.Equal(diamonds, GameProData.Inst().player.me.gameIngot);
			Assert.Equal(before, vipExp.text);

			// Paid, on this test's call: the pack's 60 diamonds and the VIP experience.
			NativeSdk.Pays = GameStart.Game.Recharge;
			try
			{
				GameStart.Press(recharge.GetComponentsInChildren<ExchangediamondItem>()[0].ExchangeButton.gameObject);
				Assert.True(RunUntil(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
				GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
				Assert.True(RunUntil(() => GameProData.Inst().player.me.gameIngot == diamonds + 60), "no diamonds");
				Assert.True(RunUntil(() => vipExp.text != before), "no VIP experience");
				Assert.Contains(GameStart.Game.Account.VipExp.ToString(), vipExp.text);
			}
			finally
			{
				NativeSdk.Pays = null;
			}
			GameStart.Press(recharge.CloseBtn.gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		[Fact]
		public void AVipActivationIsBoughtFromVipLevelOne()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			MenuButton("Root");
			GameStart.Press(MainMenuFixture.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/VipIcon").gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winVip) != null), "no VIP window");
			WinVipPanel vip = (WinVipPanel)MainMenuFixture.Shown(HudType.winVip);

			// VIP level 0: the activation is refused on the spot.
			Assert.Equal(0, ProxyVip.Instance.CurVipLevel);
			GameStart.Press(vip.ActivationTwoBtn.gameObject);
			EngineHost.RunUntil(() => false, 300);
			Assert.False(vip.ExchangePanel.gameObject.activeSelf);

			// The payment side confirms a 300-diamond pack: VIP level 1.
			GameStart.Game.Recharge(2);
			int diamonds = GameStart.Game.Account.Diamonds;
			Assert.True(RunUntil(() => ProxyVip.Instance.CurVipLevel == 1 && GameProData.Inst().player.me.gameIngot == diamonds), "no VIP level 1");
			GameStart.Press(vip.ActivationTwoBtn.gameObject);
			Assert.True(vip.ExchangePanel.gameObject.activeSelf, "no activation to confirm");
			GameStart.Press(vip.ExchangePanel.ActicationRoot.transform.Find("OkBtn").gameObject);
			Assert.True(RunUntil(() => GameProData.Inst().player.me.gameIngot == diamonds - 1), "no diamonds paid");
			Assert.True(RunUntil(() => vip.DataPanel.ActivationRoot.activeSelf), "not activated");
			Assert.Equal(diamonds - 1, GameStart.Game.Account.Diamonds);
			GameStart.Press(vip.CloseBtn.gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winVip) == null), "the VIP window stays");
		}

		[Fact]
		public void TheTopBarsRechargeWindowListsThePacksAndAddsNothingUnpaid()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			MenuButton("Root");
			GameStart.Press(MainMenuFixture.Shown(HudType.Hud_TopBar).transform.Find("RightTop/Diamond/AddBtn").gameObject);
			Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winRecharge) != null), "no recharge window");
			winRecharge recharge = (winRecharge)MainMenuFixture.Shown(HudType.winRecharge);
			RechargeItem[] packs = recharge.GetComponentsInChildren<RechargeItem>();
			Assert.Equal(new[] { "x60", "x300" }, Array.ConvertAll(packs, p => p.DiamondLabel.text));
			Assert.True(RunUntil(() => packs[1].ExchangeButton.GetComponent<UIEventListener>() != null), "the packs did not start");
			int diamonds = GameStart.Game.Account.Diamonds;

			GameStart.Press(packs[1].ExchangeButton.gameObject);
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);
			Assert.True(RunUntil(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			EngineHost.RunUntil(() => false, 300);
			Assert.Equal(diamonds, GameStart.Game.Account.Diamonds);
			Assert.Equal(diamonds, GameProData.Inst().player.me.gameIngot);
			GameStart.Press(recharge.CloseBtn);
			Assert.Null(MainMenuFixture.Shown(HudType.winRecharge));
		}
	}
}
