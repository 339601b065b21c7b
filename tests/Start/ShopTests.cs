// The shop's jobs from the main menu: the goods the game server sells are listed, one is bought (the gold goes down,
// the item is in the bag) and one costs more gold than the player has (the tip says so, nothing changes).
using System;
using System.Collections.Generic;
using System.Threading;
using CSUI.Core;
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

		// The shop opened from the main menu's bar, its goods listed.
		static UIShopManager OpenShop()
		{
			UIBaseWindow menu = MainMenuFixture.Shown(HudType.WinMainMenu);
			GameStart.Press(menu.transform.Find("Root/BarPanel/BarGrid/ShopButton").gameObject);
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

		// Taps the goods, then the buy button of its first price.
		static void Buy(UIShopManager shop, int shopId)
		{
			GameStart.Press(Goods(shopId).gameObject);
			UIDetailsPanel details = shop.UIShopRightPanel.UIDetailsPanel;
			Assert.True(details.gameObject.activeInHierarchy, "no details of goods " + shopId);
			GameStart.Press(details.GetComponentsInChildren<BuyPriceItem>()[0].btn.gameObject);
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
	}
}
