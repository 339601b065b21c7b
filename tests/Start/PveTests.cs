// The PVE jobs from the main menu the shared start reached: the mode window's enter button with the PVE mode and its
// map picked (CreateAndFastJoinManager.Invoke_EnterModeBtn, map 201) starts the PVE map as the code starts it
// (ConnectMenu.Invoke_StarPveMap, offline): the level "Map Dust2_Pve" with its content, the PVE mode (CombatModePve)
// with its mission (PveMissionManager, pvemission 201) whose wave (pvemissioncomp 201: kill 2) spawns two monsters
// (pvemonsterdis 201, PveAIManager, the monster view Prefabs/model/ModelBase with its skin monster_raider). The HUD's
// grenade thrown down lands on the level's ground, and a monster walking to it is hurt by its blast (the blast's
// Rpc_DoDamage, which PveAIBase hears). Each
// monster is shot with the HUD's fire button, the player turned to it by drags (the rifle's ray at the eye's height
// hits its head): its HP falls by the code's damage rules until it dies; two kills clear the wave,
// the mission is won, the result shows and the mode's GameOver reports it (7575): the game server pays the mode's
// rewards into the bag, the gold and the experience (7492); back through BattleToMainMenu to the mode window (the team
// battle picked again, as others find it) and the main menu. Then a raid won and a raid's automatic reborn (see below).
using System;
using System.Collections.Generic;
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using Combat.Game;
using Combat.SkinMgr.Model;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.FightItemsTests;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class PveTests
	{
		public PveTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		// The story mode's map 201 from the main menu's PVE entry, as the mode window's enter button starts it.
		static void EnterThePveMap()
		{
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
			Transform window = GameStart.Shown(HudType.winCreateRoom_v1).transform;
			WinRoomCell story = null;
			Assert.True(Until(() => (story = Array.Find(window.Find("ModeList").GetComponentsInChildren<WinRoomCell>(), c => c.Mode != null && c.Mode.id == 502)) != null), "the story mode is not listed");
			GameStart.Press(story.gameObject);
			Assert.True(Until(() => window.Find("Maps/Grid/201") != null && window.Find("Buttons/btnEnter").gameObject.activeInHierarchy), "the story map is not offered");
			GameStart.Press(window.Find("Maps/Grid/201").gameObject);
			GameStart.Press(window.Find("Buttons/btnEnter").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "Map Dust2_Pve" && CombatManager.Inst != null && PveMissionManager.Instance != null, 8000), "the PVE level is not loaded: " + Application.loadedLevelName);
			Assert.IsType<CombatModePve>(CombatManager.Inst.mode);
			Assert.Equal(201, PveMissionManager.CurMissionId);
			Assert.True(Until(() => GameStart.Shown(HudType.winFightUIManage) != null && PveAIManager.Instance.MainRole != null, 3000), "the fight HUD or the player is not there");
			Transform controls = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot");
			Assert.True(controls.Find("UIFightController(Clone)").gameObject.activeInHierarchy && controls.localPosition.x == 0f, "the controls are not shown at the reborn");
			// The birth's camera (ON_FIRST_VIEW_CAMERA_READY) is the aim's, and the birth closes the loading screen.
			Assert.Same(((FightController)CombatTool.first).look.scenecamera, CombatManager.Inst.other._Camera);
			Assert.False(LoadingScenceProgressManager.Inst.gameObject.activeSelf, "the loading screen stays over the fight");
		}

		[Fact]
		public void APveWaveIsClearedAndTheMissionsRewardsArePaid()
		{
			Assert.True(GameStart.InMainMenu(), "not in the menu: " + Application.loadedLevelName);
			int gold = GameProData.Inst().player.me.gameGold, exp = GameProData.Inst().player.me.exp;
			CsItemData had = ServerItemData.Inst().GetPropItemData(2201);
			int badges = had != null ? had.Num : 0;

			EnterThePveMap();

			List<PveAIBase> monsters = new List<PveAIBase>(PveAIManager.Instance.GetTeamList(FightTeam.TeamB));
			Assert.Equal(2, monsters.Count);
			// The HUD's grenade, thrown with the look turned down (a drag down on the right of the screen): it lands on the
			// level's ground and rests there (the ground's layer, which its fall tests) until its fuse ends, and its blast
			// hurts a monster that walks to it.
			Transform controls = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)");
			GameStart.Press(controls.Find("BtnGrenade").gameObject);
			Assert.True(Until(() => CombatTool.firstCache.curWponSID == 3010101, 300), "the grenade is not in hand");
			Vector2 right = new Vector2(Screen.width * 0.7f, Screen.height * 0.8f), down = new Vector2(0f, -400f);
			FightInputsTests.Finger(right, right + down, () => false, 2);
			GameObject fire = controls.Find("Part-Controller/BtnShoot").gameObject;
			Until(() => false, 20);
			UICamera.Notify(fire, "OnPress", true);
			Until(() => false, 10);
			UICamera.Notify(fire, "OnPress", false);
			Projectile thrown = null;
			Assert.True(Until(() => (thrown = UnityEngine.Object.FindObjectOfType<Projectile>()) != null, 300), "no grenade thrown");
			int whole = monsters[1].FightData.curHp, still = 0;
			Vector3 at = thrown.transform.position;
			Assert.True(Until(() =>
			{
				if (thrown == null)
					return true;
				still = thrown.transform.position == at ? still + 1 : 0;
				at = thrown.transform.position;
				monsters[1].transform.position = new Vector3(at.x, 0f, at.z);
				return false;
			}, 300), "the grenade does not explode");
			Assert.True(at.y >= 0f && at.y < 0.5f && still > 2, "the grenade does not come to rest on the ground: " + at + ", still for " + still);
			Assert.True(Until(() => monsters[1].FightData.curHp < whole, 30), "the blast does not hurt the monster");
			FightInputsTests.Finger(right + down, right, () => false, 2);
			GameStart.Press(controls.Find("Part-Controller/BtnQuickChange").gameObject);
			Assert.True(Until(() => CombatTool.firstCache.curWponSID != 3010101, 300), "the rifle is not back in hand");
			// Each monster shot with the HUD's fire button, the player turned to its head (at the eye's height) by drags.
			foreach (PveAIBase monster in monsters)
			{
				for (int i = 0; i < 10 && !monster.IsDie(); i++)
				{
					FightInputsTests.TurnTo(monster.transform.position);
					FightInputsTests.HoldFire(monster.IsDie, 1);
				}
				Assert.True(monster.IsDie(), "monster " + monster.name + " does not die: " + monster.FightData.curHp);
			}
			Assert.Equal(2, PhotonTool.round.aTeamNum);
			Assert.Equal(2, PveAIManager.Instance.MainRole.FightData.killNum);

			Assert.True(Until(() => PhotonTool.roundState == RoundState.TotalEnded, 3000), "the mission does not end");
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
			Assert.True(GameStaticData.PVPIsWin);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			Assert.Contains("[89ccfb]LV." + GameProData.Inst().player.me.level + "[-]", Rows(UIFightBatlleReport.Inst.transform));
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold + 30, 3000), "the mission's gold is not paid");
			Assert.True(Until(() => GameProData.Inst().player.me.exp == exp + 10, 3000), "the mode's experience (winExp) is not paid");
			// The result lists the pay (2026: the gold and the experience) and its experience bar the experience after it.
			Transform rewards = UIFightBatlleReport.Inst.transform.Find("WinLost/Rewards");
			Assert.True(Until(() => rewards.childCount > 0), "the mission's rewards are not shown");
			Assert.Equal(new[] { "x30 [0cff00][-]", "x10 [0cff00][-]" }, Array.ConvertAll(rewards.GetComponentsInChildren<UILabel>(), l => l.text));
			Assert.Equal((exp + 10).ToString(), UIFightBatlleReport.Inst.transform.Find("Exp/CurLabel").GetComponent<UILabel>().text);
			Assert.Equal(badges + 1, ServerItemData.Inst().GetPropItemData(2201).Num);

			BackToTheMenu();
		}

		// The result's rows, their labels' texts.
		static string Rows(Transform result)
		{
			return string.Join("|", Array.ConvertAll(result.Find("List/Grid").GetComponentsInChildren<UILabel>(), l => l.text));
		}

		// Out of the PVE map through BattleToMainMenu to the mode window (the team battle picked again, as others find it)
		// and the main menu.
		static void BackToTheMenu()
		{
			CombatManager.LeftRoom();
			Assert.True(Until(() => InModeWindow(), 8000), "not back in the mode window alone: " + Application.loadedLevelName);
			// The mode window keeps the mode picked: the team battle picked again, as the window opens for others.
			Transform window = GameStart.Shown(HudType.winCreateRoom_v1).transform;
			WinRoomCell team = null;
			Assert.True(Until(() => (team = Array.Find(window.Find("ModeList").GetComponentsInChildren<WinRoomCell>(), c => c.Mode != null && c.Mode.id == 4001)) != null), "the team battle is not listed");
			GameStart.Press(team.gameObject);
			Assert.True(Until(() => window.Find("Maps/Grid/1") != null && window.Find("Maps/Grid/1").gameObject.activeInHierarchy), "the team battle's maps are not offered");
			RoomsTests.BackToMenu();
		}

		// The wave's monsters walk to the player and strike (pveskilldata 201, 250 a blow, on the animation's Trigger1):
		// each blow takes the player's HP (Sync_DoDamage) until the player dies; the mission's kill condition fails on the
		// player's death (no reborn in this mission): the mission is lost, the result shows, nothing is paid. The player
		// dies with the grenade in hand: the death view in the third person holds the grenade's third-person view, the
		// body playing the death animation, in the death pose.
		[Fact]
		public void PveMonstersKillThePlayerAndTheMissionIsLost()
		{
			int gold = GameProData.Inst().player.me.gameGold;
			EnterThePveMap();
			GameStart.Press(GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)/BtnGrenade").gameObject);
			Fighting.FightPlayerData self = PveAIManager.Instance.MainRole.FightData;
			int hp = self.curHp;
			Assert.True(Until(() => self.curHp < hp, 3000), "the monsters do not hurt the player");
			Assert.Equal(0, (hp - self.curHp) % 250);
			Assert.True(Until(() => self.isDead, 3000), "the player does not die");
			Assert.Equal(1, self.deaths);
			FightController player = (FightController)CombatTool.first;
			Assert.Equal(CtrlMode.Third, player.ctrlMode);
			Assert.True(player.skinMgr.GetCurPerson().GetComponent<ThirdAnimatorManager>().IsDieing(), "the body does not play the death animation");
			// The death pose (stand, walk and upper parameters at 0) is what the body's aim tilt stops for.
			Assert.True(player.skinMgr.GetCurPerson().GetComponent<NewAnimBlend.ThirdAnimMangerBlend>().CheckIsDieingAnim(), "the body is not in the death pose");
			Assert.Equal("grenade_t", Assert.IsType<CombatSkinWponThird>(player.skinMgr.GetCurWeapon()).name);
			Assert.True(Until(() => PhotonTool.roundState == RoundState.TotalEnded, 3000), "the mission does not end");
			Assert.Equal(FightTeam.TeamB, PhotonTool.round.winTeam);
			Assert.False(GameStaticData.PVPIsWin);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			Assert.Equal(gold, GameProData.Inst().player.me.gameGold);
			BackToTheMenu();
		}

		// The raid alone from the co-op window's start (as RoomsTests starts it) loads the raid's map in the raid's room:
		// the raid mode (CombatModeRaid) with its fight HUD; the room server starts the round with the level's two
		// monsters (RaidMonController, raidmonster 501, the golem's view), one charges at the player and its touch takes
		// the player's hp as the room server answers, the hurt showing where the monster struck from; the player steps back,
		// turns to each and holds the fire button: its hits take the monster's hp as the room server answers; both shot down
		// (the second the level's boss, raidmonster 502), the raid is won: the boss's death camera, the win effect, the
		// chests (WinRaidTC) with the grade and prices the game server reported at the end (16204): the free chest gives its
		// prize into the bag, all the others at once are refused while the diamonds are short; closed, they open the raid's
		// result (UIFightBatllePveReport, the player's level, the gold and experience the game server paid, 2026), whose return goes back to
		// the raids, the level shown cleared with its grade and the next level open (refused while the loadout, with no
		// drone, is too weak for it: the tip leads to the warehouse), then to the menu; with the Scout equipped from the
		// drone window the drone is born beside the player and the next level is won, opening the last.
		[Fact]
		public void ARaidModeLoadsAndItsMonstersFightToTheEnd()
		{
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			Transform raid = GameStart.Shown(HudType.winCreateRoomRaid).transform;
			Assert.True(Until(() => raid.Find("windowOther/topRightTitle/Title").GetComponent<UILabel>().text == "Outpost-Harbour"), "no level shown");
			GameStart.Press(raid.Find("Buttons/BtnFastJoin").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null, 8000), "the raid's map is not loaded: " + Application.loadedLevelName);
			Assert.IsType<CombatModeRaid>(CombatManager.Inst.mode);
			RaidMonController[] monsters = null;
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && (monsters = UnityEngine.Object.FindObjectsOfType<RaidMonController>()).Length == 2, 3000), "the raid's monsters are not there");
			Assert.All(monsters, m => Assert.Equal("Golem", m.GetData().playerName));
			Assert.True(GameStart.Shown(HudType.winFightUIManage) != null, "the fight HUD is not shown");

			Fighting.FightPlayerData self = Fighting.FightPlayerDataManager.Inst.GetSelf();
			int hp = self.curHp;
			bool shown = false;
			Callback<float> hurt = delegate { shown = true; };
			EventNotify.Add<float>((ushort)EventKey.PlayerDamage, hurt);
			Assert.True(Until(() => self.curHp < hp, 3000), "the charging monster does not hurt the player");
			EventNotify.Release<float>((ushort)EventKey.PlayerDamage, hurt);
			Assert.True(shown, "the hurt does not show where the monster struck from");

			// Both shot down: the boss's death camera, the win effect, then the chests.
			WinTheRaid(monsters);
			UIBaseWindow chests = null;
			Assert.True(Until(() => (chests = GameStart.Shown(HudType.WinRaidTC)) != null, 6000), "the chests are not shown after the win");
			Assert.Equal(UITools.PVEGradeToSpriteName(ERaidGrade.SS), chests.transform.Find("IconGrade").GetComponent<UISprite>().spriteName);
			int exp = Held(8000001), badges = Held(2201);
			GameStart.Press(chests.transform.Find("TCRoot/2/BtnOpen").gameObject);
			Transform prize = chests.transform.Find("TCRoot/2/Reward");
			Assert.True(Until(() => prize.gameObject.activeSelf, 1000), "the chest shows no prize");
			Assert.Equal(exp + badges + 1, Held(8000001) + Held(2201));
			Assert.Contains(prize.Find("Name").GetComponent<UILabel>().text, new[] { "Exp Card", "Raider Badge" });

			// The diamonds the client holds short of the four chests left (10 + 20 + 40 + 80): refused before asking.
			int diamonds = GameProData.Inst().player.me.gameIngot;
			GameProData.Inst().player.me.gameIngot = 149;
			GameStart.Press(chests.transform.Find("BtnOpenAll").gameObject);
			Until(() => false, 100);
			GameProData.Inst().player.me.gameIngot = diamonds;
			Assert.False(chests.transform.Find("TCRoot/0/Reward").gameObject.activeSelf);
			Assert.Equal(exp + badges + 1, Held(8000001) + Held(2201));

			// The chests closed open the raid's result (the level's gold paid, the chest's prize), whose return goes back.
			GameStart.Press(chests.transform.Find("BtnExit").gameObject);
			Assert.True(Until(() => UIFightBatlleReport.Inst is UIFightBatllePveReport && UIFightBatlleReport.Inst.gameObject.activeInHierarchy, 500), "the raid's result is not shown");
			Transform result = UIFightBatlleReport.Inst.transform;
			Assert.Equal("+200", result.Find("Raid/Coin").GetComponent<UILabel>().text);
			Assert.Equal("1", result.Find("Raid/MyRank").GetComponent<UILabel>().text);
			Assert.Equal(1, result.Find("Raid/TCGrid").childCount);
			Assert.Contains("[89ccfb]LV." + GameProData.Inst().player.me.level + "[-]", Rows(result));
			Transform rewards = result.Find("WinLost/Rewards");
			Assert.True(Until(() => rewards.childCount > 0), "the raid's rewards are not shown");
			Assert.Equal(new[] { "x200 [0cff00][-]", "x100 [0cff00][-]" }, Array.ConvertAll(rewards.GetComponentsInChildren<UILabel>(), l => l.text));
			GameStart.Press(result.Find("ReturnGameButton").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.winCreateRoomRaid) != null, 8000), "the raids are not shown again");
			// The level won shows cleared, with its grade (16006).
			Transform raids = GameStart.Shown(HudType.winCreateRoomRaid).transform;
			Assert.True(Until(() => raids.Find("BestScore/TipNone").GetComponent<UILabel>().alpha == 0f), "the level won is not shown cleared");
			Assert.Equal(UITools.PVEGradeToSpriteName(ERaidGrade.SS), raids.Find("BestScore/IconScore").GetComponent<UISprite>().spriteName);
			// The Normal level cleared opens its chapter's Hard level (16002), whose button picks it; the Hell level stays shut.
			Assert.True(Until(() => !raids.Find("Hard/Grid/KL/lock").gameObject.activeSelf), "the hard level is not open");
			Assert.True(raids.Find("Hard/Grid/LY/lock").gameObject.activeSelf, "the hell level is open");
			GameStart.Press(raids.Find("Hard/Grid/KL").gameObject);
			Assert.True(Until(() => WinCreateRoomRaid.currRaidLevelDetails.id == 4102), "the hard level is not shown");
			// Without a drone the loadout's fighting power (0) is short of Hard's: refused (8), the tip leads to the warehouse.
			GameStart.Press(raids.Find("Buttons/BtnFastJoin").gameObject);
			Transform weak = TipSystem.Inst.transform.Find("DialogBox");
			Assert.True(Until(() => weak.gameObject.activeInHierarchy), "the weak loadout is not told");
			Assert.StartsWith("Your loadout is weak", weak.Find("Label").GetComponent<UILabel>().text);
			GameStart.Press(weak.Find("CancelButton").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.NewWinWarehouse) != null), "the warehouse is not shown");
			RoomsTests.BackToMenu();
			Assert.Null(GameStart.Shown(HudType.WinRaidTC));

			// The Scout equipped from the drone window's Equip (a shut weapon group refused, then the first group's seventh
			// place, 7303) gives Hard its fighting power: the drone is born with the player (the uav view, the Scout's
			// model) and Hard is won; the drone is taken off after (the loadouts pushed, as the warehouse's test does).
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/BarPanel/Grid/UAVButton").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinUAV) != null), "the drone window is not shown");
			Transform uav = GameStart.Shown(HudType.WinUAV).transform;
			UIUAVItem scout = null;
			Assert.True(Until(() => (scout = Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.ServerId == 9100)) != null), "the Scout is not listed");
			GameStart.Press(scout.transform.Find("UavBtn").gameObject);
			Assert.True(Until(() => uav.Find("Info/EquipBtn").gameObject.activeInHierarchy), "no equip button");
			GameStart.Press(uav.Find("Info/EquipBtn").gameObject);
			Assert.True(Until(() => uav.Find("EquipPanel") != null && uav.Find("EquipPanel").gameObject.activeSelf), "the equip panel is not shown");
			// Its PVP rows name the drone's PVP damage and health as the PVE rows do theirs (the Scout's table holds the same figures for both).
			Func<string, string, string> attr = (side, name) => Array.Find(uav.Find("EquipPanel/" + side).GetComponentsInChildren<UILabel>(true),
				l => l.name == "Name" && l.text == name).transform.parent.Find("curValue").GetComponent<UILabel>().text;
			Assert.Equal(new[] { attr("Pve", "Damage"), attr("Pve", "Health") }, new[] { attr("Pvp", "Damage"), attr("Pvp", "Health") });
			Servers.Account account = GameStart.Game.Account;
			Until(() => false, 100);
			// Its second menu previews the form the drone becomes on advance (uavui's preview): the Scout does not advance, it stays
			// the Scout at its needlevel; a Hawk's (below, the Scout then in its group) is the Hawk II.
			Func<string, string> equip = path => uav.Find("EquipPanel/" + path).GetComponent<UILabel>().text;
			GameStart.Press(uav.Find("EquipPanel/Menu/2").gameObject);
			Assert.Equal(new[] { "[ffffff]Scout", "LV.3" }, new[] { equip("UavName"), equip("Uav/Level") });
			GameStart.Press(uav.Find("EquipPanel/Groups/3").gameObject);
			GameStart.Press(uav.Find("EquipPanel/ConfirmBtn").gameObject);
			Transform shut = TipSystem.Inst.transform.Find("Default");
			Assert.True(Until(() => shut.gameObject.activeInHierarchy), "the shut group is not told");
			Assert.Equal("Open loadout 3 first", shut.Find("Label").GetComponent<UILabel>().text);
			GameStart.Press(shut.Find("OKButton").gameObject);
			GameStart.Press(uav.Find("EquipPanel/Groups/1").gameObject);
			GameStart.Press(uav.Find("EquipPanel/ConfirmBtn").gameObject);
			Assert.True(Until(() => account.Loadouts[0][6] == 9100 && UavTool.GetCurrentMaxUavFight() > 0), "the Scout is not equipped");
			Assert.Equal(0, account.Loadouts[2][6]);
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn").gameObject);
			GameStart.Press(Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.vXmlId == 7009003).transform.Find("UavBtn").gameObject);
			GameStart.Press(uav.Find("Info/EquipBtn").gameObject);
			GameStart.Press(uav.Find("EquipPanel/Menu/2").gameObject);
			Assert.Equal(new[] { "[ffffff]Hawk II", "LV.5", "[ffffff]Scout" }, new[] { equip("UavName"), equip("Uav/Level"), equip("NextUavName") });
			GameStart.Press(uav.Find("EquipPanel/CloseBtn").gameObject);
			RoomsTests.BackToMenu();
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			raids = GameStart.Shown(HudType.winCreateRoomRaid).transform;
			Assert.True(Until(() => raids.Find("windowOther/topRightTitle/Title").GetComponent<UILabel>().text == "Outpost-Harbour"), "no level shown");
			GameStart.Press(raids.Find("Hard/Grid/KL").gameObject);
			Assert.True(Until(() => raids.Find("FP/FPReq").GetComponent<UILabel>().text == "Fighting power needed: 1000"), "the hard level is not shown");
			GameStart.Press(raids.Find("Buttons/BtnFastJoin").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && PhotonTool.roundState == RoundState.Playing
				&& (monsters = UnityEngine.Object.FindObjectsOfType<RaidMonController>()).Length == 2, 8000), "the hard raid is not played");
			UavController[] drones = UnityEngine.Object.FindObjectsOfType<UavController>();
			Assert.True(drones.Length == 1 && drones[0].isInit && drones[0].anim != null, "the drone is not born with the player");
			Assert.Same(CombatTool.first, drones[0].BasicCtrl);
			// Its AI skill (uavcontainer's skill ids, uavskilldata type 3): Strike, used on the nearest monster.
			Assert.Equal("Strike", drones[0].sync.GetSkill(903).SkillData.name);
			Assert.True(Until(() => drones[0].sync.CurSkill != null && drones[0].sync.CurSkill.IsInCd(), 3000), "the drone does not strike");
			// Its clip's hit goes to the room server, which takes the monster's hp (the player has not fired yet).
			Assert.True(Until(() => Array.Exists(monsters, m => m.GetData().curHp < m.GetData().maxHp), 3000), "the drone's strike takes no monster's hp");
			WinTheRaid(monsters);
			Assert.True(Until(() => (chests = GameStart.Shown(HudType.WinRaidTC)) != null, 6000), "the chests are not shown after the win");
			GameStart.Press(chests.transform.Find("BtnExit").gameObject);
			Assert.True(Until(() => UIFightBatlleReport.Inst is UIFightBatllePveReport && UIFightBatlleReport.Inst.gameObject.activeInHierarchy, 500), "the raid's result is not shown");
			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.winCreateRoomRaid) != null, 8000), "the raids are not shown again");
			raids = GameStart.Shown(HudType.winCreateRoomRaid).transform;
			Assert.True(Until(() => !raids.Find("Hard/Grid/LY/lock").gameObject.activeSelf), "the hell level is not open");
			RoomsTests.BackToMenu();
			WarehouseTests.TakeOffDrones();
			Assert.Equal(HudType.WinMainMenu, UIManager.GetInstance().curShownNormalWindow.GetID);
		}

		// The player steps back from the charging monster (the HUD's joystick pulled down), turns to each monster, the
		// nearer first (drags on the right of the screen), and holds the fire button until it falls, the room server
		// taking the hp of each hit; both down, it ends the round as won.
		static void WinTheRaid(RaidMonController[] monsters)
		{
			Vector3 from = CombatTool.first.transform.position;
			StepBack();
			Array.Sort(monsters, (a, b) => Vector3.Distance(a.transform.position, from).CompareTo(Vector3.Distance(b.transform.position, from)));
			foreach (RaidMonController m in monsters)
			{
				FightInputsTests.TurnTo(m.transform.position);
				Assert.True(FightInputsTests.HoldFire(m.IsDie, 30), m.name + " does not die: " + m.GetData().curHp);
			}
			Assert.True(Until(() => PhotonTool.roundState == RoundState.TotalEnded, 1000), "the raid does not end");
			Assert.True(GameProData.Inst().raidDataManager.raidIsSuccess);
			Assert.Equal(PhotonTool.round.selfTeam, PhotonTool.round.winTeam);
		}

		// The player steps back three metres, the HUD's joystick pulled down.
		static void StepBack()
		{
			FightController me = (FightController)CombatTool.first;
			Vector2 joystick = ModeNotify.BroadcastmsgFun<Vector3>(ModeEvent.GetMoveAnchor);
			Vector3 from = me.transform.position;
			Assert.True(FightInputsTests.Finger(joystick + new Vector2(0f, -60f), joystick + new Vector2(0f, -240f), () => Vector3.Distance(me.transform.position, from) > 3f, 600), "the player does not step back");
		}

		// A raid alone (its second level) whose player stands still: the monsters' charges take its hp until it falls, its
		// body playing the death animation and the death view on it (the mode's EventConst.OpenViewerTarget, heard as
		// UIFightEvent.REFRESH_ObserverPerspectiveBy: the third person, the one hurt). Not paying, at the reborn countdown's
		// end (EventID.EvAutoReborn, the mode's EventConst.RaidTotalEndRebornWithAuto) it is reborn with its hp, in the first
		// person again (its own scene camera on: the death view's camera is its prefab's ViewCamera), and the raid goes on: the room server, which its Sync_Reborn gave the hp back, takes one charge (25)
		// off the next touch after the god time; the player leaves for the raids.
		[Fact]
		public void ARaidsPlayerKilledIsRebornAtTheCountdownsEnd()
		{
			StartTheDepotRaidAlone();
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && PhotonTool.roundState == RoundState.Playing, 8000), "the raid is not played");
			Fighting.FightPlayerData self = Fighting.FightPlayerDataManager.Inst.GetSelf();
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return self.isDead; }, 4000), "the player is not killed");
			FightController me = (FightController)CombatTool.first;
			Assert.True(me.skinMgr.GetCurPerson().GetComponent<ThirdAnimatorManager>().IsDieing(), "the body does not play the death animation");
			CombatViewerManager viewer = CombatViewerManager.Instance;
			Assert.True(Until(() => !viewer.pause && viewer.targert == me, 100), "the death view is not on the player: " + viewer.ViewType);
			Assert.Equal(ViewerType.Third, viewer.ViewType);
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return !self.isDead; }, 3000), "the player is not reborn at the countdown's end");
			Assert.Equal(100, self.curHp);
			Assert.True(viewer.pause && viewer.ViewType == ViewerType.None, "the death view stays after the reborn");
			Assert.Equal(CtrlMode.First, me.ctrlMode);
			Assert.True(me.look.scenecamera.enabled, "the player's scene camera stays off after the reborn");
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return self.curHp < 100; }, 1500), "no monster's touch lands after the reborn");
			Assert.Equal(75, self.curHp);
			Assert.Equal(RoundState.Playing, PhotonTool.roundState);
			LeaveTheRaid();
		}

		// The raid left (its room and the fight): back in the raids, then the main menu.
		static void LeaveTheRaid()
		{
			PhotonNetwork.LeaveRoom();
			CombatManager.LeftRoom();
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.winCreateRoomRaid) != null, 8000), "the raids are not shown again");
			RoomsTests.BackToMenu();
		}

		// The co-op window's second level (Depot, three fights a day) tapped, then its quick start: a raid alone.
		internal static void StartTheDepotRaidAlone()
		{
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			Transform raid = GameStart.Shown(HudType.winCreateRoomRaid).transform;
			Assert.True(Until(() => Array.Exists(raid.Find("RaidList").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text == "Depot")), "no second level");
			GameStart.Press(Array.Find(raid.Find("RaidList").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text == "Depot").gameObject);
			Assert.True(Until(() => raid.Find("windowOther/topRightTitle/Title").GetComponent<UILabel>().text == "Outpost-Depot"), "the second level is not shown");
			GameStart.Press(raid.Find("Buttons/BtnFastJoin").gameObject);
		}

		// The Scout equipped from the drone window, a raid alone (Depot; one fight of its three a day for both checks): the mode
		// sets its HUD up for the raid (EventConst.ShowFightMode, the HUD's EvFightModeType: UIFightEvent.RaidInitUIByMode),
		// the RaidTri3 level, cave and boss timer rows hidden; the player is born in its god time (ModeEvent.GodTimeStart,
		// EvtType.AddGodTime: GOD_TIME, InternalEvent.Trig_God), which its bar (FightSubUIManager) ends two seconds later
		// (WHO_UR_DADDY, the mode's GodTimeFinish: GOD_TIME_End); the client tells the room server both (Sync_ReplaceEvent), which
		// takes no monster's touch in between: the first that lands takes one charge (25) off the hp it holds, the client's own
		// that its birth sent it (Sync_Reborn: the Scout's hp added, 104 at its first level). The boss made shows its panel (EventConst.LoadRaidBossHpUI,
		// the HUD's BossIniting). The drone's reborn lists its active skill, the Scout's Shield (uavskilldata type 1), to the
		// HUD's drone skill button (EventHold.ReceiveVUSkillList, heard as 168), whose press hands the skill to the drone
		// (169, UavFightComponent): beside the player (within its useSkillRange) the drone uses it (its clip Skill2, whose
		// Trigger1 ends it). The player standing still, the drone downs both golems (each charged to its own side of the
		// player, the boss's body in no shot's way) and the raid is won; the chests closed, the result leads back to the raids.
		[Fact]
		public void ARaidsHudGodTimeAndTheDronesShieldButton()
		{
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/BarPanel/Grid/UAVButton").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinUAV) != null), "the drone window is not shown");
			Transform uav = GameStart.Shown(HudType.WinUAV).transform;
			UIUAVItem scout = null;
			Assert.True(Until(() => (scout = Array.Find(uav.GetComponentsInChildren<UIUAVItem>(), i => i.data.ServerId == 9100)) != null), "the Scout is not listed");
			GameStart.Press(scout.transform.Find("UavBtn").gameObject);
			GameStart.Press(uav.Find("Info/EquipBtn").gameObject);
			Assert.True(Until(() => uav.Find("EquipPanel") != null && uav.Find("EquipPanel").gameObject.activeSelf), "the equip panel is not shown");
			GameStart.Press(uav.Find("EquipPanel/Groups/1").gameObject);
			GameStart.Press(uav.Find("EquipPanel/ConfirmBtn").gameObject);
			Assert.True(Until(() => GameStart.Game.Account.Loadouts[0][6] == 9100), "the Scout is not equipped");
			RoomsTests.BackToMenu();
			StartTheDepotRaidAlone();
			UavController[] drones = null;
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && PhotonTool.roundState == RoundState.Playing
				&& (drones = UnityEngine.Object.FindObjectsOfType<UavController>()).Length == 1, 8000), "the raid is not played with the drone");
			Fighting.FightPlayerData self = Fighting.FightPlayerDataManager.Inst.GetSelf();
			FightSubUIManager godBar = UnityEngine.Object.FindObjectOfType<FightSubUIManager>();
			Assert.True(self.god && godBar.bartext.isVisible, "the player is not born in its god time");
			Assert.True(Until(() => !self.god), "the god time does not end");
			Assert.False(godBar.bartext.isVisible, "the god time's bar stays");
			Assert.True(self.maxHp > 100, "the drone's hp is not added");
			Assert.True(Until(() => self.curHp < self.maxHp), "no monster's touch lands after the god time: the round " + PhotonTool.roundState
				+ ", the monsters down " + Array.FindAll(UnityEngine.Object.FindObjectsOfType<RaidMonController>(), m => m.IsDie()).Length + ", the god " + self.god);
			Assert.Equal(self.maxHp - 25, self.curHp);
			Transform hud = UIFightModeRaid.Inst.transform;
			Assert.False(hud.Find("LevelInfo").gameObject.activeSelf || hud.Find("CaveTip").gameObject.activeSelf || hud.Find("BossCD").gameObject.activeSelf, "the HUD is not set up for the raid");
			Assert.True(Until(() => hud.Find("BossInfo").gameObject.activeSelf), "the boss's panel is not shown");
			Assert.Equal("Golem", hud.Find("BossInfo/Name").GetComponent<UILabel>().text);
			Assert.Equal(1f, hud.Find("BossInfo/Hp").GetComponent<UISlider>().value);
			Transform button = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)/PartSkillBtnController");
			Assert.True(Until(() => button.GetComponentInParent<UIFightController>().skillcontroller.CurSkillId == 902, 1000), "the drone's Shield is not on its button");
			Assert.Equal("uavskilldata_spriteid1", button.Find("iconSkill").GetComponent<UISprite>().spriteName);
			GameStart.Press(button.Find("iconSkill").gameObject);
			Assert.Equal(902, drones[0].sync.CurSkill.SkillData.id);
			Assert.True(Until(() => drones[0].anim._animator.GetCurrentAnimatorStateInfo(0).IsName("Skill2"), 100), "the drone does not play the Shield");
			Assert.True(Until(() => drones[0].sync.CurSkill == null || drones[0].sync.CurSkill.SkillData.id != 902, 200), "the drone's Shield does not end");
			Assert.True(Until(() => PhotonTool.roundState == RoundState.TotalEnded, 3000), "the drone does not down both golems");
			Assert.True(GameProData.Inst().raidDataManager.raidIsSuccess, "the raid is not won");
			UIBaseWindow chests = null;
			Assert.True(Until(() => (chests = GameStart.Shown(HudType.WinRaidTC)) != null, 6000), "the chests are not shown after the win");
			GameStart.Press(chests.transform.Find("BtnExit").gameObject);
			Assert.True(Until(() => UIFightBatlleReport.Inst is UIFightBatllePveReport && UIFightBatlleReport.Inst.gameObject.activeInHierarchy, 500), "the raid's result is not shown");
			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.winCreateRoomRaid) != null, 8000), "the raids are not shown again");
			RoomsTests.BackToMenu();
			WarehouseTests.TakeOffDrones();
		}

		// The monsters' animators hear the fight's animation events by AnimaName's numbers: walking to the player
		// (PatrolBase's run, 2005) their Speed is 2; one shot dead (PveAIBase.Die, 2009) gets its Death trigger; the other,
		// stopped in reach (PatrolMoveState's idle, 2006, and its strike), is at Speed 0 until shot dead too.
		[Fact]
		public void PveMonstersAnimatorsShowTheirWalkAndDeath()
		{
			EnterThePveMap();
			List<PveAIBase> monsters = new List<PveAIBase>(PveAIManager.Instance.GetTeamList(FightTeam.TeamB));
			Assert.True(Until(() => monsters.TrueForAll(m => m.AnimaCtrl._animator.GetInteger("Speed") == 2), 300), "the monsters walk without their walk");
			ShootDead(monsters[0]);
			Assert.True(monsters[0].AnimaCtrl._animator.GetBool("Death"), "the monster dead gets no death trigger");
			Assert.True(Until(() => monsters[1].AnimaCtrl._animator.GetInteger("Speed") == 0, 3000), "the monster in reach keeps its walk");
			ShootDead(monsters[1]);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy, 3000), "the fight's result is not shown");
			BackToTheMenu();
		}

		// The player turned to the monster (it may walk) and the fire button held, again, until it dies.
		static void ShootDead(PveAIBase monster)
		{
			for (int i = 0; i < 10 && !monster.IsDie(); i++)
			{
				FightInputsTests.TurnTo(monster.transform.position);
				FightInputsTests.HoldFire(monster.IsDie, 1);
			}
			Assert.True(monster.IsDie(), "monster " + monster.name + " does not die: " + monster.FightData.curHp);
		}
	}
}
