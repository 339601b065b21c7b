// A team deathmatch from a room, against another player's client: the wait room's start loads the map level, where the
// room's mode (Ath) picks CombatModeAth and the player enters the room server's fight and is born. The room's other
// account (Cid, the other side) joins the room server's room as a client does: it enters the fight, gets ready, and its
// player is made here from its instantiation, reborn and weapon RPCs, the room server starting the round. Its hit
// lowers the player's hp, its next kills the player (seen in the third person), whom the mode brings back while the
// round goes on; the player's shots from the HUD's fire button kill it, which counts for the player's side by the
// mode's rules, and the player's kill report ends the fight (the mode's kills reached): won, the fight's gold paid (and
// kept in the account's file) and its experience (the top bar's), the result lists both sides (the player's level, the
// gold, the experience); its return button goes back through BattleToMainMenu to the main menu, the room closed (not the
// wait room again), and my profile's records hold the fight and the task window its kill, which finishes the growth
// chapter, whose prize is claimed once.
using System;
using Combat;
using Combat.Controller;
using Combat.Enum;
using Combat.Game;
using CSUI.Core;
using FightPlayerData = Fighting.FightPlayerData;
using FightPlayerDataManager = Fighting.FightPlayerDataManager;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;
using static Tests.Start.RoomsTests;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class MatchTests
	{
		const string CreateRoom = "UIRoot/UINormalWindowRoot/winCreateRoom_v1/";
		const string WaitRoom = "UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/";

		public MatchTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		[Fact]
		public void ATeamDeathmatchAgainstAnotherPlayerIsWonByTheKillsItNeeds()
		{
			int kills = 0, deaths = 0;
			foreach (int[] record in GameStart.Game.Account.FightRecords)
			{
				kills += record[1];
				deaths += record[5];
			}
			int killTask = GameStart.Game.Account.TaskProgress[5002];
			int headTask;
			GameStart.Game.Account.TaskProgress.TryGetValue(5008, out headTask);
			// One kill short of the growth chapter's weekly ten (the team battles' weekly record).
			GameStart.Game.Account.WeekRecords[201][0] = 9;
			RoomsTests.OpenCreateRoom();
			Tap(CreateRoom + "Maps/Grid/1");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			// The wait room's picker names the mode's kills to win (modes.xml's parameter).
			Assert.Equal("Kills to win: 1", At(WaitRoom + "MapInfo/Succeeds/List").GetComponent<UIPopupList_ND>().value);
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.IsType<CombatModeAth>(CombatManager.Inst.mode);
			Assert.True(Until(() => CombatTool.first != null, 3000), "the player is not born");
			// The loading level's SceneProgressBar cleared the lobby's windows and the birth the loading screen: none stays over the fight.
			Assert.Null(GameStart.Shown(HudType.Hud_TopBar));
			Assert.Null(GameStart.Shown(HudType.winWaitRoom_v1));
			Assert.False(LoadingScenceProgressManager.Inst.gameObject.activeSelf, "the loading screen stays over the fight");
			FightController me = (FightController)CombatTool.first;
			FightPlayerData mine = FightPlayerDataManager.Inst.GetPlayer(me.ID);
			int gold = GameProData.Inst().player.me.gameGold, exp = GameProData.Inst().player.me.exp;

			Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB, 1);
			Assert.Contains(cid.Client.Received, r => (string)r[0] == "Instantiate" && (string)r[1] == "FPSNet");
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && BasicController.Get(cid.ID) != null && !mine.god, 3000), "no round against the other player: " + PhotonTool.roundState);
			Assert.Equal(CtrlMode.Third, ((FightController)BasicController.Get(cid.ID)).ctrlMode);
			Assert.Equal("Cid", FightPlayerDataManager.Inst.GetPlayer(cid.ID).playerName);
			Assert.True(Until(() => ((FightController)BasicController.Get(cid.ID)).skinMgr.GetCurWeapon() != null, 200), "Cid holds no rifle");

			int hp = mine.curHp;
			Assert.False(cid.Hit(30));
			Assert.True(Until(() => mine.curHp == hp - 30, 200), "the hit is not taken: " + mine.curHp);

			Assert.True(Until(() => me.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			// Cid's next hit kills the player, whom the mode brings back while the round goes on (its kill not reported,
			// as Peer.Hit would: the report would end this round of one kill).
			cid.Client.RPC(me.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, Hit(me.ID, 100));
			Assert.True(Until(() => mine.isDead, 200), "the player is not killed: " + mine.curHp);
			// The HUD's kill feed names both, its sides' kills count Cid's, the round time counts down from the mode's 5 minutes.
			Transform hud = GameStart.Shown(HudType.winFightUIManage).transform;
			UILabel sideB = hud.Find("UIFightModeATH(Clone)/FightProgress/RoundInfo/Label-TeamB").GetComponent<UILabel>();
			Assert.True(Until(() => sideB.text == "1", 100), "the HUD counts Cid's side " + sideB.text);
			Assert.Equal("0", hud.Find("UIFightModeATH(Clone)/FightProgress/RoundInfo/Label-TeamA").GetComponent<UILabel>().text);
			Assert.Contains("Cid", hud.Find("UIFightBase(Clone)/WhoKillWho/Kill0/Left").GetComponent<UILabel>().text);
			Assert.Contains("Tester", hud.Find("UIFightBase(Clone)/WhoKillWho/Kill0/Right").GetComponent<UILabel>().text);
			UILabel minutes = hud.Find("UIFightModeATH(Clone)/FightProgress/RoundInfo/Label-RoundTime1").GetComponent<UILabel>();
			// (the mode's timer runs on the clock: a second passes in the frames while the player is down)
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return minutes.text == "04"; }, 200), "the round time stays at " + minutes.text);
			Assert.Equal(CtrlMode.Third, me.ctrlMode);
			Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return !mine.isDead && CombatTool.first != null; }, 1500), "the player is not brought back");
			Assert.Equal(RoundState.Playing, PhotonTool.roundState);
			me = (FightController)CombatTool.first;
			// The player turns to Cid and holds the HUD's fire button until Cid falls: the kill counts for the player's side,
			// and the player's client reports it, which ends the fight.
			FightPlayerData his = FightPlayerDataManager.Inst.GetPlayer(cid.ID);
			FightInputsTests.TurnTo(BasicController.Get(cid.ID).transform.position);
			Assert.True(FightInputsTests.HoldFire(() => his.isDead, 30), "Cid is not killed: " + his.curHp);
			// The HUD's ammo: the rounds the rifle has left in its clip.
			Assert.Equal("[ffde00]" + CombatTool.firstCache.curWeaponItem.curForm.Primary.dyn.cartridge + "[-]", hud.Find("CtrlRoot/UIFightController(Clone)/ChangeGun/BtnCurGun/BigNum").GetComponent<UILabel>().text);
			Assert.NotEqual("[ffde00]30[-]", hud.Find("CtrlRoot/UIFightController(Clone)/ChangeGun/BtnCurGun/BigNum").GetComponent<UILabel>().text);
			Assert.Equal(1, mine.killNum);
			Assert.Equal(1, his.deaths);
			Assert.Equal(new[] { 1, 1 }, new[] { PhotonTool.round.aTeamNum, PhotonTool.round.bTeamNum });

			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish && GameProData.Inst().player.me.gameGold == gold + 11, 1000), "the fight does not end with its gold: " + PhotonTool.roundState);
			// The fight's gold is in the account's file as it is paid (the program closed on the result keeps it).
			Assert.Equal(gold + 11, Servers.Accounts.Load(EngineHost.DataPath, GameStart.Game.Account.Uid).Gold);
			Assert.Equal(RoundState.TotalEnded, PhotonTool.roundState);
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
			Assert.True(GameStaticData.PVPIsWin);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			Transform result = UIFightBatlleReport.Inst.transform;
			Assert.Equal(new[] { "1", "0" }, new[] { result.Find("VS/ATeam").GetComponent<UILabel>().text, result.Find("VS/BTeam").GetComponent<UILabel>().text });
			string rows = string.Join("|", Array.ConvertAll(result.Find("List/Grid").GetComponentsInChildren<UILabel>(), l => l.text));
			Assert.Contains("[f7a0a0]Cid[-]", rows);
			Assert.Contains("[f7a0a0]0/1[-]", rows);
			// The player's row shows its level (the rank the room server keeps from its entry), the fight's gold and experience
			// once each.
			Assert.Contains("[89ccfb]LV." + GameProData.Inst().player.me.level + "[-]", rows);
			Transform rewards = result.Find("WinLost/Rewards");
			Assert.True(Until(() => rewards.childCount > 0), "the fight's rewards are not shown");
			Assert.Equal(2, rewards.childCount);
			Assert.Equal("x11 [0cff00][-]", rewards.Find("RewardItem(Clone)/value").GetComponent<UILabel>().text);

			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			BackFromFight();
			Assert.Equal(HudType.WinMainMenu, UIManager.GetInstance().curShownNormalWindow.GetID);
			// The mode's experience of a win (10) is the top bar's (7492).
			Assert.Equal((exp + 10) + "/" + XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).needexp,
				GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/PlayerInfo/Exp/Label").GetComponent<UILabel>().text);
			Assert.Equal(0, GameStart.Game.Account.RoomId);
			Assert.Null(GameStart.Shown(HudType.winWaitRoom_v1));
			cid.Leave();

			// The fight is written into my records, which my profile's PvP tab shows.
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/PlayerInfo/Head").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winPerInfo) != null), "my profile is not shown");
			Transform profile = GameStart.Shown(HudType.winPerInfo).transform;
			GameStart.Press(profile.Find("Tabs/PerTab").gameObject);
			Assert.True(Until(() => profile.Find("PerArchives/Name").GetComponent<UILabel>().text != ""), "the profile is not filled");
			GameStart.Press(profile.Find("Tabs/PvpTab").gameObject);
			Assert.True(Until(() => profile.Find("SportArchives/Kills").GetComponent<UILabel>().text == (kills + 1) + "/" + (deaths + 1)),
				"kills/deaths: " + profile.Find("SportArchives/Kills").GetComponent<UILabel>().text);
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => UIManager.GetInstance().curShownNormalWindow.GetID == HudType.WinMainMenu), "not back in the menu");

			// The kill moved the daily kill task (its mission row counts kills) once.
			UIBaseWindow tasks = TasksTests.Open("TaskButton", HudType.winTaskPanel);
			Assert.True(Until(() => TasksTests.Row(tasks, 5002) != null), "the daily tasks are not listed");
			Assert.Contains((killTask + 1) + "[-][ffffff]/20", TasksTests.Row(tasks, 5002).ScheduleLbl.text);
			// The shot at the eye's height took Cid's head: the head kill the player's client reports (7555) moved the head kills' task.
			Assert.Contains((headTask + 1) + "[-][ffffff]/5", TasksTests.Row(tasks, 5008).ScheduleLbl.text);
			// It finished the weekly ten: with the growth tasks claimed, the chapter's prize is claimed once, its button gone.
			GameStart.Press(tasks.transform.Find("Tabs/GrowTab").gameObject);
			Assert.True(Until(() => TasksTests.Row(tasks, 5006, "Grow") != null && TasksTests.Row(tasks, 5006, "Grow").PickBtn.activeSelf), "the weekly ten is not claimable");
			GameStart.Press(TasksTests.Row(tasks, 5006, "Grow").PickBtn);
			Assert.Equal("gold x300", Reward());
			if (!GameStart.Game.Account.TasksClaimed.Contains(5003))
			{
				GameStart.Press(TasksTests.Row(tasks, 5003, "Grow").PickBtn);
				Assert.Equal("gold x500", Reward());
			}
			Transform chapter = tasks.transform.Find("Grow/Chapter");
			Assert.True(Until(() => chapter.Find("RewardBtn/Label").GetComponent<UILabel>().text == "Claim"), "the chapter's prize is not offered");
			gold = GameProData.Inst().player.me.gameGold;
			GameStart.Press(chapter.Find("RewardBtn").gameObject);
			Assert.Equal("gold x1000", Reward());
			Assert.True(Until(() => chapter.Find("Complete").gameObject.activeSelf), "the chapter is not shown claimed");
			Assert.False(chapter.Find("RewardBtn").gameObject.activeSelf);
			Assert.Equal(new[] { gold + 1000, gold + 1000 }, new[] { GameProData.Inst().player.me.gameGold, GameStart.Game.Account.Gold });
			TasksTests.Return();
		}

		// The referee finds Ann (20001) in the other accounts' fight and watches it: Ann and Bob's clients join the room
		// server's room and fight; the referee's panel lists them by side and watches the player found, in the third
		// person from a few metres off, its body shown, then through its eyes (the panel's view button), her crosshair red on
		// Bob in her sight; Bob's client leaves and its player goes, her crosshair white again.
		[Fact]
		public void TheRefereeWatchesThePlayerFoundInTheFight()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/JudgeBtn");
			Assert.True(Until(() => GameStart.Shown(HudType.WinJudgeSearch) != null), "the referee's window is not shown");
			const string Judge = "UIRoot/UIPopUpWindowRoot/WinJudgeSearch/";
			At(Judge + "PlayerId").GetComponent<UIInput>().value = "20001";
			Tap(Judge + "BtnPlayer");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null && PhotonTool.pvp != null && PhotonTool.pvp.judge != null, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Peer ann = Peer.Join("Ann", "20001", FightTeam.TeamB, 1);
			Peer bob = Peer.Join("Bob", "20002", FightTeam.TeamA, 2);
			Assert.True(Until(() => CombatViewerManager.Instance.targert != null, 500), "the referee watches nobody");
			Assert.Equal(ann.ID, CombatViewerManager.Instance.targert.ID);
			Assert.Equal(ViewerType.Third, CombatViewerManager.Instance.ViewType);
			Assert.NotNull(((FightController)CombatViewerManager.Instance.targert).skinMgr.GetCurPerson());
			// Its camera stands back: the third distance (3) from the point the third height (0.5) above the player's eyes.
			Combat.Controller.Look.CombatViewer seen = CombatViewerManager.Instance.targert.viewer;
			Assert.True(Until(() => Mathf.Abs(Vector3.Distance(seen.camera.transform.position, seen.target.position + Vector3.up * 0.5f) - 3f) < 0.05f, 30),
				"the referee's camera at " + seen.camera.transform.position + ", the player's eyes at " + seen.target.position);

			GameStart.Press(PhotonTool.pvp.judge.btnChangeView.gameObject);
			Assert.True(Until(() => CombatViewerManager.Instance.ViewType == ViewerType.First, 100), "not through the player's eyes");
			Assert.Equal(CtrlMode.First, ((FightController)CombatViewerManager.Instance.targert).ctrlMode);
			// Bob walks into Ann's sight: her crosshair turns red (once his god time is over).
			Transform eyes = ((FightController)CombatViewerManager.Instance.targert).look.scenecamera.transform;
			Vector3 ahead = eyes.position + eyes.forward * 4f;
			bob.Move(ahead.x, ahead.z);
			Assert.True(Until(() => Crosshair.colorType == CrosshairColorType.Red, 1500), "Bob in sight, the crosshair is " + Crosshair.colorType);

			// Bob's client leaves the room: its player goes with it, and Ann's crosshair, on nothing, is white again.
			int bobs = bob.ID;
			bob.Leave();
			Assert.True(Until(() => BasicController.Get(bobs) == null && PhotonNetwork.playerList.Length == 2, 100), "Bob's player stays");
			Assert.True(Until(() => Crosshair.colorType == CrosshairColorType.White, 10), "on nothing, the crosshair is " + Crosshair.colorType);
			Assert.Contains("Ann", PhotonTool.pvp.judge.itemCenter.txtName.text);
			Assert.Contains("Bob", PhotonTool.pvp.judge.gridLeft.GetComponentInChildren<UIJudgeItem>().txtName.text);

			PhotonNetwork.LeaveRoom();
			CombatManager.LeftRoom();
			BackFromFight(2);
			Combat.Data.JudgePlayer.Inst.mode = Combat.Enum.Judge.None;
			Assert.True(Until(() => GameStart.Game.Account.RoomId == 0), "still in the room");
			ann.Leave();
		}

		// A hit as the shooter's client sends it (CombatTool.Rpc_DoDamage): damage, the target's armour, head shot, form,
		// shooter (the room fills it), target, ...
		static object[] Hit(int target, int damage)
		{
			return new object[] { damage, 0, 0, 0, false, 1010101, -1, target, -1, (byte)0, (byte)0, 0, DeadType.Normal, false };
		}
	}
}
