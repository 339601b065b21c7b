// The battle jobs from the main menu the shared start reached: a bot map started as the code starts it without a room
// (ConnectMenu.Invoke_StarAIMap, the single-mission window's call) loads the loading level, then the map's level with
// its content, where the scene's CombatManager picks the bot mode, the player's own fighter is first-person with the
// loadout picked for the mode (as the lobby's windows pick it) in hand, standing on the ground, its rifle's
// first-person view loaded, and the fight HUD shows, with the map's bots (BOTManager.Model) on the other team, armed
// and with their bodies to hit; back through BattleToMainMenu to the main menu. A match fought: the player turned to
// the bot (the look's touch angles, as a drag sets them) holds the HUD's fire button; the rifle's shots lower the bot's
// HP, the kill counts (reported to the game server) and ends the round by the map's clearance (one kill), the result
// window lists the player's 1/0 and its return leads back to the menu with the mission's rewards in the bag and the top
// bar; on a map of two kills the bot killed once comes back with its HP whole while the round goes on, and its shots
// kill the player, whose HUD hides its controls until the mode brings the player back. The mission's end as the bot
// mode's GameOver sends it (NetSendSingleMissionComplete): the game server pays the mission's rewards into the bag and
// the gold in the top bar; an unknown mission pays nothing.
using System;
using System.Threading;
using Combat;
using Combat.Controller;
using Combat.Controller.Behaviour;
using Combat.Enum;
using Combat.Game;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class BattleTests
	{
		public BattleTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		[Fact]
		public void ABotMapLoadsItsLevelWithTheBotModeAndComesBackToTheMenu()
		{
			Aimap map = XmlsManager.Inst.aimap.getDataById(2001);
			Assert.True(GameStart.InMainMenu(), "not in the menu: " + Application.loadedLevelName);
			GameProData.Inst().equipList.BattleSelectWeaponByMode(XmlsManager.Inst.modes.getDataById(map.modes.ToString()).weapons);
			GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarAIMap(map);
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal("Bot", PhotonTool.lastRoomData.gameMode);
			Assert.IsType<CombatModeBOT>(CombatManager.Inst.mode);
			Assert.Equal(4, GameObject.Find("RoomSpawnPoints").GetComponentsInChildren<BattleSpawnPoint>().Length);
			Assert.True(Until(() => GameStart.Shown(HudType.winFightUIManage) != null, 3000), "the fight HUD is not shown");
			Assert.IsType<CombatBehaviourFirst>(((FightController)CombatTool.first).current);
			Assert.NotNull(CombatTool.firstCache.curWeaponItem);
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.GetComponent<CharacterController>().isGrounded, 2000), "the player does not stand on the ground: " + player.transform.position);
			// The birth's camera (ChangeCamera) is the aim's, and the birth closes the loading screen.
			Assert.Same(player.look.scenecamera, CombatManager.Inst.other._Camera);
			Assert.False(LoadingScenceProgressManager.Inst.gameObject.activeSelf, "the loading screen stays over the fight");
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle's first-person view is not loaded");
			Assert.True(Until(() => BOTManager.Instance != null && BOTManager.Instance.TeamBList != null && BOTManager.Instance.TeamBList.Count == map.player - 1, 2000), "the map's bot is not made");
			BOTBase bot = BOTManager.Instance.TeamBList[0];
			Assert.Equal(1010101, bot.WponCtrl.WeaponId);
			Assert.NotEmpty(bot.GetComponentsInChildren<Collider>());

			CombatManager.LeftRoom();
			BackToMenu();
		}

		[Fact]
		public void AMissionCompletedPaysItsRewardsIntoTheBagAndTheTopBar()
		{
			int gold = GameProData.Inst().player.me.gameGold;
			CsItemData had = ServerItemData.Inst().GetPropItemData(2001);
			int medals = had != null ? had.Num : 0;
			new NetSendSingleMissionComplete(2999);
			Until(() => false, 500);
			Assert.Equal(gold, GameProData.Inst().player.me.gameGold);

			new NetSendSingleMissionComplete(2001);
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold + 50, 3000), "the mission's gold is not paid");
			Assert.Equal(medals + 2, ServerItemData.Inst().GetPropItemData(2001).Num);
			UILabel shown = GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/RightTop/Gold/Label").GetComponent<UILabel>();
			Assert.True(Until(() => shown.text == (gold + 50).ToString(), 2000), "the top bar shows " + shown.text);

			// Each mission pays by its aimap row: 2002 its 30 gold.
			new NetSendSingleMissionComplete(2002);
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold + 80, 3000), "the mission's gold is not paid");
		}

		[Fact]
		public void ABotMatchIsFoughtToItsResultAndItsRewardsReachTheBag()
		{
			int gold = GameProData.Inst().player.me.gameGold;
			CsItemData had = ServerItemData.Inst().GetPropItemData(2001);
			int medals = had != null ? had.Num : 0;
			int kills;
			GameStart.Game.Account.MissionKills.TryGetValue(2001, out kills);
			BOTBase bot = StartBotMapAndFireAtTheBot(2001);
			Assert.True(Until(() => bot.FightData.curHp < 1000, 200), "a hit does not lower the bot's HP");
			Assert.True(Until(() => PhotonTool.roundState == RoundState.TotalEnded, 600), "the kill does not end the round: HP " + bot.FightData.curHp);
			HoldFire(false);
			Assert.Equal(1, BOTManager.Instance.MainRoleData.killNum);
			Assert.True(Until(() => GameStart.Game.Account.MissionKills[2001] == kills + 1, 300), "the kill is not reported to the game server");
			UIFightBatlleReport report = null;
			Assert.True(Until(() => (report = UIFightBatlleReport.Inst) != null && report.transform.localPosition == Vector3.zero, 300), "the result is not shown");
			Assert.Equal("[89ccfb]1/0[-]", report.transform.Find("List/Grid/1/Left/Result").GetComponent<UILabel>().text);
			// The player's rank and the next one, by the levelup rows of the player's level.
			Assert.NotEqual(report.transform.Find("Exp/CurRankLabel").GetComponent<UILabel>().text, report.transform.Find("Exp/NextRankLabel").GetComponent<UILabel>().text);

			UICamera.Click(report.transform.Find("ReturnGameButton").gameObject);
			BackToMenu();
			Assert.Equal(gold + 50, GameProData.Inst().player.me.gameGold);
			Assert.Equal(medals + 2, ServerItemData.Inst().GetPropItemData(2001).Num);
			UILabel shown = GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/RightTop/Gold/Label").GetComponent<UILabel>();
			Assert.Equal((gold + 50).ToString(), shown.text);
		}

		[Fact]
		public void OnAMapOfTwoKillsTheKilledBotAndTheKilledPlayerComeBackWhileTheRoundGoesOn()
		{
			BOTBase bot = StartBotMapAndFireAtTheBot(2002);
			Assert.True(Until(() => bot.FightData.curHp == 0, 600), "the bot is not killed: HP " + bot.FightData.curHp);
			HoldFire(false);
			Assert.Equal(1, BOTManager.Instance.MainRoleData.killNum);
			Assert.True(Until(() => bot.FightData.curHp == 1000, 600), "the bot does not come back");
			Assert.Equal(RoundState.Playing, PhotonTool.roundState);
			Fighting.FightPlayerData me = Fighting.FightPlayerDataManager.Inst.GetPlayer(-1);
			int hp = me.curHp;
			Assert.True(Until(() => me.curHp < hp, 1500), "the bot's shots do not hurt the player");
			Assert.True(Until(() => me.isDead, 3000), "the player is not killed: HP " + me.curHp);
			Assert.Equal(UIPVPController.State.PLAYER_DIE, PhotonTool.pvp.GetCurState());
			// (the mode brings the player back on the clock)
			Assert.True(Until(() => { Thread.Sleep(10); return !me.isDead && me.curHp == hp; }, 1500), "the player does not come back");
			Assert.Equal(UIPVPController.State.CAN_CTRL, PhotonTool.pvp.GetCurState());
			Assert.Equal(RoundState.Playing, PhotonTool.roundState);

			CombatManager.LeftRoom();
			BackToMenu();
		}

		// The rifle fires by its fspeed, the milliseconds between shots (equipattribute: the M4's 100, ten a second): held a
		// second, turned away from the bot, it spends 8 to 11 of its clip's 30 rounds (a shot each third or fourth of the
		// 30 frames), as the HUD's ammo shows.
		[Fact]
		public void TheRifleHeldASecondFiresAboutTenRounds()
		{
			StartBotMapAndFireAtTheBot(2001, 180f);
			Until(() => false, 30);
			HoldFire(false);
			string ammo = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)/ChangeGun/BtnCurGun/BigNum").GetComponent<UILabel>().text;
			Assert.InRange(int.Parse(ammo.Replace("[ffde00]", "").Replace("[-]", "")), 19, 22);
			CombatManager.LeftRoom();
			BackToMenu();
		}

		// Starts the bot map as the first test does, waits for the round to be played, turns the player to the bot's head
		// (or that many degrees away) and holds the HUD's fire button.
		static BOTBase StartBotMapAndFireAtTheBot(int id, float away = 0f)
		{
			Aimap map = XmlsManager.Inst.aimap.getDataById(id);
			GameProData.Inst().equipList.BattleSelectWeaponByMode(XmlsManager.Inst.modes.getDataById(map.modes.ToString()).weapons);
			GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarAIMap(map);
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && PhotonTool.roundState == RoundState.Playing && BOTManager.Instance != null
				&& BOTManager.Instance.TeamBList.Count == 1 && GameStart.Shown(HudType.winFightUIManage) != null, 8000), "the round is not played");
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			BOTBase bot = BOTManager.Instance.TeamBList[0];
			Vector3 to = bot.transform.position - player.transform.position;
			player.recoil.rotate.touchEuler = new Vector3(0f, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg + away, 0f);
			Until(() => false, 5);
			HoldFire(true);
			return bot;
		}

		// Back from a map the lobby's return shows the mode and map window alone; the top bar's Return leaves it for the
		// main menu, as the player does.
		static void BackToMenu()
		{
			BackFromFight();
		}

		static void HoldFire(bool press)
		{
			Transform fire = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)/Part-Controller/BtnShoot");
			UICamera.Notify(fire.gameObject, "OnPress", press);
		}
	}
}
