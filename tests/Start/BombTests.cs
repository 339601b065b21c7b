// The bomb mode from a room (modes 4101, Trb): the room's start picks CombatModeTRB with its HUD; the player defends (the
// host's side; the wait room refuses a start with one side empty). Another player's client, the attacker, is handed the
// bomb by the room server and plants it at the level's site (BombSiteA); the player walks there (the HUD's joystick),
// the HUD's defuse button shows and, held for the mode's defuse time, defuses it: the room server ends the fight as the
// defenders' win, the result is shown and its return goes back to the main menu. The player attacks when swapped to the
// other account's side with the sides' balance off (6133), the other account joining on the side left empty (the start's
// peer): the room server hands the player the bomb and its hold of the plant button plants it. The bomb left planted
// explodes and kills the defender; a side all dead loses. The planted bomb's prompt shows on the HUD until the round ends.
using System;
using Combat;
using Combat.Controller;
using Combat.Enum;
using Combat.Game;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;
using static Tests.Start.RoomsTests;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class BombTests
	{
		const string CreateRoom = "UIRoot/UINormalWindowRoot/winCreateRoom_v1/";
		const string WaitRoom = "UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/";

		public BombTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		// The HUD's joystick pushed forward (way 1) or back (-1) until seen holds, as the start's drag from it.
		static bool Walk(float way, Func<bool> seen)
		{
			Vector2 joystick = ModeNotify.BroadcastmsgFun<Vector3>(ModeEvent.GetMoveAnchor);
			return FightInputsTests.Finger(joystick + new Vector2(0f, way * 60f), joystick + new Vector2(0f, way * 240f), seen, 600);
		}

		// The player defends in a new bomb room against Cid, who carries the bomb once the round starts.
		static Peer DefendAgainstCid()
		{
			Until(() => false, 500);
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
			GameStart.Press(Array.Find(At(CreateRoom + "ModeList").GetComponentsInChildren<WinRoomCell>(), c => c.Mode != null && c.Mode.id == 4101).gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Maps/Grid/1") != null && GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Maps/Grid/1").gameObject.activeInHierarchy), "the bomb mode's maps are not offered");
			Tap(CreateRoom + "Maps/Grid/1");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			Assert.Equal("Rounds won: 1", At(WaitRoom + "MapInfo/SucceedSingle").GetComponent<UILabel>().text);
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.IsType<CombatModeTRB>(CombatManager.Inst.mode);
			Assert.True(Until(() => CombatTool.first != null, 3000), "the player is not born");
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.selfTeam);
			Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB, 1);
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && PhotonTool.round.c4Owner == cid.ID, 3000), "the attacker carries no bomb: " + PhotonTool.round.c4Owner);
			return cid;
		}

		// The player leaves the ended fight through its result's return.
		static void Return(Peer cid)
		{
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			BackFromFight();
			Assert.Equal(0, GameStart.Game.Account.RoomId);
			cid.Leave();
		}

		[Fact]
		public void TheDefenderDefusesTheBombPlantedByTheAttacker()
		{
			// Cid, the attacker, plants the bomb at the level's site.
			Peer cid = DefendAgainstCid();
			FightController me = (FightController)CombatTool.first;
			cid.Plant();
			Assert.True(Until(() => PhotonTool.round.C4InstallArea == 1, 200), "the bomb is not planted");

			// The player walks to the site ahead: the HUD's defuse button shows, and held it defuses the bomb: the defenders win.
			GameObject button = ((UIFightModeTRB)PhotonTool.pvp.uimode).indisbomb.root;
			Assert.False(button.activeInHierarchy);
			Assert.True(Until(() => me.motor.grounded, 1000), "the player is not on the ground");
			float ground = me.transform.position.y;
			Assert.True(Walk(1f, () => button.activeInHierarchy), "the defuse button is not shown: " + me.transform.position);
			// On to the site's middle: the player stands on the ground there (a trigger, the HUD's buttons' too, holds no one).
			Assert.True(Walk(1f, () => me.transform.position.z > 0f), "the player does not reach the site's middle: " + me.transform.position);
			Until(() => false, 10);
			Assert.True(Math.Abs(me.transform.position.y - ground) < 0.05f && button.activeInHierarchy, "the player does not stand on the ground in the site: " + me.transform.position);
			// The fight's list open (from the mode's progress bar, its colliders at the world's origin too): still on the ground.
			Transform hud = GameStart.Shown(HudType.winFightUIManage).transform;
			GameStart.Press(hud.Find("UIFightModeTRB(Clone)/FightProgress").gameObject);
			Transform list = hud.Find("UIFightModeTRB(Clone)/UIFightBatlleInfo(Clone)");
			Assert.True(list != null && list.gameObject.activeInHierarchy, "the fight's list is not shown");
			Until(() => false, 10);
			Assert.True(Math.Abs(me.transform.position.y - ground) < 0.05f, "the player does not stand on the ground with the fight's list open: " + me.transform.position);
			GameStart.Press(list.Find("ReturnGameButton").gameObject);
			Touches.Down(button);
			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish, 3000), "the bomb is not defused: " + PhotonTool.roundState);
			Touches.Up(button);
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
			// The round won counts for the defenders (the HUD's and the result's score), no kill made.
			Assert.Equal(new[] { 1, 0 }, new[] { PhotonTool.round.aTeamNum, PhotonTool.round.bTeamNum });
			// The game server's report of the fight (2026) comes on its own connection, after the room's end.
			Assert.True(Until(() => GameStaticData.PVPIsWin), "the fight is not reported won");
			Return(cid);
		}

		// Left planted, the bomb explodes at its fuse's end and its kill takes the defender: the attackers win.
		[Fact]
		public void TheBombLeftPlantedKillsTheDefender()
		{
			Peer cid = DefendAgainstCid();
			Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetSelf();
			cid.Plant();
			DateTime planted = DateTime.UtcNow;
			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish, 100000), "the bomb does not explode");
			Assert.True(DateTime.UtcNow - planted > TimeSpan.FromSeconds(39), "the fight ends before the bomb's fuse");
			Assert.True(mine.isDead, "the explosion does not kill the defender");
			Assert.Equal(FightTeam.TeamB, PhotonTool.round.winTeam);
			Return(cid);
		}

		// The attacker's hit kills the only defender before any plant: a side all dead, the attackers win.
		[Fact]
		public void ASideAllDeadLosesTheRound()
		{
			Peer cid = DefendAgainstCid();
			FightController me = (FightController)CombatTool.first;
			cid.Client.RPC(me.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, new object[] { 100, 0, 0, 0, false, 0, -1, me.ID, -1, (byte)0, (byte)0, 0, DeadType.Normal, false });
			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish, 100), "a side all dead does not end the fight");
			Assert.Equal(FightTeam.TeamB, PhotonTool.round.winTeam);
			Assert.False(GameStaticData.PVPIsWin);
			Return(cid);
		}

		// Planted, the bomb's prompt (its icon's colour by the fuse's time left) shows until the round ends: here the defender
		// killed by the attacker, the attackers' win.
		[Fact]
		public void ThePlantedBombsPromptShowsUntilTheRoundEnds()
		{
			Peer cid = DefendAgainstCid();
			UIFightModeTRB hud = (UIFightModeTRB)PhotonTool.pvp.uimode;
			Transform prompt = hud.Prompt.Lbl.transform;
			Assert.True(prompt.localPosition.x > 9000, "the bomb's prompt shows before the plant");
			cid.Plant();
			// (the bomb's icon timer shows it on the clock)
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return prompt.localPosition == Vector3.zero; }, 300), "the bomb's prompt is not shown");
			Assert.Equal("Find the bomb", hud.Prompt.Lbl.text);
			Assert.Equal("batt_6_icon_c4_green", hud.Prompt.C4Icon.spriteName);
			// (Cid's client shoots the defender out of its god time)
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return !Fighting.FightPlayerDataManager.Inst.GetSelf().god; }, 300), "the defender stays in its god time");
			Assert.True(cid.Hit(100), "the attacker's hit does not kill the defender: god on his side " + cid.PlayerGod + ", hp " + Fighting.FightPlayerDataManager.Inst.GetSelf().curHp);
			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish, 300), "the fight does not end");
			Assert.Equal(FightTeam.TeamB, PhotonTool.round.winTeam);
			Assert.True(prompt.localPosition.x > 9000, "the bomb's prompt still shows");
			Return(cid);
		}

		[Fact]
		public void TheAttackerPlantsTheBomb()
		{
			// Straight after another match's return the menu's first tap opens nothing: a moment's pause.
			Until(() => false, 500);
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
			GameStart.Press(Array.Find(At(CreateRoom + "ModeList").GetComponentsInChildren<WinRoomCell>(), c => c.Mode != null && c.Mode.id == 4101).gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Maps/Grid/1") != null && GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Maps/Grid/1").gameObject.activeInHierarchy), "the bomb mode's maps are not offered");
			Tap(CreateRoom + "Maps/Grid/1");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");

			// The player swaps to the attackers' side, where the other account is: with the sides' balance on the start is
			// refused, off it starts.
			Tap(WaitRoom + "Buttons/BtnChangeTroops");
			Assert.True(Until(() => GameProData.Inst().playerDataList.TrueForAll(p => p.troops == 2)), "the swap of side is not done");
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.NotEqual("CombatScene", Application.loadedLevelName);
			Tap(WaitRoom + "HomeownersClickPart/Balance");
			Assert.True(Until(() => GameProData.Inst().curSelectRoom.isBalance == 0), "the balance is still on");
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.True(Until(() => CombatTool.first != null, 3000), "the player is not born");
			Assert.Equal(FightTeam.TeamB, PhotonTool.round.selfTeam);
			FightController me = (FightController)CombatTool.first;

			// The room's other account joins as the start's peer does, on the side left empty: the round starts and the
			// player carries the bomb; at the site, the HUD's plant button held for the mode's time plants it, and the
			// room server tells all.
			Peer cid = Peer.JoinOther();
			Assert.Equal(FightTeam.TeamA, cid.Team);
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && PhotonTool.round.c4Owner == PhotonNetwork.player.ID, 3000), "the player carries no bomb: " + PhotonTool.round.c4Owner);
			GameObject button = ((UIFightModeTRB)PhotonTool.pvp.uimode).indisbomb.root;
			Assert.False(button.activeInHierarchy);
			// The site is behind the attackers' spawn: the player walks back to it.
			Assert.True(Until(() => me.motor.grounded, 1000), "the player is not on the ground");
			Assert.True(Walk(-1f, () => button.activeInHierarchy), "the plant button is not shown: " + me.transform.position);
			// The site is taken only when the player enters it with the bomb in hand, which the button's press takes out:
			// pressed and let go, the player steps out and in again.
			Touches.Down(button);
			Until(() => false, 5);
			Touches.Up(button);
			Assert.Equal(BattleNormalConst.C4BurstID, CombatTool.firstCache.curWponSID);
			Assert.True(Until(() => me.skinMgr.GetCurWeapon() != null && me.skinMgr.GetCurWeapon().name == "wpon_c4_f", 100), "the bomb's view is not in hand");
			Assert.True(Walk(1f, () => !button.activeInHierarchy), "the plant button is still shown");
			Assert.True(Walk(-1f, () => button.activeInHierarchy), "the plant button is not shown again");
			Touches.Down(button);
			Assert.True(Until(() => PhotonTool.round.C4InstallArea == 1, 3000), "the bomb is not planted: " + PhotonTool.round.C4InstallArea);
			Touches.Up(button);
			Assert.Equal(-1, PhotonTool.round.c4Owner);
			Assert.True(Until(() => me.skinMgr.GetCurWeapon() != null && me.skinMgr.GetCurWeapon().name == "wpon_m4_f", 100), "the rifle's view is not in hand again");
			// The planted bomb lies on the floor at the player's feet, where it was planted, for seconds of the game's clock.
			Transform c4 = GameObject.Find("c4_t(Clone)").transform;
			float plantedAt = Time.time;
			Until(() => Time.time - plantedAt > 3f || Math.Abs(c4.position.y - me.transform.position.y) > 0.1f, 100000);
			Assert.True(Math.Abs(c4.position.y - me.transform.position.y) <= 0.1f, "the planted bomb does not lie on the floor: " + c4.position + ", the player at " + me.transform.position);

			// The peer defuses it: its 109 reaches the player's client as the client's code reads it (the state in an array),
			// the defenders win; the result's return goes back to the main menu.
			object[] heard = null;
			Callback<object[]> defused = d => heard = d;
			FightEventManager.Instance.AddListener((byte)PhotonNetS.SetBoomState, defused);
			cid.Defuse();
			Assert.True(Until(() => heard != null, 300), "the defuse does not reach the player's client");
			FightEventManager.Instance.ReleaseListener((byte)PhotonNetS.SetBoomState, defused);
			Assert.Equal((object)(byte)NormalEnumClass.BoomState.BS_REMOVED, heard[0]);
			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish, 3000), "the fight does not end: " + PhotonTool.roundState);
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
			Assert.False(GameStaticData.PVPIsWin);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			BackFromFight();
			cid.Leave();
		}
	}
}

