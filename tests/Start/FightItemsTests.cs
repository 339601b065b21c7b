// The fight's items, from the main menu the shared start reached. The consumables: in the bot map (as BattleTests starts
// it) the HUD's bag, tapped while the round begins, opens the ready window (winFightReadyPanel) with the consumables of
// the item table and the counts the bag holds; one not held, too dear for the gold, is not bought nor shown taken (the
// game server refuses it, none held); one held is taken (equipped) and the ready button sends it into the fight (7227):
// it leaves the bag and is the fight's chosen prop. A raid alone started from the co-op window (its second level, as
// RoomsTests starts the first) loads the raid's fight with the raid mode's HUD (UIFightModeRaid): its med kit (the use
// button, 7227 -> 7230) is refused while the player's HP is full and used (out of the bag, counted on the HUD, the HP
// given back by the room server) once a monster has hurt the player; the player leaves for the menu (the chests after a raid won: PveTests).
using System;
using Combat;
using Combat.Enum;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class FightItemsTests
	{
		public FightItemsTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		internal static int Held(int item)
		{
			CsItemData had = ServerItemData.Inst().GetPropItemData(item);
			return had != null ? had.Num : 0;
		}

		[Fact]
		public void TheReadyWindowTakesAHeldConsumableIntoTheFightAndNotOneTooDear()
		{
			Aimap map = XmlsManager.Inst.aimap.getDataById(2001);
			GameProData.Inst().equipList.BattleSelectWeaponByMode(XmlsManager.Inst.modes.getDataById(map.modes.ToString()).weapons);
			GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarAIMap(map);
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && GameStart.Shown(HudType.winFightUIManage) != null, 8000), "the map is not loaded: " + Application.loadedLevelName);
			Transform hud = GameStart.Shown(HudType.winFightUIManage).transform;
			// The bag's countdown to the round (the ready time) running.
			Assert.True(Until(() => PhotonTool.round.fightbeforetime > 0, 100), "the bag's countdown does not run");
			GameStart.Press(hud.Find("UIFightBase(Clone)/Part-Bag").gameObject);
			UIBaseWindow ready = null;
			Assert.True(Until(() => (ready = GameStart.Shown(HudType.winFightReadyPanel)) != null, 100), "the ready window is not shown");
			FightReadyEquip[] items = ready.transform.Find("EquipPanel/Grid").GetComponentsInChildren<FightReadyEquip>();
			FightReadyEquip armor = Array.Find(items, i => i.ItemId == 8050101), rounds = Array.Find(items, i => i.ItemId == 8050201);
			int held = Held(8050101);
			Assert.Equal("[FFFFFF]Body Armor[-][00e4ff]x" + held + "[-]", armor.countLab.text);
			Assert.Equal("[FFFFFF]Power Rounds[-][00e4ff]x0[-]", rounds.countLab.text);

			GameStart.Press(rounds.BuyBtn);
			Assert.False(rounds.equipBg.gameObject.activeSelf);
			GameStart.Press(armor.BuyBtn);
			Assert.True(armor.equipBg.gameObject.activeSelf, "the body armor is not taken");
			Until(() => false, 30);
			Assert.NotNull(GameStart.Shown(HudType.winFightReadyPanel));
			GameStart.Press(ready.transform.Find("ReadyBtn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winFightReadyPanel) == null, 100), "the ready window stays open");
			Assert.True(Until(() => Held(8050101) == held - 1, 300), "the body armor does not leave the bag");
			Assert.Equal(0, Held(8050201));
			Assert.Contains(GameProData.Inst().ItemsDataManager.propList, p => p.id == 8050101);

			CombatManager.LeftRoom();
			BackFromFight();
			ToMenu();
		}

		[Fact]
		public void InARaidsFightTheMedKitIsRefusedWithTheHpFullAndUsedOnceHurt()
		{
			PveTests.StartTheDepotRaidAlone();
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && UIFightModeRaid.Inst != null && GameStart.Shown(HudType.winFightUIManage) != null, 8000), "the raid's fight is not loaded: " + Application.loadedLevelName);

			// The raid HUD's med kit: refused while the HP is full, used once a monster's charge has hurt the player.
			Fighting.FightPlayerData self = null;
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && (self = Fighting.FightPlayerDataManager.Inst.GetSelf()) != null, 3000), "the raid's round is not played");
			GameObject medKit = UIFightModeRaid.Inst.btnUstItem.gameObject;
			int kits = Held(DataManagerRaid.ItemID);
			Assert.Equal(self.maxHp, self.curHp);
			GameStart.Press(medKit);
			Until(() => false, 50);
			Assert.Equal(kits, Held(DataManagerRaid.ItemID));
			Assert.True(Until(() => self.curHp < self.maxHp, 3000), "no monster hurts the player");
			GameStart.Press(medKit);
			Assert.True(Until(() => Held(DataManagerRaid.ItemID) == kits - 1, 300), "the med kit is not used");
			Assert.True(Until(() => self.curHp == self.maxHp, 100), "the med kit gives no hp back");
			Assert.True(Until(() => medKit.transform.Find("TxtCount").GetComponent<UILabel>().text == (kits - 1).ToString(), 100), "the HUD does not count the med kits left");

			PhotonNetwork.LeaveRoom();
			CombatManager.LeftRoom();
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.winCreateRoomRaid) != null, 8000), "the raids are not shown again");
			ToMenu();
		}

		// The top bar's return until the main menu is the window shown (back from a fight, the game may show the mode
		// window or the raids).
		static void ToMenu()
		{
			for (int i = 0; i < 3 && (UIManager.GetInstance().curShownNormalWindow.GetID != HudType.WinMainMenu || GameStart.Shown(HudType.winCreateRoom_v1) != null); i++)
			{
				GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn").gameObject);
				Until(() => false, 100);
			}
			Assert.Equal(HudType.WinMainMenu, UIManager.GetInstance().curShownNormalWindow.GetID);
		}
	}
}
