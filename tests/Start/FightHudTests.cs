// The fight HUD (winFightUIManage) in the bot map, started once for the class as BattleTests starts it: the HUD's
// buttons act on the local player (crouch, jump, the next weapon); the settings over the fight edit the HUD layout,
// which is kept, and leave the match early. In a team deathmatch from a room (as MatchTests starts it, the other side's
// client joining) the grenade button counts the VIP's grenade from the birth, the fight's list from the HUD reports the
// other player once and refuses a kick of the other side without VIP, a tactic sent from the HUD comes back in the
// fight's chat lines, the HUD layout is edited there too, and the settings leave that match early.
using System;
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	public sealed class BotMapFixture : IDisposable
	{
		// The bot map with the fight HUD, its round playing; loaded again where a test has left it.
		public Transform Hud()
		{
			if (Application.loadedLevelName != "CombatScene")
			{
				Aimap map = XmlsManager.Inst.aimap.getDataById(2001);
				GameProData.Inst().equipList.BattleSelectWeaponByMode(XmlsManager.Inst.modes.getDataById(map.modes.ToString()).weapons);
				GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarAIMap(map);
				Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && GameStart.Shown(HudType.winFightUIManage) != null, 8000), "the map is not loaded: " + Application.loadedLevelName);
			}
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing, 5000), "the round does not start");
			return GameStart.Shown(HudType.winFightUIManage).transform;
		}

		public void Dispose()
		{
			if (Application.loadedLevelName == "CombatScene")
			{
				CombatManager.LeftRoom();
				BackFromFight();
			}
		}
	}

	[Collection("MainMenu")]
	public class FightHudTests : IClassFixture<BotMapFixture>
	{
		readonly BotMapFixture m_Map;

		public FightHudTests(MainMenuFixture game, BotMapFixture map)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
			m_Map = map;
		}

		[Fact]
		public void TheHudsButtonsCrouchJumpAndSwitchTheLocalPlayersWeapon()
		{
			Transform hud = m_Map.Hud();
			Transform controls = hud.Find("CtrlRoot/UIFightController(Clone)");
			Assert.True(controls.gameObject.activeInHierarchy, "the controls are not shown at the spawn");
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.motor.grounded, 1000), "the player is not on the ground");

			GameStart.Press(controls.Find("Part-Controller/BtnDun").gameObject);
			Assert.True(player.motor.inputCrouch, "the crouch button does not crouch");
			Assert.Equal("batt_6_icon_man_stand", controls.Find("Part-Controller/BtnDun/Sprite").GetComponent<UISprite>().spriteName);
			Until(() => false, 20);
			GameStart.Press(controls.Find("Part-Controller/BtnJump").gameObject);
			Assert.False(player.motor.inputCrouch, "the jump does not stand the player up");
			float ground = player.transform.position.y, top = ground;
			Until(() => { top = Math.Max(top, player.transform.position.y); return false; }, 30);
			// A jump's height is the character's jump (character.xml) in tenths of a metre: 10, a metre.
			Assert.True(top > ground + 0.8f, "the jump does not lift the player a metre: " + (top - ground));

			// A bot match offers no tactics and no chat bar.
			Assert.False(hud.Find("UIFightBase(Clone)/Part-Tactic/BtnTacticOpen").gameObject.activeSelf);
			Assert.False(hud.Find("UIFightBase(Clone)/Part-Chat").gameObject.activeSelf);

			PlayerWponCache weapons = CombatTool.firstCache;
			int held = weapons.curWponSID;
			GameStart.Press(controls.Find("ChangeGun/BtnGunRight").gameObject);
			Assert.True(Until(() => weapons.curWponSID != held, 200), "the next-weapon button does not switch the weapon");
		}

		// Four lines in the fight's chat feed (its five rows): all four are shown, the oldest on top.
		[Fact]
		public void FourLinesInTheFightsChatAreAllShownInTheirOrder()
		{
			Transform hud = m_Map.Hud();
			UIFightBase fight = hud.Find("UIFightBase(Clone)").GetComponent<UIFightBase>();
			for (int i = 1; i <= 4; i++)
				fight.join.AddText("Line " + i);
			UIFight.Part.PartTextItem[] rows = Array.FindAll(fight.join.items, r => r.transform.localPosition.x < 10000);
			Array.Sort(rows, (a, b) => b.transform.localPosition.y.CompareTo(a.transform.localPosition.y));
			Assert.EndsWith("Line 1, Line 2, Line 3, Line 4", string.Join(", ", Array.ConvertAll(rows, r => r.leftName.text)));
		}

		// A kill between the teams in the fight's feed (the kill event of the fight's damage records): the killer's name in
		// his team's colour on the left, the killed player's name in the other team's colour on the right.
		[Fact]
		public void TheKillFeedShowsEachNameInItsOwnTeamsColour()
		{
			Transform hud = m_Map.Hud();
			UIFightBase fight = hud.Find("UIFightBase(Clone)").GetComponent<UIFightBase>();
			PlayerDMG killer = new PlayerDMG { ownerID = 1, team = FightTeam.TeamA, name = "Tester", wponID = 1010101 };
			PlayerDMG killed = new PlayerDMG { ownerID = 2, team = FightTeam.TeamB, name = "Cid" };
			EventNotify.Broadcastmsg<UIFight.Part.KillInfo>((ushort)UIFight.Event.EventID.KillInfo, UIFight.Part.KillInfo.ToKill(killer, killed));
			UIFight.Part.PartWhoKillWhoItem entry = fight.whokill.items[(fight.whokill.index - 1) % fight.whokill.items.Length];
			Assert.Equal("[F97878]Tester[-]", entry.leftName.text);
			Assert.Equal("[2CA8FF]Cid[-]", entry.rightName.text);
		}

		// The player's drag of a control: one finger down on it, moved by delta.
		static void Drag(GameObject go, Vector2 delta)
		{
			UICamera.MouseOrTouch touch = UICamera.GetTouch(-1);
			touch.pressed = go;
			UICamera.currentTouch = touch;
			UIEventListener.Get(go).onDrag(go, delta);
			touch.pressed = null;
			UICamera.currentTouch = null;
		}

		// The HUD's settings button, as the player taps it: the settings window over the fight.
		static UIBaseWindow OpenSettings(Transform hud)
		{
			GameStart.Press(hud.Find("UIFightBase(Clone)/BtnSetting").gameObject);
			UIBaseWindow setting = GameStart.Shown(HudType.WinSetting);
			Assert.NotNull(setting);
			Until(() => false, 2);
			return setting;
		}

		[Fact]
		public void TheHudLayoutEditedFromTheFightSettingsIsKept()
		{
			Transform hud = m_Map.Hud();
			UIBaseWindow setting = OpenSettings(hud);
			GameStart.Press(setting.transform.Find("Operation/CustomBtn").gameObject);
			Assert.Null(GameStart.Shown(HudType.WinSetting));
			Transform editor = GameObject.Find("winCustomUI").transform.Find("Root/winCustomUI/CustomPVPRoot");
			GameObject shoot = editor.Find("BtnShoot").gameObject;
			Vector3 from = shoot.transform.localPosition;
			Drag(shoot, new Vector2(-60, 40));
			Vector3 moved = shoot.transform.localPosition;
			Assert.NotEqual(from, moved);
			GameStart.Press(editor.Find("Btns").GetChild(0).gameObject);
			Assert.True(Until(() => GameObject.Find("winCustomUI") == null, 10), "the editor stays open after the save");
			Transform button = hud.Find("CtrlRoot/UIFightController(Clone)/Part-Controller/BtnShoot");
			Assert.True(Vector3.Distance(moved, button.localPosition) < 1f, "the HUD's fire button is at " + button.localPosition + ", not " + moved);

			setting = GameStart.Shown(HudType.WinSetting);
			Assert.NotNull(setting);
			Until(() => false, 2);
			GameStart.Press(setting.transform.Find("CloseBtn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinSetting) == null, 10), "the settings do not close");
			Assert.Equal(0f, hud.Find("CtrlRoot").localPosition.x);
			UIFight.UIDefault.ResetLoad(GameProData.Inst().player.me.playerID.ToString());
			Vector3 kept = UIFight.UIDefault.GetLocalPosition("BtnShoot", Vector3.zero);
			Assert.True(Vector3.Distance(moved, kept) < 1f, "the layout file keeps " + kept + ", not " + moved);
		}

		[Fact]
		public void TheHudsSettingsLeaveTheMatchEarlyForTheMainMenu()
		{
			Transform hud = m_Map.Hud();
			UIBaseWindow setting = OpenSettings(hud);
			GameStart.Press(setting.transform.Find("Operation/ExitGameBtn").gameObject);
			Assert.Equal(RoundState.Logout, PhotonTool.roundState);
			BackFromFight();
			Assert.Null(GameStart.Shown(HudType.WinSetting));
		}

		// The text of the tip shown, which the player then closes.
		static string Tip()
		{
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DEFAULT);
			Assert.True(Until(() => tip.win.gameObject.activeInHierarchy, 10), "no tip");
			string text = ((TipDefualt)tip.win).label.text;
			GameStart.Press(((TipDefualt)tip.win).btn);
			return text;
		}

		static void Tap(string path)
		{
			int slash = path.IndexOf('/');
			Transform t = GameObject.Find("/" + path.Substring(0, slash)).transform.Find(path.Substring(slash + 1));
			Assert.True(t != null && t.gameObject.activeInHierarchy, "no shown object at " + path);
			GameStart.Press(t.gameObject);
			Until(() => false, 20);
		}

		// A room's team deathmatch started from the main menu's mode window: its fight HUD.
		static Transform StartTeamDeathmatch(Action inWaitRoom = null)
		{
			// The menu's mode buttons take taps once its panels have started (a frame after it shows).
			Until(() => false, 20);
			const string CreateRoom = "UIRoot/UINormalWindowRoot/winCreateRoom_v1/";
			RoomsTests.OpenCreateRoom();
			Tap(CreateRoom + "Maps/Grid/1");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			if (inWaitRoom != null)
				inWaitRoom();
			Tap("UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && GameStart.Shown(HudType.winFightUIManage) != null && CombatTool.first != null, 8000), "the match is not loaded: " + Application.loadedLevelName);
			return GameStart.Shown(HudType.winFightUIManage).transform;
		}

		[Fact]
		public void InATeamDeathmatchAnotherPlayerIsReportedOnceAndATacticSentComesBackInTheFightsChat()
		{
			m_Map.Dispose();
			// The tactics follow the player's voice setting (another test may have left it off).
			PlayerPrefs.SetInt(SystemSetStaticData.VoicePrefs, 1);
			Transform hud = StartTeamDeathmatch();
			Transform fight = hud.Find("UIFightBase(Clone)");
			// The grenade count from the birth: the loadout's grenade and the VIP's one (vipprivilege's vipgrenades).
			UILabel grenades = hud.Find("CtrlRoot/UIFightController(Clone)/BtnGrenade/Num").GetComponent<UILabel>();
			Assert.True(Until(() => grenades.text != "", 100), "the grenade button shows no count");
			Assert.Equal("1[0cff00]+1[-]", grenades.text);
			RoomPeer cid = RoomPeer.Join(PhotonNetwork.room.name, "Cid", "20003");
			try
			{
				cid.RaiseEvent((byte)Combat.Game.PhotonNetS.EnterBattle, new object[] { (byte)FightTeam.TeamB, "Cid", 0, 1, (byte)0, 0, (byte)0, 0, 0, (byte)0 });
				cid.RaiseEvent((byte)Combat.Game.PhotonNetS.Ready, null);
				Transform spawn = GameObject.Find("RoomSpawnPoints").GetComponentsInChildren<BattleSpawnPoint>()[1].transform;
				int view = cid.Instantiate("FPSNet", spawn.position, spawn.rotation);
				object[] reborn = { spawn.position, spawn.eulerAngles, ((FightController)CombatTool.first).skin.curID, FightTeam.TeamB, 100, 100, 0, new int[3], -1, -1, -1, -1, RebornState.PLAYER_REBORN };
				cid.RPC(view, "Sync_Reborn", PhotonTargets.ReplaceCacheOther, reborn);
				Assert.True(Until(() => BasicController.Get(cid.ID) != null, 3000), "the other player is not born");

				// The fight's list from the mode's progress bar: the other player reported for cheating, once; no kick of
				// the other side without VIP.
				GameStart.Press(hud.Find("UIFightModeATH(Clone)/FightProgress").gameObject);
				Transform list = hud.Find("UIFightModeATH(Clone)/UIFightBatlleInfo(Clone)");
				Assert.True(list != null && list.gameObject.activeInHierarchy, "the fight's list is not shown");
				UIFight.Part.PartFightInfoItem row = Array.Find(list.GetComponentsInChildren<UIFight.Part.PartFightInfoItem>(), r => r.right.lPlayer.text.Contains("Cid"));
				Assert.True(row != null, "the other player is not in the fight's list");
				GameStart.Press(row.right.root);
				GameStart.Press(list.Find("JubaoButton").gameObject);
				Transform report = list.Find("UIFightVotingkicking(Clone)");
				Assert.Contains("Cid", report.Find("PlayerLabel").GetComponent<UILabel>().text);
				GameStart.Press(report.Find("ItemsObject/plug").gameObject);
				GameStart.Press(report.Find("YesButton").gameObject);
				Assert.Equal(LanguageManager.GetText(LanguageKey.WINREPORTKICKMANAGER_1), Tip());
				Assert.True(Until(() => list.Find("UIFightVotingkicking(Clone)") == null, 5), "the report stays open");
				GameStart.Press(list.Find("JubaoButton").gameObject);
				Assert.Equal(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAOMORETIME), Tip());
				GameStart.Press(list.Find("KitButton").gameObject);
				Assert.Equal(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTKICKOTHERTEAM), Tip());
				Assert.Null(list.Find("UIFightVotingkicking(Clone)"));
				GameStart.Press(list.Find("ReturnGameButton").gameObject);
				Assert.False(list.gameObject.activeInHierarchy, "the fight's list stays open");

				Assert.True(fight.Find("Part-Tactic/BtnTacticOpen").gameObject.activeInHierarchy, "the match offers no tactics");
				Assert.False(fight.Find("Part-Tactic/Group").gameObject.activeSelf);
				GameStart.Press(fight.Find("Part-Tactic/BtnTacticOpen").gameObject);
				Assert.True(fight.Find("Part-Tactic/Group").gameObject.activeSelf, "the tactics do not open");
				Assert.Equal("Cover me", fight.Find("Part-Tactic/Group/BtnTactic2/Label").GetComponent<UILabel>().text);
				GameStart.Press(fight.Find("Part-Tactic/Group/BtnTactic2").gameObject);
				Assert.False(fight.Find("Part-Tactic/Group").gameObject.activeSelf);
				UILabel[] lines = fight.Find("Join").GetComponentsInChildren<UILabel>();
				Assert.True(Until(() => Array.Exists(lines, l => l.text.Contains("Tester:Cover me")), 300), "the tactic is not in the fight's chat");

				// The HUD layout editor from the settings in the room's fight; its save gives the controls back.
				GameStart.Press(OpenSettings(hud).transform.Find("Operation/CustomBtn").gameObject);
				Assert.NotNull(GameObject.Find("winCustomUI"));
				GameStart.Press(GameObject.Find("winCustomUI").transform.Find("Root/winCustomUI/CustomPVPRoot/Btns").GetChild(0).gameObject);
				Assert.True(Until(() => GameObject.Find("winCustomUI") == null, 10), "the editor stays open after the save");
				GameStart.Press(GameStart.Shown(HudType.WinSetting).transform.Find("CloseBtn").gameObject);
				Assert.True(Until(() => GameStart.Shown(HudType.WinSetting) == null, 10), "the settings do not close");
				Assert.True(hud.Find("CtrlRoot/UIFightController(Clone)").gameObject.activeInHierarchy, "the controls are gone");
				Assert.Equal(0f, hud.Find("CtrlRoot").localPosition.x);
			}
			finally
			{
				cid.Leave();
				UIBaseWindow setting = OpenSettings(GameStart.Shown(HudType.winFightUIManage).transform);
				GameStart.Press(setting.transform.Find("Operation/ExitGameBtn").gameObject);
				BackFromFight();
			}
		}

		// In a room's team deathmatch the other player's client hurts the player: its shot seen (its upper body's Fire, its
		// tracer), the HUD's hit-direction marker shows and the hurt voice plays (the controller's PlayerSound,
		// EFFECT_HIT_SOUND). Then it kills the player (its kill not reported, which would end this round of one kill): the
		// dead player's motor is off and its weapon hidden (the mode's death broadcasts, CTRL_Die and Trig_SkinInactive);
		// the fight's first kill shows the first blood with the killer's name, and the panel of who killed the player.
		// Brought back, the player shoots the other player: the kill achievement (a head shot), and the player's kill report
		// ends the fight.
		[Fact]
		public void TheFightsBannersShowTheFirstBloodWhoKilledThePlayerAndTheKillAchievement()
		{
			m_Map.Dispose();
			Transform hud = StartTeamDeathmatch();
			Transform banners = hud.Find("UIFightGlobalBroadcast(Clone)");
			Transform killer = hud.Find("UIFightModeATH(Clone)/UIFightSkada(Clone)");
			Transform achieve = hud.Find("UIFightModeATH(Clone)/UIFightAchieve(Clone)");
			Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetSelf();
			Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB, 1);
			try
			{
				FightController me = (FightController)CombatTool.first;
				Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && BasicController.Get(cid.ID) != null && !mine.god, 3000), "no round against the other player");
				// (the kill once the birth's weapon selection has loaded the player's body, which the death shows)
				Assert.True(Until(() => me.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
				Assert.False(banners.Find("itemFirstBlood").GetComponent<UIVisibleCtl>().Showing());
				Assert.True(killer.localPosition.x >= 10000, "the panel of who killed the player shows before a death");
				Transform marker = hud.Find("UIFightBase(Clone)/BeHit");
				Assert.True(marker.localPosition.x >= 10000, "the hit-direction marker shows before a hit");
				Assert.False(cid.Hit(20));
				// (his shot with it: his upper body's Fire and his tracer)
				MonoBehaviour shooter = ((FightController)BasicController.Get(cid.ID)).skinMgr.GetCurPerson();
				Assert.True(Until(() => shooter.GetComponent<Animator>().GetInteger("UpperState") == (int)NewAnimBlend.EUpperState.Fire
					&& Array.Exists(UnityEngine.Object.FindObjectsOfType<Bullet>(), b => b.name == "bullet1"), 100), "Cid's shot is not seen");
				Assert.True(Until(() => marker.localPosition == Vector3.zero, 200), "the hit-direction marker is not shown");
				Assert.Equal("hit_1", me.effect.effectAudio.clip.name);
				cid.Client.RPC(me.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, 100, 0, 0, 0, false, 1010101, -1, me.ID, -1, (byte)0, (byte)0, 0, DeadType.Normal, false);
				Assert.True(Until(() => mine.isDead, 200), "the player is not killed");
				Assert.False(me.motor.enabled, "the dead player's motor is on");
				Assert.False(me.skinMgr.GetCurWeapon().gameObject.activeSelf, "the dead player's weapon is shown");
				Assert.True(banners.Find("itemFirstBlood").GetComponent<UIVisibleCtl>().Showing(), "no first blood");
				Assert.Equal("[f97878]Cid[-]", banners.Find("itemFirstBlood/txt_name").GetComponent<UILabel>().text);
				Assert.True(killer.localPosition.x < 10000, "the panel of who killed the player is not shown");
				Assert.Equal("Cid", killer.Find("Killer/Name").GetComponent<UILabel>().text);
				Assert.Equal("[009cff]M4[-]", killer.Find("Killer/WponName").GetComponent<UILabel>().text);
				Assert.False(achieve.GetComponent<UIVisibleCtl>().Showing());

				Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return CombatTool.first != null && !mine.isDead; }, 1500), "the player is not brought back");
				Fighting.FightPlayerData his = Fighting.FightPlayerDataManager.Inst.GetPlayer(cid.ID);
				FightInputsTests.TurnTo(BasicController.Get(cid.ID).transform.position);
				Assert.True(FightInputsTests.HoldFire(() => his.isDead, 30), "Cid is not killed: " + his.curHp);
				// The kill achievement of the player's first kill, a head shot.
				Assert.True(Until(() => achieve.GetComponent<UIVisibleCtl>().Showing(), 10), "the kill achievement is not shown");
				Assert.Equal("batt_6_kill_shui_1", achieve.Find("Root/Bg").GetComponent<UISprite>().spriteName);
				Assert.Equal(Vector3.zero, achieve.Find("Root/Rifleman").localPosition);

				Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy, 1000), "the fight does not end");
				GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
				BackFromFight();
			}
			finally
			{
				cid.Leave();
			}
		}

		// The host raises the room's kills to win to 20 in the wait room's picker: its first pick after the room's refresh
		// is sent (6163).
		static void TwentyKillsToWin()
		{
			const string Succeeds = "UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/MapInfo/Succeeds/";
			Tap(Succeeds + "List");
			GameStart.Press(GameObject.Find("/UIRoot").transform.Find(Succeeds.Substring(7) + "Drop-down List").GetChild(2).gameObject);
			Assert.True(Until(() => GameProData.Inst().curSelectRoom.succedCount == 20), "the pick is not sent: " + GameProData.Inst().curSelectRoom.succedCount);
		}

		// Kills to win 20: the other player's client kills the player six times in a row, the player brought back and out
		// of its god time between: its streak's banner; the player's kill of it: the streak's end.
		[Fact]
		public void SixKillsInARowShowTheStreakBannerAndTheStreakersDeathItsEnd()
		{
			m_Map.Dispose();
			Transform hud = StartTeamDeathmatch(TwentyKillsToWin);
			Transform banners = hud.Find("UIFightGlobalBroadcast(Clone)");
			Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetSelf();
			Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB, 1);
			try
			{
				for (int kill = 1; kill <= 6; kill++)
				{
					Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return PhotonTool.roundState == RoundState.Playing && CombatTool.first != null
						&& ((FightController)CombatTool.first).skinMgr.GetCurWeapon() != null && !mine.isDead && !mine.god; }, 3000), "the player is still down or in its god time before kill " + kill);
					Assert.False(banners.Find("itemHolyShit").GetComponent<UIVisibleCtl>().Showing(), "a streak banner before kill " + kill);
					Assert.True(cid.Hit(100), "Cid's kill " + kill + " does not kill: the player god on his side " + cid.PlayerGod + ", hp " + mine.curHp);
					Assert.True(Until(() => mine.isDead, 200), "the player is not killed by kill " + kill);
				}
				Assert.True(banners.Find("itemHolyShit").GetComponent<UIVisibleCtl>().Showing(), "no streak banner");
				Assert.Equal("[f97878]Cid[-] is unstoppable", banners.Find("itemHolyShit/txt").GetComponent<UILabel>().text);

				Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return CombatTool.first != null && !mine.isDead; }, 1500), "the player is not brought back");
				Fighting.FightPlayerData his = Fighting.FightPlayerDataManager.Inst.GetPlayer(cid.ID);
				FightInputsTests.TurnTo(BasicController.Get(cid.ID).transform.position);
				Assert.True(FightInputsTests.HoldFire(() => his.isDead, 30), "Cid is not killed: " + his.curHp);
				Assert.True(banners.Find("itemEndHolyShit").GetComponent<UIVisibleCtl>().Showing(), "no end of the streak");
				Assert.Equal("[56c1ff]Tester[-] ended [f97878]Cid[-]'s streak", banners.Find("itemEndHolyShit/txt").GetComponent<UILabel>().text);
			}
			finally
			{
				cid.Leave();
				UIBaseWindow setting = OpenSettings(GameStart.Shown(HudType.winFightUIManage).transform);
				GameStart.Press(setting.transform.Find("Operation/ExitGameBtn").gameObject);
				BackFromFight();
			}
		}

		// Kills to win 20: the other player killed by the player's shots is god on its reborn (its client's Sync_ReplaceEvent),
		// his rifle in hand again (its Sync_SelectWpon), and, once its god time ends (the same, off), walked elsewhere (its
		// realtime stream), the player's shots kill it again.
		[Fact]
		public void TheOtherPlayerRebornIsKilledAgainOnceItsGodTimeEnds()
		{
			m_Map.Dispose();
			StartTeamDeathmatch(TwentyKillsToWin);
			Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetSelf();
			Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB, 1);
			try
			{
				Fighting.FightPlayerData his = Fighting.FightPlayerDataManager.Inst.GetPlayer(cid.ID);
				Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && ((FightController)CombatTool.first).skinMgr.GetCurWeapon() != null
					&& !mine.god && !his.god, 3000), "no round against the other player out of its god time");
				FightInputsTests.TurnTo(BasicController.Get(cid.ID).transform.position);
				Assert.True(FightInputsTests.HoldFire(() => his.isDead, 30), "Cid is not killed: " + his.curHp);
				cid.Reborn();
				Assert.True(Until(() => !his.isDead && his.god, 100), "Cid is not born again in its god time");
				FightController body = (FightController)BasicController.Get(cid.ID);
				Assert.True(Until(() => body.skinMgr.GetCurWeapon() != null && body.skinMgr.GetCurWeapon().gameObject.activeSelf, 300), "Cid's rifle stays hidden after his reborn");
				Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return !his.god; }, 300), "Cid stays invincible");
				// (he walks elsewhere, and is killed there)
				cid.Move(3f, 4f);
				Assert.True(Until(() => { System.Threading.Thread.Sleep(10); return body.blend.walkType == NewAnimBlend.EWalkType.Walk
					&& Vector2.Distance(new Vector2(body.transform.position.x, body.transform.position.z), new Vector2(3f, 4f)) < 0.1f; }, 300), "Cid does not walk there: " + body.transform.position);
				FightInputsTests.TurnTo(body.transform.position);
				Assert.True(FightInputsTests.HoldFire(() => his.isDead, 30), "Cid is not killed again: " + his.curHp);
				Assert.Equal(2, mine.killNum);
			}
			finally
			{
				cid.Leave();
				UIBaseWindow setting = OpenSettings(GameStart.Shown(HudType.winFightUIManage).transform);
				GameStart.Press(setting.transform.Find("Operation/ExitGameBtn").gameObject);
				BackFromFight();
			}
		}
	}
}
