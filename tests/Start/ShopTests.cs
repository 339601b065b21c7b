// The shop's jobs from the main menu: the goods the game server sells are listed, one is bought (the gold goes down,
// the item is in the bag) and one costs more gold than the player has (the tip says so, nothing changes); a price in
// diamonds lists the player's cash coupon, and using it sends the purchase with the coupon off the price. The slot
// machine's free pull of the day shows the diamonds drawn; a second pull is refused. A recharge from the VIP window
// asks the SDK to pay: refused, nothing is added; paid (only where the test sets it), the diamonds and VIP data come.
// The recharge window of the top bar lists the packs; the SDK refuses the payment; the first-recharge window leads
// to it. A VIP activation is refused below
// VIP level 1 and bought with diamonds from it on. The black market's quiz refuses a wrong answer and keeps the right
// one, whose reward is claimed once; its offer, a weapon for the days its card reads, is bought with diamonds and its
// second offer, refused until a recharge reaches its amount, claimed for its days. A turn of the
// capsule machine spends a token for a prize drawn by the server; without tokens it offers the shop. The top bar's gold opens the coin exchange (opened again, it lists each offer once): an
// offer gives its gold and item for diamonds and is refused with too few (the dialog offers a recharge). The main menu's
// month card button (shown by the server's switch) lists the cards with their prices; a card bought through the recharge
// window (paid on the test's call) shows its time left. The luck draw's armory pool spins to one of its prizes for gold
// and is refused without the gold; the weapons page lists its draws' prices and makes ten draws for gold. The legendary
// page lists its goods, and a rifle, for ever, is bought from its details, which show its attributes. A weapon bought
// shows the new gun's tip with its name and time until it is closed; the legendary rifle's goes into the loadout group
// chosen in it, the first where none is (the M4 is then put back from the warehouse). A tab tapped is the only one of its set on; the daily and
// awakening pages show their title and time to their refresh, the home page no title; the awakening page's goods are
// bought from its list, the count left of their cap goes down.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CSUI.Core;
using Servers;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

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

		// The main menu's button at the path.
		static GameObject MenuButton(string path)
		{
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "no main menu");
			return GameStart.Shown(HudType.WinMainMenu).transform.Find(path).gameObject;
		}

		// The shop opened from the main menu's bar, its goods listed.
		static UIShopManager OpenShop()
		{
			GameStart.Press(MenuButton("Root/BarPanel/Grid/ShopButton"));
			Assert.True(Until(() => GameStart.Shown(HudType.NewWinShop) != null && Goods(8001) != null), "no goods in the shop");
			return (UIShopManager)GameStart.Shown(HudType.NewWinShop);
		}

		// How many of the item the bag holds.
		static int Held(int item)
		{
			CsItemData data = ServerItemData.Inst().GetPropItemData(item);
			return data != null ? data.Num : 0;
		}

		// The top bar's return, back to the main menu; no tip left open (a later test's reward would be read from it).
		static void Return()
		{
			Assert.Equal(0, TipQueue.Inst.Count);
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		// The new gun's tip (ShopWeapons in the shop, WeaponsMode elsewhere): runs frames until it shows, returns the gun's
		// name, presses the loadout group's tab where one is given (ShopWeapons) and its close button.
		static string NewGun(TipType type, int group = -1)
		{
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, e => e.type == type);
			if (!Until(() => tip.win.gameObject.activeInHierarchy))
				return null;
			string name = tip.win.transform.Find("Name").GetComponent<UILabel>().text;
			if (group >= 0)
				GameStart.Press(tip.win.GetComponentsInChildren<TipShopWeaponsItem>().First(t => t.Index == group).gameObject);
			GameStart.Press(tip.win.transform.Find("CloseBtn").gameObject);
			Assert.True(Until(() => !tip.win.gameObject.activeSelf), "the new gun's tip stays");
			return name;
		}

		static UIShopDetailsItem Goods(int shopId)
		{
			UIBaseWindow shop = GameStart.Shown(HudType.NewWinShop);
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
			int cards = Held(8000001);

			Buy(shop, 8001);
			Assert.Equal("Gives experience", shop.UIShopRightPanel.UIDetailsPanel.transform.Find("Root/desPart/Label").GetComponent<UILabel>().text);
			Assert.Equal("[0cff00]Exp Card[-] x1", Reward());
			Assert.True(Until(() => Held(8000001) == cards + 1), "the item is not in the bag");
			Assert.Equal(gold - 100, GameProData.Inst().player.me.gameGold);
			Assert.Equal(gold - 100, GameStart.Game.Account.Gold);
			Return();
		}

		// How many pieces of the equipment the bag holds.
		static int Pieces(int item)
		{
			return new List<CSEquipData>(ServerEquipData.Inst().ServerDataDic.Values).FindAll(e => e.vXmlId == item).Count;
		}

		// The piece of the item that came last (the highest server id).
		static CSEquipData Newest(int item)
		{
			return ServerEquipData.Inst().ServerDataDic.Values.Where(e => e.vXmlId == item).OrderBy(e => e.ServerId).Last();
		}

		[Fact]
		public void TheLegendaryPageListsItsGoodsAndOneIsBought()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			// The page opens with its tabs' template set aside, its first tab's title and goods.
			GameStart.Press(shop.LegenoShopBtn);
			UIShopLegendPanel legend = shop.UIShopLegendPanel;
			Assert.True(Until(() => legend.Lab.transform.localPosition.x == -10000f && Goods(8006) != null), "the legendary page lists no goods");
			Assert.Equal("Legendary rifles", legend.Title.text);
			Assert.NotEmpty(legend.Desc.text);
			Assert.Equal("600", Goods(8006).curPrice.text);

			GameStart.Game.Account.Gold += 600;
			int gold = GameStart.Game.Account.Gold;
			int rifles = Pieces(1009001);
			int[] group = GameStart.Game.Account.Loadouts[0];
			int m4 = group[0];
			GameStart.Press(Goods(8006).gameObject);
			UIDetailsSuperPanel details = legend.DetailPanel;
			Assert.True(details.gameObject.activeInHierarchy, "no details of the rifle");
			Assert.Equal("AK", details.SuperGunName.text);
			// Its attributes (the rifle's rows of the equipment table), the first its damage.
			ContrastAttributeItem damage = details.PartList[0].GetComponentsInChildren<ContrastAttributeItem>()[0];
			Assert.Equal("Damage", damage.Title.text);
			Assert.Equal("31", damage.Attribute.text);
			// A rifle's goods last for ever (their count, for equipment, is its time).
			Assert.Equal("[ffb300]Permanent", details.GetComponentsInChildren<BuyPriceItem>()[0].BuyTimeLbl.text);
			GameStart.Press(details.GetComponentsInChildren<BuyPriceItem>()[0].btn.gameObject);
			Assert.True(Until(() => Pieces(1009001) == rifles + 1), "the rifle is not in the bag");
			// The tip's first group, chosen, takes the rifle bought (the purchase's answer names its piece) as it closes.
			Assert.Equal("[009cff]AK[-]Permanent", NewGun(TipType.ShopWeapons, 0));
			int ak = Newest(1009001).ServerId;
			Assert.True(Until(() => group[0] == ak && GameProData.Inst().equipList.CheckIsInWeapons(ak) == 0), "the rifle is not in the first group");
			Assert.Equal(gold - 600, GameStart.Game.Account.Gold);
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold - 600), "the gold is not paid");
			GameStart.Press(details.btnReturn);
			Return();

			PutTheM4Back(m4);
		}

		// The M4 back into the first group from the warehouse, for the later tests' fights.
		void PutTheM4Back(int m4)
		{
			GameStart.Press(MenuButton("Root/BarPanel/Grid/WarehouseButton"));
			UIWarehouseDetailsItem item = null;
			Assert.True(Until(() => GameStart.Shown(HudType.NewWinWarehouse) != null && (item = GameStart.Shown(HudType.NewWinWarehouse)
				.GetComponentsInChildren<UIWarehouseDetailsItem>().FirstOrDefault(i => (i.basedata as CSEquipData)?.ServerId == m4)) != null), "the M4 is not listed");
			Assert.True(Until(() => GameStart.Shown(HudType.NewWinWarehouse).GetComponentInChildren<WeaponsPanel>().curSelectTab == 0), "no group chosen");
			GameStart.Press(item.btncolor.gameObject);
			Assert.True(Until(() => GameStart.Game.Account.Loadouts[0][0] == m4 && GameProData.Inst().equipList.CheckIsInWeapons(m4) == 0), "the M4 is not back in the first group");
			Return();
		}

		// A legendary rifle whose tip is closed with no group chosen goes into the first group, not into the group chosen
		// in the tip of the rifle bought before it (the M4 is then put back from the warehouse).
		[Fact]
		public void ARifleWhoseTipIsClosedWithNoGroupChosenGoesIntoTheFirstGroup()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			GameStart.Press(shop.LegenoShopBtn);
			UIShopLegendPanel legend = shop.UIShopLegendPanel;
			Assert.True(Until(() => Goods(8006) != null), "the legendary page lists no goods");
			GameStart.Game.Account.Gold += 1400;
			int[][] groups = GameStart.Game.Account.Loadouts;
			int m4 = groups[0][0];
			int[] rifles = { 1009001, 1009002 };
			for (int i = 0; i < 2; i++)
			{
				int pieces = Pieces(rifles[i]);
				GameStart.Press(Goods(i == 0 ? 8006 : 8005).gameObject);
				UIDetailsSuperPanel details = legend.DetailPanel;
				GameStart.Press(details.GetComponentsInChildren<BuyPriceItem>()[0].btn.gameObject);
				Assert.True(Until(() => Pieces(rifles[i]) == pieces + 1), "the rifle is not in the bag");
				// The first rifle's tip: the second group chosen; the second's closed with none.
				Assert.NotNull(NewGun(TipType.ShopWeapons, i == 0 ? 1 : -1));
				GameStart.Press(details.btnReturn);
			}
			int ak = Newest(1009001).ServerId, akGold = Newest(1009002).ServerId;
			Assert.True(Until(() => groups[0][0] == akGold), "the second rifle is not in the first group");
			Assert.Equal(ak, groups[1][0]);
			Return();
			PutTheM4Back(m4);
		}

		// The indexes (a tab's page, a node's shop id) of a set's toggles that are on.
		static string[] On(Transform set)
		{
			return set.Cast<Transform>().Where(t => t.GetComponent<UIToggle>().value)
				.Select(t => t.GetComponent<UIItemelement>().Index.ToString()).ToArray();
		}

		// A tab tapped turns the others of its set off (each set of the shop's toggles is a group of its own).
		[Fact]
		public void ATabTappedIsTheOnlyOneOfItsSetOn()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			Transform tabs = shop.UIShopRightPanel.GoodsType.transform;
			GameStart.Press(tabs.Find("4").gameObject);
			GameStart.Press(tabs.Find("6").gameObject);
			Assert.Equal(new[] { "6" }, On(tabs));
			GameStart.Press(tabs.Find("1").gameObject);
			Assert.Equal(new[] { "1" }, On(tabs));
			// The price list shows the price chosen (all prices again at the end); the first pick, diamonds, already
			// takes the gold goods off the list.
			foreach (int price in new[] { 2, 0 })
			{
				GameStart.Press(shop.UIShopRightPanel.mBuyTypePopup.gameObject);
				GameStart.Press(shop.UIShopRightPanel.transform.Find("Drop-down List").GetChild(price).gameObject);
				Assert.True((price == 0) == (Goods(8001) != null), "the gold goods are not filtered by price " + price);
			}
			Assert.Equal("All prices", shop.UIShopRightPanel.transform.Find("BuyTypePopup/Label")?.GetComponent<UILabel>().text);

			// The legendary details' nodes: the rifle shown, then the other one tapped.
			GameStart.Press(shop.LegenoShopBtn);
			Assert.True(Until(() => Goods(8006) != null), "the legendary page lists no goods");
			GameStart.Press(Goods(8006).gameObject);
			UIDetailsSuperPanel details = shop.UIShopLegendPanel.DetailPanel;
			Transform nodes = details.Grid.transform;
			Until(() => false, 2); // a tap comes frames after the details open
			Assert.Equal(2, nodes.childCount);
			Assert.Equal(new[] { "8006" }, On(nodes));
			GameStart.Press(nodes.Cast<Transform>().First(t => t.GetComponent<UIItemelement>().Index == 8005).gameObject);
			Assert.Equal(new[] { "8005" }, On(nodes));
			// Its labs: the buff tab tapped turns the recommend tab off.
			Transform labs = details.transform.Find("Root/Labs");
			GameStart.Press(labs.Find("buff").gameObject);
			Assert.False(labs.Find("recommend").GetComponent<UIToggle>().value, "the recommend tab stays on");
			GameStart.Press(details.btnReturn);
			Return();
		}

		// The daily and awakening pages show their title and the time to their refresh (the rest of today, the rest of the
		// awakening goods' week).
		[Fact]
		public void TheDailyAndAwakeningPagesShowTheirRefreshTime()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopRightPanel right = OpenShop().UIShopRightPanel;
			GameStart.Press(right.DailyDealBtn);
			Assert.Equal("Daily shop", right.titlePart.tileName.text);
			UILabel time = right.titlePart.dailyRefreshTime;
			Assert.True(Until(() => time.text != "" && time.text == GTool.FormatTimeDes((int)ProxyShopStore.Instance.dailyleftime)),
				"no refresh time on the daily page");
			GameStart.Press(right.AwakenBtn);
			Assert.Equal("Awakening shop", right.titlePart.tileName.text);
			Assert.True(Until(() => time.text != "" && time.text == GTool.FormatTimeDes((int)ProxyShopStore.Instance.awakenleftime)),
				"no refresh time on the awakening page");
			GameStart.Press(right.StoreShopBtn);
			Return();
		}

		// The awakening page's notice tells the week its goods run, as its time to their refresh does.
		[Fact]
		public void TheAwakeningPagesNoticeTellsItsGoodsChangeEachWeek()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopRightPanel right = OpenShop().UIShopRightPanel;
			GameStart.Press(right.AwakenBtn);
			GameStart.Press(right.titlePart.BtnNotice.gameObject);
			WinVipNoticePanel notice = right.titlePart.NoticePanel;
			Assert.Equal("The awakening shop sells awakening items.", notice.tipOne.text);
			Assert.Equal("Its goods change every week.", notice.tipThree.text);
			GameStart.Press(notice.tweenObj);
			GameStart.Press(right.StoreShopBtn);
			Return();
		}

		// The awakening page lists its goods; one is bought from the list with diamonds, its cap's count left goes down.
		[Fact]
		public void TheAwakeningPagesGoodsAreBoughtFromItsList()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			GameStart.Press(shop.UIShopRightPanel.AwakenBtn);
			Assert.True(Until(() => Goods(8007) != null), "the awakening page lists no goods");
			Assert.Equal("50", Goods(8007).curPrice.text);
			int left = int.Parse(Goods(8007).dailyLal.text.Substring("Left: ".Length));
			GameStart.Game.Account.Diamonds += 50;
			int diamonds = GameStart.Game.Account.Diamonds;
			int fragments = Held(6000001);

			Buy(shop, 8007);
			if (ServerEquipData.Inst().GetCashCouponList().Count > 0)
			{
				Assert.True(Until(() => GameStart.Shown(HudType.winCashCoupon) != null), "no coupon window");
				GameStart.Press(GameStart.Shown(HudType.winCashCoupon).transform.Find("NoCouponBtn").gameObject);
			}
			Assert.Equal("[009cff]Rifle Fragment[-] x5", Reward());
			Assert.Equal(fragments + 5, Held(6000001));
			Assert.Equal(diamonds - 50, GameProData.Inst().player.me.gameIngot);
			GameStart.Press(shop.UIShopRightPanel.UIDetailsPanel.btnReturn);
			Assert.True(Until(() => Goods(8007)?.dailyLal.text == "Left: " + (left - 1)), "the count left stays");
			GameStart.Press(shop.UIShopRightPanel.StoreShopBtn);
			Return();
		}

		// The title shows with the daily page only, not on the home page.
		[Fact]
		public void TheHomePageShowsNoTitle()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopRightPanel right = OpenShop().UIShopRightPanel;
			Assert.False(right.titlePart.tileName.gameObject.activeInHierarchy, "a title on the home page");
			GameStart.Press(right.DailyDealBtn);
			Assert.True(right.titlePart.tileName.gameObject.activeInHierarchy, "no title on the daily page");
			GameStart.Press(right.StoreShopBtn);
			Assert.False(right.titlePart.tileName.gameObject.activeInHierarchy, "a title on the home page");
			Return();
		}

		[Fact]
		public void GoodsThatCostMoreGoldThanThePlayerHasAreNotBought()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIShopManager shop = OpenShop();
			int gold = GameStart.Game.Account.Gold;
			int fragments = Held(6000001);

			Buy(shop, 8004);
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DEFAULT);
			Assert.True(Until(() => tip.win.gameObject.activeInHierarchy), "no tip");
			Assert.Equal("You don't have enough to pay for this", ((TipDefualt)tip.win).label.text);
			Assert.Equal(gold, GameStart.Game.Account.Gold);
			Assert.Equal(fragments, Held(6000001));
			// A joystick release (the tip started, a frame on) is no click of the tip's button.
			EngineHost.RunFrames(1);
			EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)GameEvent.UI_JOYSTATE_CHANGE, EJoyBtnAct.PressUp);
			Assert.True(tip.win.gameObject.activeInHierarchy, "a joystick release closed the tip");
			GameStart.Press(((TipDefualt)tip.win).btn);
			Return();
		}

		[Fact]
		public void ACashCouponTheWindowListsIsUsedForAPriceInDiamonds()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Game.Account.Diamonds = 50;
			UIShopManager shop = OpenShop();

			// Declined, the coupon stays and the full price is paid.
			Buy(shop, 8001, 1);
			Assert.True(Until(() => GameStart.Shown(HudType.winCashCoupon) != null), "no coupon window");
			UIBaseWindow coupons = GameStart.Shown(HudType.winCashCoupon);
			GameStart.Press(coupons.transform.Find("NoCouponBtn").gameObject);
			Assert.True(Until(() => GameStart.Game.Account.Diamonds == 30), "not bought at the full price");
			Assert.Null(GameStart.Shown(HudType.winCashCoupon));
			Assert.Single(ServerEquipData.Inst().GetCashCouponList());
			Assert.Equal("[0cff00]Exp Card[-] x5", Reward());

			GameStart.Press(shop.UIShopRightPanel.UIDetailsPanel.GetComponentsInChildren<BuyPriceItem>()[1].btn.gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCashCoupon) != null), "no coupon window");
			Transform coupon = coupons.transform.Find("Grid").GetChild(0);
			Assert.Equal("Diamond Coupon", coupon.Find("Name").GetComponent<UILabel>().text);
			GameStart.Press(coupon.Find("UseBtn").gameObject);
			Assert.True(Until(() => ServerEquipData.Inst().GetCashCouponList().Count == 0), "the coupon was not used");
			Assert.True(Until(() => GameProData.Inst().player.me.gameIngot == 15), "not 5 diamonds off");
			Assert.Equal(15, GameStart.Game.Account.Diamonds);
			Assert.Null(GameStart.Shown(HudType.winCashCoupon));
			Assert.Equal("[0cff00]Exp Card[-] x5", Reward());
			GameStart.Press(shop.UIShopRightPanel.UIDetailsPanel.btnReturn);
			Return();
		}

		[Fact]
		public void TheSlotMachinesPullOfTheDayDrawsDiamondsOnce()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			int diamonds = GameStart.Game.Account.Diamonds;
			GameStart.Press(MenuButton("Root/RightPanel/SlotMachineBtn"));
			Assert.True(Until(() => GameStart.Shown(HudType.WinSlotMachine) != null), "no slot machine");
			WinSlotMachine slot = (WinSlotMachine)GameStart.Shown(HudType.WinSlotMachine);

			Assert.True(Until(() => slot.descLbl.text.Length > 0), "the slot machine did not start");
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
			Assert.Equal("Today's free pull is used up", slot.descLbl.text);
			Assert.Equal(diamonds + drawn, GameStart.Game.Account.Diamonds);
			GameStart.Press(slot.CloseButton);
			Assert.Null(GameStart.Shown(HudType.WinSlotMachine));
		}

		[Fact]
		public void ARechargeTheSdkRefusesAddsNoDiamondsAndAPaidOneDoes()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			MenuButton("Root");
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/VipIcon").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winVip) != null), "no VIP window");
			GameStart.Press(((WinVipPanel)GameStart.Shown(HudType.winVip)).ExchangeBtn.gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.ExchangeDPanel) != null), "no recharge window");
			ExchangediamondPanel recharge = (ExchangediamondPanel)GameStart.Shown(HudType.ExchangeDPanel);
			Assert.True(Until(() => recharge.GetComponentsInChildren<ExchangediamondItem>()[0].ExchangeButton.GetComponent<UIEventListener>() != null), "no packs");
			UILabel vipExp = recharge.VipDataPanel.valueLab;
			string before = vipExp.text;
			int diamonds = GameStart.Game.Account.Diamonds;
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);

			// Refused: the SDK stand-in's answer, nothing added.
			GameStart.Press(recharge.GetComponentsInChildren<ExchangediamondItem>()[0].ExchangeButton.gameObject);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(diamonds, GameStart.Game.Account.Diamonds);
			Assert.Equal(diamonds, GameProData.Inst().player.me.gameIngot);
			Assert.Equal(before, vipExp.text);

			// Paid, on this test's call: the pack's 60 diamonds and the VIP experience.
			NativeSdk.Pays = GameStart.Game.Recharge;
			try
			{
				GameStart.Press(recharge.GetComponentsInChildren<ExchangediamondItem>()[0].ExchangeButton.gameObject);
				Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
				GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
				Assert.True(Until(() => GameProData.Inst().player.me.gameIngot == diamonds + 60), "no diamonds");
				Assert.True(Until(() => vipExp.text != before), "no VIP experience");
				Assert.Contains(GameStart.Game.Account.VipExp.ToString(), vipExp.text);
			}
			finally
			{
				NativeSdk.Pays = null;
			}
			GameStart.Press(recharge.CloseBtn.gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		[Fact]
		public void TheRechargeWindowOpenedAgainListsEachPackOnce()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			ExchangediamondPanel recharge = null;
			for (int shown = 0; shown < 2; shown++)
			{
				MenuButton("Root");
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/VipIcon").gameObject);
				Assert.True(Until(() => GameStart.Shown(HudType.winVip) != null), "no VIP window");
				GameStart.Press(((WinVipPanel)GameStart.Shown(HudType.winVip)).ExchangeBtn.gameObject);
				Assert.True(Until(() => (recharge = (ExchangediamondPanel)GameStart.Shown(HudType.ExchangeDPanel)) != null), "no recharge window");
				Until(() => false, 5);
				Assert.Equal(XmlsManager.Inst.pay.ExchangeDataDict.Count, recharge.Grid.GetComponentsInChildren<ExchangediamondItem>().Length);
				GameStart.Press(recharge.CloseBtn.gameObject);
				Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
			}
		}

		[Fact]
		public void AVipActivationIsBoughtFromVipLevelOne()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			// From VIP level 0: the experience of the recharges paid before this test taken back (7036).
			GameStart.Game.Account.VipExp = 0;
			GameStart.Game.Push(new FrameWriter(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PLAYER_VIP_LV).Int(GameStart.Game.Account.UserId).Int(0).Int(0).Int(100).Int(0));
			Assert.True(Until(() => ProxyVip.Instance.CurVipLevel == 0), "not at VIP level 0");
			MenuButton("Root");
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/VipIcon").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winVip) != null), "no VIP window");
			WinVipPanel vip = (WinVipPanel)GameStart.Shown(HudType.winVip);
			// No activation bought yet: not activated (no days left of an unset date).
			Assert.False(vip.DataPanel.ActivationRoot.activeSelf);

			// VIP level 0: the activation is refused on the spot.
			GameStart.Press(vip.ActivationTwoBtn.gameObject);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.False(vip.ExchangePanel.gameObject.activeSelf);

			// The payment side confirms a 300-diamond pack: VIP level 1.
			GameStart.Game.Recharge(2);
			int diamonds = GameStart.Game.Account.Diamonds;
			Assert.True(Until(() => ProxyVip.Instance.CurVipLevel == 1 && GameProData.Inst().player.me.gameIngot == diamonds), "no VIP level 1");
			GameStart.Press(vip.ActivationTwoBtn.gameObject);
			Assert.True(vip.ExchangePanel.gameObject.activeSelf, "no activation to confirm");
			GameStart.Press(vip.ExchangePanel.ActicationRoot.transform.Find("OkBtn").gameObject);
			Assert.True(Until(() => GameProData.Inst().player.me.gameIngot == diamonds - 200), "no diamonds paid");
			Assert.True(Until(() => vip.DataPanel.ActivationRoot.activeSelf), "not activated");
			Assert.Equal(diamonds - 200, GameStart.Game.Account.Diamonds);
			GameStart.Press(vip.CloseBtn.gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winVip) == null), "the VIP window stays");
		}

		[Fact]
		public void TheTopBarsRechargeWindowListsThePacksAndAddsNothingUnpaid()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			MenuButton("Root");
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/Diamond/AddBtn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winRecharge) != null), "no recharge window");
			winRecharge recharge = (winRecharge)GameStart.Shown(HudType.winRecharge);
			RechargeItem[] packs = recharge.GetComponentsInChildren<RechargeItem>();
			Assert.Equal(new[] { "x60", "x300" }, Array.ConvertAll(Array.FindAll(packs, p => p.DiamondLabel.gameObject.activeSelf), p => p.DiamondLabel.text));
			Assert.True(Until(() => packs[1].ExchangeButton.GetComponent<UIEventListener>() != null), "the packs did not start");
			int diamonds = GameStart.Game.Account.Diamonds;

			GameStart.Press(packs[1].ExchangeButton.gameObject);
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(diamonds, GameStart.Game.Account.Diamonds);
			Assert.Equal(diamonds, GameProData.Inst().player.me.gameIngot);
			GameStart.Press(recharge.CloseBtn);
			Assert.Null(GameStart.Shown(HudType.winRecharge));
		}

		[Fact]
		public void TheBlackMarketsQuizRewardsTheRightAnswerAndItsOfferIsBought()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(MenuButton("Root/MiddlePanel/MainMenuLeftPanel/Root/BlackMarketButton"));
			Assert.True(Until(() => GameStart.Shown(HudType.WinBlackMarket) != null), "no black market");
			WinBlackMarket market = (WinBlackMarket)GameStart.Shown(HudType.WinBlackMarket);
			Transform answers = market.winQuestion.chooseByLabPart.grid.transform;
			Assert.True(Until(() => answers.childCount == 2), "no answers");
			Assert.StartsWith("Which weapon holds the most rounds?", market.winQuestion.questionLab.text);

			// The wrong answer is refused; the question stays open.
			GameStart.Press(answers.GetChild(1).gameObject);
			GameStart.Press(market.winQuestion.btnFinish);
			Assert.True(Noticed("Wrong answer: try again"), "the wrong answer was not refused");
			Assert.Equal(3, GameProData.Inst().questionResult);
			Assert.True(market.winQuestion.btnFinish.activeSelf);
			Assert.Equal(0, GameStart.Game.Account.QuizAnswer);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 100);

			// The right one is kept, and its reward claimed once.
			GameStart.Press(answers.GetChild(0).gameObject);
			GameStart.Press(market.winQuestion.btnFinish);
			Assert.True(Until(() => market.winQuestion.btnGetReward.activeSelf), "the right answer was not kept");
			CsItemData had = ServerItemData.Inst().GetPropItemData(8000001);
			int count = had != null ? had.Num : 0;
			GameStart.Press(market.winQuestion.btnGetReward);
			Assert.True(Until(() => ServerItemData.Inst().GetPropItemData(8000001) != null && ServerItemData.Inst().GetPropItemData(8000001).Num == count + 2), "no reward");
			Assert.True(Until(() => !market.winQuestion.btnGetReward.GetComponent<BoxCollider>().enabled), "the reward can be claimed again");
			Assert.Equal("[0cff00]Exp Card[-] x2", Reward());

			// The market's offer, for 1 diamond: an AK for 3 days, its second offer an M4 for 7 (the cards read the days).
			GameStart.Game.Account.Diamonds += 1;
			int diamonds = GameStart.Game.Account.Diamonds;
			GameStart.Press(market.bmTab.tabMarket.gameObject);
			Assert.True(Until(() => market.winMarket._dimondItem.buyBtn.GetComponent<UIEventListener>() != null), "no market tab");
			Assert.Equal("03", market.winMarket._dimondItem.discountTimeLab.text);
			Assert.Equal("07", market.winMarket._rmbItem.discountTimeLab.text);
			int aks = Pieces(1009001);
			GameStart.Press(market.winMarket._dimondItem.buyBtn);
			Assert.True(Until(() => GameProData.Inst().marketServerData.isDiamond == 1), "the offer was not bought");
			Assert.Equal(diamonds - 1, GameStart.Game.Account.Diamonds);
			Assert.True(Until(() => Pieces(1009001) == aks + 1), "the AK is not in the bag");
			Assert.InRange(Newest(1009001).surplusTime, 3 * 86400 - 60, 3 * 86400);
			Assert.Equal("[009cff]AK[-] 3 days", NewGun(TipType.WeaponsMode));
			// Tapped again, it is told as bought and not bought twice.
			Assert.True(Until(() => market.winMarket._dimondItem.buyLab.text == "Purchased"), "the offer is not shown as bought");
			GameStart.Press(market.winMarket._dimondItem.buyBtn);
			Assert.True(Noticed("Purchased"), "no notice of the offer bought");
			Assert.Equal(diamonds - 1, GameStart.Game.Account.Diamonds);

			// Its second offer (market row 1: an M4 for 3 recharged): unpaid, the card tells what is missing and its button
			// leads to the recharge window; claimed once a recharge is paid (on this test's call).
			MarketItem second = market.winMarket._rmbItem;
			Assert.Equal("Recharge 3 more to buy this", second.infoLab.text);
			GameStart.Press(second.buyBtn);
			Assert.True(Until(() => GameStart.Shown(HudType.winRecharge) != null), "no recharge window");
			GameStart.Press(((winRecharge)GameStart.Shown(HudType.winRecharge)).CloseBtn);
			Assert.Equal(0, GameProData.Inst().marketServerData.isBuyRmb);
			GameStart.Game.Recharge(2);
			Assert.True(Until(() => second.buyLab.text == "Claim"), "the recharge is not counted");
			int rifles = Pieces(1010101);
			GameStart.Press(second.buyBtn);
			Assert.True(Until(() => GameProData.Inst().marketServerData.isBuyRmb == 1), "the offer was not claimed");
			Assert.True(Until(() => Pieces(1010101) == rifles + 1), "the M4 is not in the bag");
			Assert.InRange(Newest(1010101).surplusTime, 7 * 86400 - 60, 7 * 86400);
			Assert.Equal("[009cff]M4[-] 7 days", NewGun(TipType.WeaponsMode));
			Assert.Equal(0, TipQueue.Inst.Count);
			GameStart.Press(market.btnClose);
			Assert.Null(GameStart.Shown(HudType.WinBlackMarket));
		}

		[Fact]
		public void TheFirstRechargeWindowLeadsToTheRechargeWindow()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(MenuButton("Root/MiddlePanel/FightModeSelect/FightBtnObject/FirstRechargeBtn"));
			WinFirstRecharge first = (WinFirstRecharge)GameStart.Shown(HudType.WinFirstRecharge);
			GameStart.Press(first.LinkBtn);
			Assert.Null(GameStart.Shown(HudType.WinFirstRecharge));
			winRecharge recharge = (winRecharge)GameStart.Shown(HudType.winRecharge);
			Assert.NotNull(recharge);
			GameStart.Press(recharge.CloseBtn);
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		[Fact]
		public void ACapsuleTurnSpendsATokenForAPrizeUntilTheTokensAreGone()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(MenuButton("Root/MiddlePanel/MainMenuLeftPanel/Root/GashaponButton"));
			Assert.True(Until(() => GameStart.Shown(HudType.WinGashapon) != null), "no capsule machine");
			GashaponPanel panel = GameStart.Shown(HudType.WinGashapon).GetComponentInChildren<GashaponPanel>();
			GameObject start = panel.transform.Find("StartBtn").gameObject;
			Assert.True(Until(() => start.GetComponent<UIEventListener>() != null), "the machine did not start");
			// The pool runs to the end of the week; its two stocked prizes show the turns left that draw them.
			Assert.NotEqual("00:00:00", panel.transform.Find("ActivityTime").GetComponent<UILabel>().text);
			RanageItem[] stock = panel.transform.Find("OtherBase").GetComponentsInChildren<RanageItem>();

			while (Held(8008002) > 0)
			{
				int tokens = Held(8008002);
				Dictionary<int, int> bag = new Dictionary<int, int>(GameStart.Game.Account.Props);
				GameStart.Press(start);
				Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(2); return panel.RewardItem.gameObject.activeSelf && start.GetComponent<UIButton>().isEnabled; }, 15000), "no prize");
				Assert.Equal(tokens - 1, Held(8008002));
				int prize = panel.RewardItem.data.id;
				int had;
				bag.TryGetValue(prize, out had);
				Assert.Equal(had + panel.RewardItem.data.num, Held(prize));
				UILabel left = Array.Find(stock, e => e.data.id == prize).transform.Find("Sum").GetComponent<UILabel>();
				Assert.True(Until(() => left.text == (20 - GameStart.Game.Account.CapsulesDrawn[prize]) + " left"), "the stock shows " + left.text);
			}

			// No token left: no turn, the dialog offers the shop.
			GameStart.Press(start);
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			GameStart.Press(((TipSelectionDialog)dialog.win).CloseBtn);
			Return();
		}

		[Fact]
		public void TheTopBarsGoldExchangeGivesGoldAndAnItemForDiamondsAndRefusesWithTooFew()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			MenuButton("Root");
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/Gold").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinESExchange) != null), "no exchange window");
			WinESExchange exchange = (WinESExchange)GameStart.Shown(HudType.WinESExchange);
			ESExchangeItem offer = Array.Find(exchange.GetComponentsInChildren<ESExchangeItem>(), e => e.GetData().id == 8501);
			Assert.Equal("10", offer.diamondlbl.text);
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);
			UILabel text = ((TipSelectionDialog)dialog.win).label;

			// 17 diamonds: 10 go, 1000 gold and an Exp Card come.
			GameStart.Game.Account.Diamonds = 17;
			int gold = GameStart.Game.Account.Gold;
			int cards = Held(8000001);
			GameStart.Press(offer.btnBuy);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			Assert.Equal("[0cff00]Exp Card[-] x1", Reward());
			Assert.True(Noticed("You got 1000 gold"), "the gold is not told");
			Assert.True(Until(() => Held(8000001) == cards + 1), "the item is not in the bag");
			Assert.Equal(7, GameProData.Inst().player.me.gameIngot);
			Assert.Equal(gold + 1000, GameProData.Inst().player.me.gameGold);
			UILabel goldLabel = GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/Gold/Label").GetComponent<UILabel>();
			Assert.True(Until(() => goldLabel.text == (gold + 1000).ToString()), "the top bar shows " + goldLabel.text + " gold");

			// The table's offer 1, as the dialog and the notice tell it: 2 diamonds go, 100 gold and an Exp Card come.
			ESExchangeItem second = Array.Find(exchange.GetComponentsInChildren<ESExchangeItem>(), e => e.GetData().id == 1);
			gold = GameStart.Game.Account.Gold;
			cards = Held(8000001);
			GameStart.Press(second.btnBuy);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			Assert.StartsWith("Exchange 2 diamonds", text.text);
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			Assert.Equal("[0cff00]Exp Card[-] x1", Reward());
			Assert.True(Noticed("You got 100 gold"), "the gold is not told");
			Assert.True(Until(() => Held(8000001) == cards + 1), "the item is not in the bag");
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold + 100), "the gold is not given");
			Assert.True(Until(() => GameProData.Inst().player.me.gameIngot == 5), "the diamonds are not paid");
			Assert.Equal(5, GameStart.Game.Account.Diamonds);

			// 5 diamonds: the server refuses, the dialog offers a recharge, nothing changes.
			gold = GameStart.Game.Account.Gold;
			GameStart.Press(offer.btnBuy);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			Assert.Contains("10 diamonds", text.text);
			GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy && text.text == LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA)), "no recharge offer");
			GameStart.Press(((TipSelectionDialog)dialog.win).CloseBtn);
			Assert.Equal(gold, GameStart.Game.Account.Gold);
			GameStart.Press(exchange.btnClose);
			Assert.True(Until(() => GameStart.Shown(HudType.WinESExchange) == null), "the exchange window is still open");
		}

		// The coin exchange opened a second time lists each offer once.
		[Fact]
		public void TheGoldExchangeOpenedAgainListsEachOfferOnce()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			int offers = XmlsManager.Inst.diamondchange.list.Count;
			for (int i = 0; i < 2; i++)
			{
				MenuButton("Root");
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/Gold").gameObject);
				Assert.True(Until(() => GameStart.Shown(HudType.WinESExchange) != null), "no exchange window");
				WinESExchange exchange = (WinESExchange)GameStart.Shown(HudType.WinESExchange);
				Assert.True(Until(() => exchange.GetComponentsInChildren<ESExchangeItem>().Length == offers), "the offers are not listed once");
				GameStart.Press(exchange.btnClose);
				Assert.True(Until(() => GameStart.Shown(HudType.WinESExchange) == null), "the exchange window is still open");
			}
		}

		[Fact]
		public void TheMonthCardButtonOpensTheCardsWhichARechargeBuys()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameObject button = MenuButton("Root/RightPanel/SelmelinBtn");
			Assert.True(button.activeInHierarchy, "no month card button");
			GameStart.Press(button);
			Assert.True(Until(() => GameStart.Shown(HudType.WinSELMELIN) != null), "no month cards");
			WinSELMELIN cards = (WinSELMELIN)GameStart.Shown(HudType.WinSELMELIN);
			Assert.True(Until(() => cards.Month.price_lbl.text.Length > 0), "no price");
			Assert.Equal(string.Empty, cards.Month.left_time_lbl.text);
			Assert.False(cards.Month.RewardButton.activeSelf);

			// The buy button leads to the recharge window, which lists the card; paid (on this test's call), its time shows.
			GameStart.Press(cards.Month.BuyButton);
			Assert.True(Until(() => GameStart.Shown(HudType.winRecharge) != null), "no recharge window");
			winRecharge recharge = (winRecharge)GameStart.Shown(HudType.winRecharge);
			RechargeItem card = Array.Find(recharge.GetComponentsInChildren<RechargeItem>(), p => p.ExChangeDiamondData.id == 1001);
			Assert.Equal(cards.Month.price_lbl.text, card.PriceLabel.text);
			Assert.True(Until(() => card.ExchangeButton.GetComponent<UIEventListener>() != null), "the packs did not start");
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);
			NativeSdk.Pays = GameStart.Game.Recharge;
			try
			{
				GameStart.Press(card.ExchangeButton.gameObject);
				Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
				GameStart.Press(((TipSelectionDialog)dialog.win).CallbackBtn);
				Assert.True(Until(() => GameProData.Inst().player.me.MonthCardTime > 29 * 86400), "no month card");
			}
			finally
			{
				NativeSdk.Pays = null;
			}
			GameStart.Press(recharge.CloseBtn);
			Assert.True(Until(() => GameStart.Shown(HudType.WinSELMELIN) != null), "not back to the month cards");
			cards.OnRefreshData();
			Assert.Equal("30 days left", cards.Month.left_time_lbl.text);
			Assert.True(cards.Month.RewardButton.activeSelf);
			GameStart.Press(cards.CloseButton);
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		[Fact]
		public void TheArmoryDrawSpinsToAPrizeOfItsPoolForGoldAndRefusesWithoutTheGold()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(MenuButton("Root/BarPanel/Grid/LuckyRangeButton"));
			Assert.True(Until(() => GameStart.Shown(HudType.WinLuckRangePanel) != null), "no luck draw");
			LuckSuperArmsPanel armory = GameStart.Shown(HudType.WinLuckRangePanel).GetComponentInChildren<LuckSuperArmsPanel>(true);
			Assert.True(Until(() => armory.ranageItemList.Count == 12 && armory.ranageItemList[11].data != null), "no prizes");
			Assert.Equal("200", armory.buyTypcPirce.text);
			// The pool's name in the draws' menu, as the catalog (7894) sent it: no NULs of its fixed field.
			WinLuckRanageCell named = Array.Find(GameStart.Shown(HudType.WinLuckRangePanel).GetComponentsInChildren<WinLuckRanageCell>(), c => c.Type == 1 && c.Name.text.Trim() == "Armory");
			Assert.True(named != null, "the armory is not named in the menu");
			Assert.DoesNotContain("\0", named.Name.text);
			Dictionary<int, int> pool = new Dictionary<int, int>();
			foreach (RanageItem slot in armory.ranageItemList)
				pool.Add(slot.data.id, slot.data.num);

			// 100 gold: refused, the dialog says so, nothing changes.
			int gold = GameStart.Game.Account.Gold;
			GameStart.Game.Account.Gold = 100;
			GameStart.Press(armory.transform.Find("BuyBtn").gameObject);
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DialogBox);
			Assert.True(Until(() => dialog.win.gameObject.activeInHierarchy), "no dialog");
			Assert.True(armory.isClick);
			GameStart.Press(((TipSelectionDialog)dialog.win).CloseBtn);
			Assert.Equal(100, GameStart.Game.Account.Gold);

			// A draw: 200 gold go, the spin stops, one prize of the pool comes.
			GameStart.Game.Account.Gold = gold + 200;
			Dictionary<int, int> bag = new Dictionary<int, int>(GameStart.Game.Account.Props);
			int diamonds = GameStart.Game.Account.Diamonds;
			GameStart.Press(armory.transform.Find("BuyBtn").gameObject);
			Assert.False(armory.isClick);
			Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(2); return armory.isClick; }, 20000), "the spin did not stop");
			List<int> won = new List<int>();
			foreach (KeyValuePair<int, int> prize in pool)
			{
				int had, has;
				bag.TryGetValue(prize.Key, out had);
				GameStart.Game.Account.Props.TryGetValue(prize.Key, out has);
				if (prize.Key == 1 ? GameStart.Game.Account.Gold == gold + prize.Value : prize.Key == 2 ? GameStart.Game.Account.Diamonds == diamonds + prize.Value : has == had + prize.Value)
					won.Add(prize.Key);
			}
			Assert.Single(won);
			Assert.Equal(GameStart.Game.Account.Gold, GameProData.Inst().player.me.gameGold);
			if (won[0] > 2)
				Assert.Equal(GameStart.Game.Account.Props[won[0]], Held(won[0]));
			// The prize's tip closed (left open, the next test's reward would be read from it): 10 diamonds or more
			// alone show the diamond tip, any other prize the reward tip.
			if (won[0] != 2)
				Assert.NotNull(Reward());
			else
			{
				GameObject tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DiamondEffect).win.gameObject;
				Assert.True(Until(() => tip.activeInHierarchy), "no diamond tip");
				GameStart.Press(tip.transform.Find("CloseBtn").gameObject);
			}
			Return();
			// The luck draw set the shared details mode on its first show; the shop (cached) sets it only on its own.
			WarehouseUtility.conType = ContrastPanelType.SHOPTYPE;
		}

		[Fact]
		public void TheWeaponsPageListsItsDrawsAndMakesTenDrawsForGold()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(MenuButton("Root/BarPanel/Grid/LuckyRangeButton"));
			Assert.True(Until(() => GameStart.Shown(HudType.WinLuckRangePanel) != null), "no luck draw");
			UIBaseWindow luck = GameStart.Shown(HudType.WinLuckRangePanel);
			WinLuckRanageCell weapons = null;
			Assert.True(Until(() => (weapons = Array.Find(luck.GetComponentsInChildren<WinLuckRanageCell>(), c => c.Name.text == "Weapons")) != null), "no weapons page in the menu");
			GameStart.Press(weapons.gameObject);
			RanageArmsPanel arms = luck.GetComponentInChildren<RanageArmsPanel>(true);
			// The pools as the server sent them (7890): the prices of one draw and of ten, the ten draws' bonus.
			Assert.True(Until(() => arms.gameObject.activeInHierarchy && arms.goldTenPrice.text == "1000"), "no weapons page");
			Assert.Equal("100", arms.goldOnePrice.text);
			Assert.Equal("100", arms.diamondTenPrice.text);
			Assert.Equal("Ten draws bring Exp Card x1", arms.GoldTenDes.text);

			// Ten draws: 1000 gold go, ten prizes of the pool (one each) and the bonus come.
			GameStart.Game.Account.Gold += 1000;
			int gold = GameStart.Game.Account.Gold;
			GameStart.Game.Push(new FrameWriter(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PLAYER_GOLD).Int(GameStart.Game.Account.UserId).Int(gold).Int(0));
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold), "the gold is not pushed");
			int[] pool = { 6000001, 8000001, 8009011 };
			Func<int> held = () => Array.ConvertAll(pool, Held).Sum();
			int had = held();
			GameStart.Press(arms.GoldTenButton);
			Assert.True(Until(() => held() == had + 11), "the prizes are not in the bag: " + (held() - had));
			// The reward window shows ten a page, the pages stacked (the last queued shows first): the bonus, then the ten prizes.
			Assert.Equal("[0cff00]Exp Card[-] x1", Reward());
			Assert.NotNull(Reward());
			Assert.Equal(gold - 1000, GameProData.Inst().player.me.gameGold);
			Assert.True(Until(() => arms.isClick), "the draws stay locked");
			Return();
			WarehouseUtility.conType = ContrastPanelType.SHOPTYPE;
		}
	}
}
