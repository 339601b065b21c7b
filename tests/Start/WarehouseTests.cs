// The warehouse's jobs from the main menu: the bag the game server sent is listed, a weapon is equipped into the
// loadout (the server puts it in the slot, the list marks it equipped) and equipping it again is refused; a rifle's
// details compare it with a better one of the bag, row by row; the loadout's vest slot takes the vest of the bag and
// shows it; a drone is made from a blueprint and its parts (the server takes them and adds the drone), and a second
// one is refused for want of parts; three skill stones are merged into one of the next kind, and the one left is too
// few to merge again; a drone shows its fight power and, fed the experience items, goes up a level as the server
// answers, and with nothing to feed it is refused; quick add feeds it no more than its advance level needs; a drone
// at its advance level takes another of its kind and gold and becomes the next kind, and the one left, with none of
// its kind to take, sends nothing; a drone's attribute is rolled for diamonds and the new one replaces it, then with
// no diamonds left the roll is refused; a skill stone is set into a drone's open skill slot and taken off again, and
// a locked slot is refused for diamonds.
using System;
using System.Collections.Generic;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class WarehouseTests
	{
		readonly MainMenuFixture m_Game;

		public WarehouseTests(MainMenuFixture game)
		{
			m_Game = game;
		}

		static UIWarehouseDetailsItem Item(int serverId, HudType window = HudType.NewWinWarehouse)
		{
			foreach (UIWarehouseDetailsItem item in GameStart.Shown(window).GetComponentsInChildren<UIWarehouseDetailsItem>())
			{
				CSEquipData data = item.basedata as CSEquipData;
				if (data != null && data.ServerId == serverId)
					return item;
			}
			return null;
		}

		// Taps the main menu's bar button and waits for its window.
		static UIBaseWindow Open(string button, HudType window)
		{
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "no main menu");
			GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/BarPanel/Grid/" + button).gameObject);
			Assert.True(Until(() => GameStart.Shown(window) != null), window + " is not shown");
			return GameStart.Shown(window);
		}

		static bool Equipped(UIWarehouseDetailsItem item)
		{
			return item.BtnLabel.text.StartsWith("[0c3163]") && item.equipIndex.gameObject.activeSelf;
		}

		[Fact]
		public void TheBagIsListedAndARifleIsEquippedOnce()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			int[] group = GameStart.Game.Account.Loadouts[0];
			UIBaseWindow warehouse = Open("WarehouseButton", HudType.NewWinWarehouse);
			Assert.True(Until(() => Item(9001) != null && Item(1) != null), "the bag is not listed");
			// The loadout panel opens on its first group.
			WeaponsPanel loadout = warehouse.GetComponentInChildren<WeaponsPanel>();
			Assert.True(Until(() => loadout.curSelectTab == 0), "no group chosen");
			UIWarehouseDetailsItem rifle = Item(9001);
			Assert.Equal("[009cff]M4[-]", rifle.GoodsName.text);
			Assert.False(Equipped(rifle));
			Assert.True(Equipped(Item(1)));

			GameStart.Press(rifle.btncolor.gameObject);
			Assert.True(Until(() => Equipped(rifle)), "the rifle is not marked equipped");
			Assert.Equal(9001, group[0]);
			Assert.False(Equipped(Item(1)));

			// Equipping it again into the same slot is refused (5) and the loadout stays.
			GameStart.Press(rifle.btncolor.gameObject);
			Assert.True(Noticed("That is in this slot already"), "the refusal is not told");
			Assert.True(Equipped(rifle));
			Assert.Equal(9001, group[0]);

			// The vest's slot (49, the looks' first) is chosen and takes the vest of the bag, which it then shows.
			GameStart.Press(loadout.transform.Find("Armor/49").gameObject);
			Assert.Equal(49, loadout.curSelectClickPos);
			GameStart.Press(Item(9004).btncolor.gameObject);
			Assert.True(Until(() => GameStart.Game.Account.Loadouts[7][0] == 9004 && loadout.ArmorItem.image.gameObject.activeSelf), "the vest is not in its slot");
			Assert.False(loadout.HelmetItem.image.gameObject.activeSelf);

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		[Fact]
		public void ARifleIsEquippedIntoTheSecondGroup()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			int[] group = GameStart.Game.Account.Loadouts[1];
			UIBaseWindow warehouse = Open("WarehouseButton", HudType.NewWinWarehouse);
			Assert.True(Until(() => Item(9002) != null), "the bag is not listed");
			WeaponsPanel loadout = warehouse.GetComponentInChildren<WeaponsPanel>();
			GameStart.Press(loadout.transform.Find("Groups/Group1").gameObject);
			Assert.True(Until(() => loadout.curSelectTab == 1), "the second group is not chosen");

			// Its first slot is 7 (group * 7 + place), the slot the server fills.
			GameStart.Press(Item(9002).btncolor.gameObject);
			Assert.True(Until(() => group[0] == 9002 && Equipped(Item(9002))), "the rifle is not in the second group");

			GameStart.Press(loadout.transform.Find("Groups/Group0").gameObject);
			Assert.True(Until(() => loadout.curSelectTab == 0), "the first group is not chosen again");
			ReturnToMainMenu();
		}

		// The drones tab's Scout equipped (the drone's slot, 52) goes into every weapon group's seventh place, where the
		// client reads the drones' fight power: the co-op window shows the Scout's. Taken off again by the test's own call.
		[Fact]
		public void ADroneEquippedGivesTheFightPowerTheRaidReads()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			UIBaseWindow warehouse = Open("WarehouseButton", HudType.NewWinWarehouse);
			Assert.True(Until(() => Item(1) != null), "the bag is not listed");
			GameStart.Press(warehouse.transform.Find("UINormalWindowRoot/RightPanel/Tabs/1").gameObject);
			Assert.True(Until(() => Item(9100) != null), "the drones are not listed");
			CSEquipData scout = ServerEquipData.Inst().GetCsEquipDataById(9100);
			// A copy of its record has slots of its own: a skill set in the copy leaves the record's.
			CSEquipData copy = scout.Clone();
			copy.EQUNUMSKILL[0] = scout.EQUNUMSKILL[0] + 1;
			Assert.NotEqual(copy.EQUNUMSKILL[0], scout.EQUNUMSKILL[0]);

			// Its row tapped, its details show its figures at its level (uavui hurt 100 and hp 2500, 10 and 50 more a level,
			// tenths shown), in the part's PveGrid, which holds no PVP row.
			GameStart.Press(Item(9100).gameObject);
			UIDetailsPanel details = null;
			Assert.True(Until(() => (details = warehouse.GetComponentInChildren<UIDetailsPanel>()) != null), "no details");
			Assert.Equal(new[] { (9 + scout.gunLevel).ToString("0.0"), (245 + 5 * scout.gunLevel).ToString("0.0") },
				new[] { Figure(details, "Damage"), Figure(details, "Health") });
			Assert.Null(Figure(details, "PVP damage"));
			// Its compare shows it above and a Hawk tapped in the compare's list below, each with its own damage.
			GameObject contrast = details.transform.Find("Root/uavPart/ContrastBtn").gameObject;
			Assert.True(Until(() => contrast.GetComponent<UIEventListener>() != null), "the compare button takes no taps");
			GameStart.Press(contrast);
			UIWarehouseDetailsItem hawk = null;
			Assert.True(Until(() => GameStart.Shown(HudType.UIContrastPanel) != null && (hawk = Array.Find(GameStart.Shown(HudType.UIContrastPanel)
				.GetComponentsInChildren<UIWarehouseDetailsItem>(), i => (i.basedata as CSEquipData)?.vXmlId == 7009003)) != null), "no drones to compare");
			Transform compare = GameStart.Shown(HudType.UIContrastPanel).transform;
			GameStart.Press(hawk.gameObject);
			Assert.True(Until(() => compare.Find("Attributes/Uavs/Down").gameObject.activeSelf), "nothing compared");
			Assert.Equal(new[] { "[009cff]Scout[-]", (9 + scout.gunLevel).ToString(), "[0cff00]Hawk[-]", "12" },
				Array.ConvertAll(new[] { "Up/Title", "Up/Attributes/0/Value", "Down/Title", "Down/Attributes/0/Value" }, l => Label(compare, "Attributes/Uavs/" + l)));
			GameStart.Press(compare.Find("CloseBtn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.UIContrastPanel) == null), "the compare stays");
			GameStart.Press(details.btnReturn);
			Assert.True(Until(() => !details.gameObject.activeSelf), "the details stay");

			Assert.Equal(0, UavTool.GetCurrentMaxUavFight());
			GameStart.Press(Item(9100).btncolor.gameObject);
			Assert.True(Until(() => UavTool.GetCurrentMaxUavFight() > 0 && Equipped(Item(9100))), "the drone's fight power is not read");
			Assert.All(account.Loadouts, g => Assert.Equal(g == account.Loadouts[7] ? 0 : 9100, g[6]));
			int fight = UavTool.GetUavFight(9100, scout.vXmlId, scout.gunLevel);
			Assert.Equal(fight, UavTool.GetCurrentMaxUavFight());
			// The compare, hidden, still hears each equip (7304) and lists its kind again, the drones setting the warehouse's
			// list kind (WarehouseUtility.tab): a rifle's compare leaves it as the rifle's test does.
			GameStart.Press(warehouse.transform.Find("UINormalWindowRoot/RightPanel/Tabs/0").gameObject);
			Assert.True(Until(() => Item(9002) != null), "the bag is not listed");
			GameStart.Press(Item(9002).gameObject);
			contrast = details.transform.Find("Root/attributePart/ContrastBtn").gameObject;
			Assert.True(Until(() => details.gameObject.activeSelf && contrast.GetComponent<UIEventListener>() != null), "no rifle's details");
			GameStart.Press(contrast);
			Assert.True(Until(() => GameStart.Shown(HudType.UIContrastPanel) != null), "no rifle's compare");
			GameStart.Press(compare.Find("CloseBtn").gameObject);
			GameStart.Press(details.btnReturn);
			ReturnToMainMenu();

			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			Transform raid = GameStart.Shown(HudType.winCreateRoomRaid).transform;
			Assert.True(Until(() => Label(raid, "FP/FPCur") == "Your fighting power: " + fight), "the raid shows " + Label(raid, "FP/FPCur"));
			ReturnToMainMenu();

			TakeOffDrones();
		}

		// The drones taken off every weapon group (no tap does it): the loadouts pushed without them, as the server sends them.
		internal static void TakeOffDrones()
		{
			Servers.Account account = GameStart.Game.Account;
			Servers.FrameWriter loadouts = new Servers.FrameWriter(UnityNetwork.MessageIdentifiers.NET_RECEIVE_GUN_GROUP_DATA).Int(account.UserId);
			foreach (int[] group in account.Loadouts)
			{
				group[6] = 0;
				foreach (int serverId in group)
					loadouts.Int(serverId);
			}
			GameStart.Game.Push(loadouts);
			Assert.True(Until(() => UavTool.GetCurrentMaxUavFight() == 0), "the drone is not taken off");
		}

		[Fact]
		public void ARiflesDetailsCompareItWithABetterOne()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIBaseWindow warehouse = Open("WarehouseButton", HudType.NewWinWarehouse);
			Assert.True(Until(() => Item(9002) != null), "the bag is not listed");
			GameStart.Press(Item(9002).gameObject);
			UIDetailsPanel details = null;
			Assert.True(Until(() => (details = warehouse.GetComponentInChildren<UIDetailsPanel>()) != null), "no details");
			Assert.Equal("[009cff]AK[-]", details.TitleLabel.text);
			Assert.Equal("31", Label(details.transform, "Root/attributePart/Attributes/0/Value"));

			// The compare button takes taps once the attribute part has started.
			GameObject contrast = details.transform.Find("Root/attributePart/ContrastBtn").gameObject;
			Assert.True(Until(() => contrast.GetComponent<UIEventListener>() != null), "the compare button takes no taps");
			GameStart.Press(contrast);
			Assert.True(Until(() => GameStart.Shown(HudType.UIContrastPanel) != null && Item(9003, HudType.UIContrastPanel) != null),
				"no rifles to compare");
			Transform compare = GameStart.Shown(HudType.UIContrastPanel).transform;
			// It offers the bag's weapons of the AK's kind (weaponsoft 1) alone, no drone (12) or skin (0).
			foreach (UIWarehouseDetailsItem item in compare.GetComponentsInChildren<UIWarehouseDetailsItem>())
				Assert.Equal(CUSTOMTYPE.EQUIP, ((CSEquipData)item.basedata).type);
			GameStart.Press(Item(9003, HudType.UIContrastPanel).gameObject);
			Assert.True(Until(() => compare.Find("Attributes/Weapons/Down").gameObject.activeSelf), "nothing compared");
			Assert.Equal("[d700ff]AK Gold[-]", Label(compare, "Attributes/Weapons/Down/Title"));
			Assert.Equal("41", Label(compare, "Attributes/Weapons/Down/Attributes/0/Value"));
			// The AK's damage is lower (arrow down), the AK Gold's higher (arrow up).
			Assert.Equal("comm_1_arrow_dj_005", compare.Find("Attributes/Weapons/Up/Attributes/0/Arrow").GetComponent<UISprite>().spriteName);
			Assert.Equal("comm_1_arrow_dj_004", compare.Find("Attributes/Weapons/Down/Attributes/0/Arrow").GetComponent<UISprite>().spriteName);

			GameStart.Press(compare.Find("CloseBtn").gameObject);
			GameStart.Press(details.btnReturn);
			Assert.True(Until(() => GameStart.Shown(HudType.UIContrastPanel) == null && !details.gameObject.activeSelf), "the details stay");
			ReturnToMainMenu();
		}

		// The weapons tab's screening menu as the server sent it (7902): its rifles (WponType.RifleGun) list the bag's rifles,
		// not the knife, vest or helmet; its melee weapons (WponType.Melee) the knife, the entry tapped the only one on.
		[Fact]
		public void TheScreeningMenuListsTheRiflesAndTheKnifeApart()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIBaseWindow warehouse = Open("WarehouseButton", HudType.NewWinWarehouse);
			Assert.True(Until(() => Item(9001) != null), "the bag is not listed");
			List<int> rifles = Screened(warehouse, "Rifles");
			Assert.Subset(new HashSet<int>(rifles), new HashSet<int> { 1, 9001, 9002, 9003 });
			Assert.DoesNotContain(2, rifles);
			Assert.DoesNotContain(9004, rifles);
			Assert.DoesNotContain(9005, rifles);
			List<int> melee = Screened(warehouse, "Melee");
			Assert.Contains(2, melee);
			Assert.DoesNotContain(1, melee);
			Assert.DoesNotContain(9004, melee);
			foreach (UIItemelement menu in warehouse.transform.Find("UINormalWindowRoot/RightPanel/Menu").GetComponentsInChildren<UIItemelement>())
				Assert.Equal(menu.lab.text == "Melee", menu.GetComponent<UIToggle>().value);
			ReturnToMainMenu();
		}

		// Taps the screening menu's entry of that name; the server ids then listed.
		static List<int> Screened(UIBaseWindow warehouse, string entry)
		{
			foreach (UIItemelement menu in warehouse.transform.Find("UINormalWindowRoot/RightPanel/Menu").GetComponentsInChildren<UIItemelement>())
				if (menu.lab.text == entry)
					GameStart.Press(menu.gameObject);
			EngineHost.RunFrames(2);
			List<int> ids = new List<int>();
			foreach (UIWarehouseDetailsItem item in warehouse.GetComponentsInChildren<UIWarehouseDetailsItem>())
				if (item.gameObject.activeInHierarchy && item.basedata is CSEquipData)
					ids.Add(((CSEquipData)item.basedata).ServerId);
			return ids;
		}

		static string Label(Transform root, string path)
		{
			return root.Find(path).GetComponent<UILabel>().text;
		}

		// The current value of the drone details' PvE row of that name, null where it has none.
		static string Figure(UIDetailsPanel details, string name)
		{
			foreach (Transform row in details.transform.Find("Root/uavPart/Pve"))
				if (Label(row, "name") == name)
					return Label(row, "curValue");
			return null;
		}

		// The drone window opened from the main menu, its list showing the props of that menu (1 blueprints, 2 skill stones).
		static Transform OpenDrones(int menu)
		{
			Transform uav = Open("UAVButton", HudType.WinUAV).transform;
			// The drone list is set up a frame after the window opens (its quality tabs then exist).
			Assert.True(Until(() => uav.Find("Manager/TabPanel/Grid").childCount > 0), "the drone list is not set up");
			GameStart.Press(uav.Find("Manager/Menus/" + menu).gameObject);
			return uav;
		}

		static UIUAVItemSkill Prop(Transform uav, int itemId)
		{
			foreach (UIUAVItemSkill item in uav.GetComponentsInChildren<UIUAVItemSkill>())
				if (item.data != null && item.data.ItemId == itemId)
					return item;
			return null;
		}

		static void ReturnToMainMenu()
		{
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "not back in the main menu");
		}

		[Fact]
		public void ADroneIsMadeFromABlueprintOnceThenThePartsAreShort()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			Transform uav = OpenDrones(1);
			Func<UIUAVItemSkill> blueprint = () => Prop(uav, 8009001);
			Assert.True(Until(() => blueprint() != null), "the blueprints are not listed");
			// The blueprint's row tapped shows its details (the item table's); the top bar's Return leads back to the list.
			GameStart.Press(blueprint().gameObject);
			Assert.Equal(new[] { "[0cff00]Guard Blueprint[-]", "Makes a Guard drone", "shop" },
				new[] { Label(uav, "DetailsPanel/Name"), Label(uav, "DetailsPanel/Desc"), Label(uav, "DetailsPanel/Source") });
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(uav.Find("Manager").gameObject.activeSelf && !uav.Find("DetailsPanel").gameObject.activeSelf, "the list is not shown again");
			GameStart.Press(blueprint().transform.Find("Button").gameObject);
			Assert.True(Until(() => uav.Find("MakePanel") != null && uav.Find("MakePanel").gameObject.activeSelf), "no make panel");
			Assert.Equal("3/2", Label(uav, "MakePanel/Materials/1/Count"));

			GameStart.Press(uav.Find("MakePanel/ConfirmBtn").gameObject);
			Assert.True(Until(() => uav.Find("MakeResult") != null && uav.Find("MakeResult").gameObject.activeSelf), "no drone made");
			Assert.Equal("Strike", Label(uav, "MakeResult/Grid/Template(Clone)/Skill"));
			Assert.Equal("Damage", Label(uav, "MakeResult/Grid/Template(Clone)/Attributes/Pve/AttrTemplate(Clone)/Name"));
			Assert.Equal(1, account.Props[8009001]);
			Assert.Equal(1, account.Props[8009002]);
			Assert.Contains(account.Equips, e => e[1] == 7009001);
			Assert.Equal("x1", Label(blueprint().transform, "Count"));

			// One part is left of the two a drone needs: the panel says so and sends nothing.
			GameStart.Press(uav.Find("MakeResult/CloseBtn").gameObject);
			GameStart.Press(blueprint().transform.Find("Button").gameObject);
			Assert.True(Until(() => Label(uav, "MakePanel/Materials/1/Count") == "1/2"), "the parts are not counted again");
			Assert.False(uav.Find("MakePanel/ConfirmBtn").GetComponent<UIButton>().isEnabled);
			GameStart.Press(uav.Find("MakePanel/ConfirmBtn").gameObject);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(1, account.Props[8009001]);
			Assert.Equal(1, account.Props[8009002]);
			// The short parts' slot tapped shows where to get them (item 8009002's ways: raids, tasks); its close hides it.
			GameStart.Press(uav.Find("MakePanel/Materials/1").gameObject);
			Assert.True(Until(() => uav.Find("AccessPanel") != null && uav.Find("AccessPanel").gameObject.activeSelf), "no access panel");
			Assert.Equal("Parts to make a drone", Label(uav, "AccessPanel/Desc"));
			Assert.Equal("Tasks", Label(uav.Find("AccessPanel/Scroll/Grid").GetChild(1), "Title"));
			GameStart.Press(uav.Find("AccessPanel/CloseBtn").gameObject);
			Assert.False(uav.Find("AccessPanel").gameObject.activeSelf);

			GameStart.Press(uav.Find("MakePanel/CloseBtn").gameObject);
			ReturnToMainMenu();
		}

		// The drone window's equip panel shown for a drone the account no longer holds throws nothing.
		[Fact]
		public void TheEquipPanelForADroneNotHeldThrowsNothing()
		{
			OpenDrones(0);
			WinUAV.Inst.EquipCtrl.Show(0);
			WinUAV.Inst.EquipCtrl.Hide();
			ReturnToMainMenu();
		}

		[Fact]
		public void ADroneIsNotMadeWithNoneOfItsParts()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			int parts = account.Props[8009002];
			SetProp(account, 8009002, 0);
			try
			{
				Assert.True(Until(() => ServerItemData.Inst().GetPropItemData(8009002) == null), "the parts are not taken");
				Transform uav = OpenDrones(1);
				Assert.True(Until(() => Prop(uav, 8009001) != null), "the blueprints are not listed");
				GameStart.Press(Prop(uav, 8009001).transform.Find("Button").gameObject);
				Assert.True(Until(() => uav.Find("MakePanel") != null && uav.Find("MakePanel").gameObject.activeSelf), "no make panel");
				Assert.Equal("0/2", Label(uav, "MakePanel/Materials/1/Count"));
				Assert.False(uav.Find("MakePanel/ConfirmBtn").GetComponent<UIButton>().isEnabled);
				GameStart.Press(uav.Find("MakePanel/CloseBtn").gameObject);
				ReturnToMainMenu();
			}
			finally
			{
				SetProp(account, 8009002, parts);
				Until(() => ServerItemData.Inst().GetPropItemData(8009002) != null);
			}
		}

		[Fact]
		public void ThreeSkillStonesMergeIntoOneOfTheNextKindOnce()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			Transform uav = OpenDrones(2);
			Assert.True(Until(() => Prop(uav, 8009011) != null), "the skill stones are not listed");
			Assert.Equal("x4", Label(Prop(uav, 8009011).transform, "Count"));
			GameStart.Press(Prop(uav, 8009011).transform.Find("Button").gameObject);
			Assert.True(Until(() => uav.Find("SynthesisPanel") != null && uav.Find("SynthesisPanel").gameObject.activeSelf), "no merge panel");
			Assert.Equal("All qualities", Label(uav, "SynthesisPanel/Quality/Label"));

			GameStart.Press(uav.Find("SynthesisPanel/ConfirmBtn").gameObject);
			Assert.Contains("Strike Stone II[-] x1", Reward());
			Assert.True(Until(() => Prop(uav, 8009012) != null), "no stone of the next kind");
			Assert.Equal("x1", Label(Prop(uav, 8009012).transform, "Count"));
			Assert.Equal("x1", Label(Prop(uav, 8009011).transform, "Count"));
			Assert.Equal(1, account.Props[8009011]);
			Assert.Equal(1, account.Props[8009012]);

			// One stone is left of the three a merge needs: nothing is sent.
			GameStart.Press(uav.Find("SynthesisPanel/ConfirmBtn").gameObject);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(1, account.Props[8009011]);
			Assert.Equal(1, account.Props[8009012]);
			// The short stone tapped in the list shows where to get more; its close hides it.
			GameStart.Press(Array.Find(uav.Find("SynthesisPanel/Stones").GetComponentsInChildren<UavStuffItem>(), s => s._Id == 8009011).gameObject);
			Assert.True(Until(() => uav.Find("AccessPanel") != null && uav.Find("AccessPanel").gameObject.activeSelf), "no access panel");
			Assert.Equal("Teaches a drone Strike", Label(uav, "AccessPanel/Desc"));
			GameStart.Press(uav.Find("AccessPanel/CloseBtn").gameObject);
			Assert.False(uav.Find("AccessPanel").gameObject.activeSelf);

			GameStart.Press(uav.Find("SynthesisPanel/CloseBtn").gameObject);
			ReturnToMainMenu();
		}

		[Fact]
		public void ADroneFedExperienceGoesUpALevelThenNothingIsLeftToFeed()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			int chips = account.Props[8009021];
			Transform uav = OpenDrones(0);
			UIUAVItem scout = null;
			Assert.True(Until(() => (scout = Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.ServerId == 9100)) != null),
				"the drone is not listed");
			GameStart.Press(scout.transform.Find("UavBtn").gameObject);
			Assert.True(Until(() => uav.Find("Operation/Strengthen") != null && uav.Find("Operation/Strengthen").gameObject.activeSelf),
				"no strengthen panel");
			Transform strengthen = uav.Find("Operation/Strengthen");
			Assert.Equal("LV [ffffff]1/3", Label(strengthen, "Level"));
			// Its fight power is in the raids' range (they ask a thousand a step): the row's fire interval and reload are in ms.
			int fight = UavTool.GetUavFight(scout.data.ServerId, scout.data.vXmlId, scout.data.gunLevel);
			Assert.True(Until(() => Label(uav, "Info/Fight") == fight.ToString()), "the fight power is not shown");
			Assert.InRange(fight, 100, 9999);

			// The chips fill a slot; the server takes them and the drone's 250 experience make level 2.
			GameStart.Press(strengthen.Find("FastAddBtn").gameObject);
			Assert.True(Until(() => strengthen.GetComponentInChildren<UIUAVData>().Count == chips), "the chips are not fed");
			GameStart.Press(strengthen.Find("ConfirmBtn").gameObject);
			Assert.True(Until(() => uav.Find("Result") != null && uav.Find("Result").gameObject.activeSelf), "no level up");
			Assert.Equal("LV.2", Label(uav, "Result/Strengthen/NextLevel"));
			Assert.Equal(0, account.Props[8009021]);
			GameStart.Press(uav.Find("Result/CloseBtn").gameObject);
			Assert.True(Until(() => Label(strengthen, "Level") == "LV [ffffff]2/3" && Label(uav, "Info/Level") == "LV.2"),
				"the level is not shown");
			// The level makes it stronger: the row's "up" columns add to its stats a level.
			Assert.True(Until(() => int.Parse(Label(uav, "Info/Fight")) > fight), "the fight power does not rise with the level");

			// Nothing is left to feed: quick add shows where to get more (the fixed 8020110's ways), whose close leaves
			// the page answering; the server refuses and the drone stays.
			GameStart.Press(strengthen.Find("FastAddBtn").gameObject);
			Assert.True(Until(() => uav.Find("AccessPanel") != null && uav.Find("AccessPanel").gameObject.activeSelf), "no access panel");
			Assert.Equal("Gives a drone 100 experience", Label(uav, "AccessPanel/Desc"));
			Assert.Equal("Shop", Label(uav, "AccessPanel/Scroll/Grid/WayTemplate(Clone)/Title"));
			GameStart.Press(uav.Find("AccessPanel/CloseBtn").gameObject);
			Assert.False(uav.Find("AccessPanel").gameObject.activeSelf);
			int[] level = (int[])account.UavLevels[9100].Clone();
			GameStart.Press(strengthen.Find("ConfirmBtn").gameObject);
			Assert.True(Noticed("Choose something to feed the drone"), "the refusal is not told");
			Assert.Equal(level, account.UavLevels[9100]);

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();

			// Its warehouse details show level 2's damage; the Scout's table entry then shown there (a store or reward entry,
			// no equip record) shows level 1's.
			UIBaseWindow warehouse = Open("WarehouseButton", HudType.NewWinWarehouse);
			Assert.True(Until(() => Item(1) != null), "the bag is not listed");
			GameStart.Press(warehouse.transform.Find("UINormalWindowRoot/RightPanel/Tabs/1").gameObject);
			Assert.True(Until(() => Item(9100) != null), "the drones are not listed");
			GameStart.Press(Item(9100).gameObject);
			UIDetailsPanel details = null;
			Assert.True(Until(() => (details = warehouse.GetComponentInChildren<UIDetailsPanel>()) != null), "no details");
			Assert.Equal("11.0", Figure(details, "Damage"));
			Uibase entry = new Uibase();
			EquipTool.GetUIBaseByID(scout.data.vXmlId, ref entry);
			details.GetComponentInChildren<UIuavPart>().InitData(entry);
			Assert.Equal("10.0", Figure(details, "Damage"));
			GameStart.Press(details.btnReturn);
			Assert.True(Until(() => !details.gameObject.activeSelf), "the details stay");
			ReturnToMainMenu();
		}

		// Quick add with two kinds of experience items feeds no more than the advance level needs: what the first kind
		// gives counts against it before the second.
		[Fact]
		public void QuickAddWithChipsAndPacksFeedsNoMoreThanTheAdvanceLevelNeeds()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			int chips = account.Props[8009021];
			CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(9100);
			int[] level = { data.gunLevel, data.gunExp };
			// The Scout at level 1 needs 400 to its advance level 3; four chips (50 each) and three packs (100 each) give 500.
			SetScoutLevel(account, new[] { 1, 0 });
			SetProp(account, 8009021, 4);
			SetProp(account, 8020110, 3);
			Assert.True(Until(() => ServerItemData.Inst().GetPropItemData(8009021)?.Num == 4 && ServerItemData.Inst().GetPropItemData(8020110)?.Num == 3
				&& ServerEquipData.Inst().GetCsEquipDataById(9100).gunLevel == 1), "the items and the Scout's level are not told");
			Transform uav = OpenDrones(0);
			Transform strengthen = OpenScout(uav, out _);
			GameStart.Press(strengthen.Find("FastAddBtn").gameObject);
			float fed = 0;
			Assert.True(Until(() =>
			{
				fed = 0;
				Array.ForEach(strengthen.GetComponentsInChildren<UIUAVData>(), d => fed += d.Exp);
				return fed > 0;
			}), "nothing is fed");
			Assert.Equal(400f, fed);

			SetScoutLevel(account, level);
			SetProp(account, 8009021, chips);
			SetProp(account, 8020110, 0);
			account.Props.Remove(8020110);
			Assert.True(Until(() => (ServerItemData.Inst().GetPropItemData(8009021)?.Num ?? 0) == chips && ServerItemData.Inst().GetPropItemData(8020110) == null
				&& ServerEquipData.Inst().GetCsEquipDataById(9100).gunLevel == level[0]), "the items and the Scout's level are not put back");
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}

		// The Scout's strengthen page, opened from the drone list.
		static Transform OpenScout(Transform uav, out UIUAVItem scout)
		{
			UIUAVItem item = null;
			Assert.True(Until(() => (item = Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.ServerId == 9100)) != null),
				"the drone is not listed");
			scout = item;
			GameStart.Press(scout.transform.Find("UavBtn").gameObject);
			Assert.True(Until(() => uav.Find("Operation/Strengthen") != null && uav.Find("Operation/Strengthen").gameObject.activeSelf),
				"no strengthen panel");
			return uav.Find("Operation/Strengthen");
		}

		// The account's count of an item, told to the client as the server tells it (7222).
		static void SetProp(Servers.Account account, int item, int count)
		{
			account.Props[item] = count;
			GameStart.Game.Push(new Servers.FrameWriter(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PROP_DATA).Int(account.UserId).Int(item).Int(count));
		}

		// The Scout's level and experience, told to the client in its equipment frame.
		static void SetScoutLevel(Servers.Account account, int[] level)
		{
			account.UavLevels[9100] = level;
			GameStart.Game.Push(GameStart.Game.EquipFrame(9100, 7009002));
		}

		// The strengthen page's figures are the fight's (UavFightData reads uavcontainer): health and damage a tenth,
		// the damage bonus in thousandths, each higher at the next level.
		[Fact]
		public void ADronesStrengthenPageShowsTheFightsFiguresGrowingWithItsLevel()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIUAVItem scout;
			Transform uav = OpenDrones(0);
			Transform strengthen = OpenScout(uav, out scout);
			Uavcontainer fight = UavTool.GetUavcontainerById(scout.data.vXmlId);
			int level = scout.data.gunLevel;
			Func<string, Transform> row = name =>
			{
				UILabel found = Array.Find(strengthen.Find("Pve").GetComponentsInChildren<UILabel>(), l => l.name == "Name" && l.text == name);
				return found == null ? null : found.transform.parent;
			};
			Func<int, int, int, string> tenth = (at, b, up) => Mathf.RoundToInt(UavTool.GetAttrValue(at, b, up) / 10f).ToString("0.0");
			string hp = LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), hurt = LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT),
				hurtplus = LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURTPLUS);
			Assert.True(Until(() => row(hp) != null), "no health row");
			Assert.Equal(tenth(level, fight.hp, fight.hpup), Label(row(hp), "curValue"));
			Assert.Equal(tenth(level + 1, fight.hp, fight.hpup), Label(row(hp), "nextValue"));
			Assert.Equal(tenth(level, fight.hurt, fight.hurtup), Label(row(hurt), "curValue"));
			Assert.Equal(tenth(level + 1, fight.hurt, fight.hurtup), Label(row(hurt), "nextValue"));
			Assert.NotEqual(Label(row(hurt), "curValue"), Label(row(hurt), "nextValue"));
			Assert.Equal((UavTool.GetAttrValue(level, fight.hurtplus, fight.hurtplusup) / 1000f).ToString("P"), Label(row(hurtplus), "curValue"));
			Assert.NotEqual(Label(row(hurtplus), "curValue"), Label(row(hurtplus), "nextValue"));

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}

		// An empty strengthen slot's picker lists the chip and the other drones; the chip and a Hawk picked fill the slots and
		// the strengthen takes them, the Hawk's experience as the slot reckons it.
		[Fact]
		public void AStrengthenSlotsPickerFillsItWithAChipAndADroneThatTheStrengthenTakes()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			int chips = account.Props[8009021];
			// The Scout at level 1 (fed with a chip and a Hawk, a level below its advance level, whatever it was fed before)
			// and one chip; both put back after.
			CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(9100);
			int[] level = { data.gunLevel, data.gunExp };
			SetScoutLevel(account, new[] { 1, 0 });
			SetProp(account, 8009021, 1);
			Assert.True(Until(() => ServerItemData.Inst().GetPropItemData(8009021)?.Num == 1
				&& ServerEquipData.Inst().GetCsEquipDataById(9100).gunLevel == 1), "the chip and the Scout's level are not told");
			Transform uav = OpenDrones(0);
			Transform strengthen = OpenScout(uav, out UIUAVItem scout);
			GameStart.Press(strengthen.Find("Materials/UAVData(Clone)/Obj").gameObject);
			Assert.True(Until(() => uav.Find("SelectPanel") != null && Prop(uav.Find("SelectPanel"), 8009021) != null), "the picker lists no chip");
			GameStart.Press(Prop(uav.Find("SelectPanel"), 8009021).gameObject);
			// And a Hawk (put back after, and the Scout's level).
			UIUAVItem hawk = Array.Find(uav.Find("SelectPanel").GetComponentsInChildren<UIUAVItem>(), i => i.data.vXmlId == 7009003);
			int hawkId = hawk.data.ServerId;
			GameStart.Press(hawk.gameObject);
			Assert.True(Until(() => Label(uav, "SelectPanel/Count") == "Chosen 2/6"), "the chip and the Hawk are not chosen");
			GameStart.Press(uav.Find("SelectPanel/ConfirmBtn").gameObject);
			Assert.True(Until(() => !uav.Find("SelectPanel").gameObject.activeSelf && strengthen.GetComponentInChildren<UIUAVData>().Count == 1),
				"the chip is not in the slot");
			float fed = 0;
			Array.ForEach(strengthen.GetComponentsInChildren<UIUAVData>(), d => fed += d.Exp);
			Func<CSEquipData, int> total = d => XmlsManager.Inst.UavLevelData.GetExpTotal(d.gunLevel, d.gunExp);
			int before = total(scout.data);
			GameStart.Press(strengthen.Find("ConfirmBtn").gameObject);
			Assert.True(Until(() => uav.Find("Result") != null && uav.Find("Result").gameObject.activeSelf), "no level up");
			GameStart.Press(uav.Find("Result/CloseBtn").gameObject);
			Assert.True(Until(() => account.Props[8009021] == 0 && total(ServerEquipData.Inst().GetCsEquipDataById(9100)) == before + (int)fed
				&& ServerEquipData.Inst().GetCsEquipDataById(hawkId) == null && strengthen.GetComponentInChildren<UIUAVData>().Count == 0),
				"the chip and the Hawk are not fed");
			Assert.True(fed > 50 && account.Equips.Find(e => e[0] == hawkId) == null);

			account.Equips.Add(new[] { hawkId, 7009003 });
			GameStart.Game.Push(GameStart.Game.EquipFrame(hawkId, 7009003));
			SetScoutLevel(account, level);
			Assert.True(Until(() => ServerEquipData.Inst().GetCsEquipDataById(hawkId) != null
				&& ServerEquipData.Inst().GetCsEquipDataById(9100).gunLevel == level[0]), "the Hawk and the Scout's level are not put back");
			SetProp(account, 8009021, chips);
			Assert.True(Until(() => (ServerItemData.Inst().GetPropItemData(8009021)?.Num ?? 0) == chips), "the chips are not put back");
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}

		// The strengthen and advance pages' info buttons pop their help up, which a tap closes.
		[Fact]
		public void TheStrengthenAndAdvancePagesInfoButtonsShowTheirHelpAndATapClosesIt()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform uav = OpenDrones(0);
			OpenScout(uav, out _);
			foreach (string page in new[] { "Strengthen", "Advanced" })
			{
				if (page == "Advanced")
					GameStart.Press(uav.Find("Operation/Tabs/1").gameObject);
				Transform panel = uav.Find("Operation/" + page);
				Assert.True(Until(() => panel.gameObject.activeSelf), "no " + page + " page");
				Transform help = panel.Find("InfoPanel/Root");
				GameStart.Press(panel.Find("InfoBtn").gameObject);
				Assert.True(Until(() => help.localScale == Vector3.one), page + "'s help is not shown");
				Assert.StartsWith(page == "Strengthen" ? "Feed the drone" : "Advance a drone", Label(help, "Tip1"));
				Assert.Equal(LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE0), Label(help, "Tip2"));
				GameStart.Press(help.gameObject);
				Assert.True(Until(() => help.localScale == Vector3.zero), page + "'s help stays");
			}
			// The drone's own help (its rule rows, type 3), the first shown; its close closes it.
			GameStart.Press(uav.Find("Info/HelpBtn").gameObject);
			Assert.True(Until(() => uav.Find("ExplainPanel") != null && Label(uav, "ExplainPanel/Title") == "Strengthen"), "no drone help");
			GameStart.Press(Array.Find(uav.Find("ExplainPanel/Grid").GetComponentsInChildren<UIUAVExplainItem>(), i => i.Data?.name == "Advance").gameObject);
			Assert.True(Until(() => Label(uav, "ExplainPanel/Title") == "Advance"), "the row tapped is not shown");
			GameStart.Press(uav.Find("ExplainPanel/CloseBtn").gameObject);
			Assert.True(Until(() => !uav.Find("ExplainPanel").gameObject.activeSelf), "the drone help stays");

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}

		[Fact]
		public void ADroneAdvancesTakingAnotherOfItsKindThenNoneIsLeft()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			int gold = account.Gold;
			Transform uav = OpenDrones(0);
			Func<UIUAVItem[]> hawks = () => Array.FindAll(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.vXmlId == 7009003);
			Assert.True(Until(() => hawks().Length == 3), "the drones are not listed");
			int hawk = hawks()[0].data.ServerId;
			GameStart.Press(hawks()[0].transform.Find("UavBtn").gameObject);
			Assert.True(Until(() => uav.Find("Operation/Strengthen") != null && uav.Find("Operation/Strengthen").gameObject.activeSelf),
				"no operation panel");
			GameStart.Press(uav.Find("Operation/Tabs/1").gameObject);
			Transform advanced = uav.Find("Operation/Advanced");
			Assert.True(Until(() => advanced.gameObject.activeSelf), "no advance panel");
			Assert.Equal("100", Label(advanced, "Gold"));

			GameStart.Press(advanced.Find("FastAddBtn").gameObject);
			GameStart.Press(advanced.Find("ConfirmBtn").gameObject);
			Assert.True(Until(() => uav.Find("Result") != null && uav.Find("Result").gameObject.activeSelf), "not advanced");
			Assert.Equal(7009004, account.Equips.Find(e => e[0] == hawk)[1]);
			Assert.Equal(2, account.Equips.FindAll(e => e[1] == 7009003 || e[1] == 7009004).Count);
			Assert.Equal(gold - 100, account.Gold);
			GameStart.Press(uav.Find("Result/CloseBtn").gameObject);
			Assert.True(Until(() => Label(uav, "Info/Name") == "[ffffff]Hawk II" && advanced.Find("Final").gameObject.activeSelf),
				"the next kind is not shown");

			// The Hawk left has no other Hawk to take: its slot is short and nothing is sent.
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf && hawks().Length == 1), "the drone list is not back");
			GameStart.Press(hawks()[0].transform.Find("UavBtn").gameObject);
			Assert.True(Until(() => uav.Find("Operation/Strengthen").gameObject.activeSelf), "no operation panel");
			GameStart.Press(uav.Find("Operation/Tabs/1").gameObject);
			Assert.True(Until(() => advanced.gameObject.activeSelf
				&& Label(advanced, "Materials/UAVData(Clone)/Obj/Data/Count") == "[FF0000]0/1"), "the missing drone is not shown");
			// The short slot tapped shows the Hawk and where to get one; its close hides it.
			GameStart.Press(advanced.Find("Materials/UAVData(Clone)/Obj").gameObject);
			Assert.True(Until(() => uav.Find("AccessPanel") != null && uav.Find("AccessPanel").gameObject.activeSelf && uav.Find("AccessPanel/Uav").gameObject.activeSelf), "no access panel");
			Assert.Equal("A fast attack drone", Label(uav, "AccessPanel/Desc"));
			GameStart.Press(uav.Find("AccessPanel/CloseBtn").gameObject);
			Assert.False(uav.Find("AccessPanel").gameObject.activeSelf);
			GameStart.Press(advanced.Find("ConfirmBtn").gameObject);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Single(account.Equips.FindAll(e => e[1] == 7009003));
			Assert.Equal(gold - 100, account.Gold);

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}

		[Fact]
		public void ADronesAttributeIsRolledForDiamondsAndReplacedThenTheDiamondsAreShort()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			// The account holds the price of one roll for the Scout (its quality 2 squared, times 10).
			account.Diamonds = 40;
			GameStart.Game.Push(new Servers.FrameWriter(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PLAYER_DIAMOND).Int(account.UserId).Int(40).Int(0));
			Assert.True(Until(() => GameProData.Inst().player.me.gameIngot == 40), "the diamonds are not told");
			Transform uav = OpenDrones(0);
			UIUAVItem scout = null;
			Assert.True(Until(() => (scout = Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.ServerId == 9100)) != null),
				"the drone is not listed");
			GameStart.Press(scout.transform.Find("UavBtn").gameObject);
			Assert.True(Until(() => uav.Find("Operation/Strengthen") != null && uav.Find("Operation/Strengthen").gameObject.activeSelf),
				"no operation panel");
			GameStart.Press(uav.Find("Operation/Tabs/2").gameObject);
			Transform slot = uav.Find("Operation/Special/Group/0");
			Assert.True(Until(() => slot.gameObject.activeInHierarchy), "no remodel panel");
			Assert.Equal("[0cff00]Damage +5%", Label(slot, "OldAttr"));
			// The Scout's class unlocks the first attribute only.
			Assert.False(uav.Find("Operation/Special/Group/1/Active").gameObject.activeSelf);

			// The roll draws one of the itemparameter rows.
			GameStart.Press(slot.Find("Active/Buttons/RefreshBtn").gameObject);
			Assert.True(Until(() => account.UavRolled != null && Label(slot, "Active/NewAttr") != ""), "nothing rolled");
			int rolled = account.UavRolled[2];
			string attribute = rolled == 1 ? "[0cff00]Damage +5%" : "[0cff00]Reload -5%";
			Assert.Equal(attribute, Label(slot, "Active/NewAttr"));
			Assert.Equal(0, account.Diamonds);
			GameStart.Press(slot.Find("Active/Buttons/ReplaceBtn").gameObject);
			Assert.True(Until(() => account.UavRolled == null && account.UavSlots.ContainsKey(9100) && account.UavSlots[9100][0] == rolled),
				"the attribute is not replaced");
			Assert.True(Until(() => Label(slot, "OldAttr") == attribute && Label(slot, "Active/NewAttr") == ""), "the attribute is not shown");

			// No diamonds are left: the roll is refused before anything is sent.
			Assert.True(Until(() => GameProData.Inst().player.me.gameIngot == 0), "the diamonds paid are not told");
			GameStart.Press(slot.Find("Active/Buttons/RefreshBtn").gameObject);
			Transform dialog = TipSystem.Inst.transform.Find("DialogBox");
			Assert.True(Until(() => dialog.gameObject.activeInHierarchy), "no tip of the diamonds lacking");
			GameStart.Press(dialog.Find("CancelButton").gameObject);
			Assert.Null(account.UavRolled);
			Assert.Equal("", Label(slot, "Active/NewAttr"));

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}

		[Fact]
		public void AShieldStoneIsSetIntoADronesSkillSlotAndTakenOffAndALockedSlotIsNotBoughtWithoutDiamonds()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Servers.Account account = GameStart.Game.Account;
			account.Diamonds = 0;
			Transform uav = OpenDrones(0);
			UIUAVItem scout = null;
			Assert.True(Until(() => (scout = Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.ServerId == 9100)) != null),
				"the drone is not listed");
			GameStart.Press(scout.transform.Find("UavBtn").gameObject);
			Transform skill = uav.Find("Info/Skills/0");
			Assert.True(Until(() => uav.Find("Operation") != null && uav.Find("Operation").gameObject.activeSelf), "no drone chosen");
			// The drone's model view shows beside its slots.
			Assert.True(Until(() => uav.Find("Info/Model").childCount > 0), "no drone model");
			GameStart.Press(skill.gameObject);
			Assert.True(Until(() => Prop(uav, 8009013) != null), "the skill stones are not offered");
			GameStart.Press(Prop(uav, 8009013).gameObject);
			Assert.True(Until(() => skill.Find("UnloadBtn").gameObject.activeSelf), "the stone is not in the slot");
			Assert.Equal("icon_uav_stone3", skill.Find("Icon").GetComponent<UISprite>().spriteName);
			Assert.Equal(8009013, account.UavSlots[9100][3]);
			Assert.Equal(0, account.Props[8009013]);

			// The second slot is locked: its price is asked, and the server refuses it for want of diamonds.
			GameStart.Press(uav.Find("Info/Skills/1").gameObject);
			Transform dialog = TipSystem.Inst.transform.Find("DialogBox");
			Assert.True(Until(() => dialog.gameObject.activeInHierarchy), "the price is not asked");
			Assert.Equal("Unlock this skill slot for 50 diamonds?", Label(dialog, "Label"));
			GameStart.Press(dialog.Find("OKButton").gameObject);
			Assert.True(Until(() => dialog.gameObject.activeInHierarchy && Label(dialog, "Label") == "Not enough diamonds. Recharge?"),
				"no tip of the diamonds lacking");
			GameStart.Press(dialog.Find("CancelButton").gameObject);
			Assert.Equal(0, account.UavSlots[9100][6]);

			GameStart.Press(skill.Find("UnloadBtn").gameObject);
			Assert.True(Until(() => !skill.Find("UnloadBtn").gameObject.activeSelf), "the stone stays in the slot");
			Assert.Equal(0, account.UavSlots[9100][3]);
			Assert.Equal(1, account.Props[8009013]);

			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => uav.Find("Manager").gameObject.activeSelf), "the drone list is not back");
			ReturnToMainMenu();
		}
	}
}
