// The forced first-time tutorial, from starts of their own: a new account (the game server's guide step 0) is shown the
// lobby's hints, then led by the guide into the guide scene, whose fight HUD the guide hides; its talks are tapped
// through, the scene's steps make the player's fighter with the guide's rifle, held still until the shooting steps free
// its fire, show the fire tip and wait for the player's tap on the fire button (held, it fires the rifle, spending no
// round while the guide runs), and the guide ends back in the main menu, its end kept by the server. The step reached is kept by the server, so a start after the talk goes on from
// there in the lobby, where only the guide's talk takes taps; the talk's skip ends it too. Then the feature guides of
// the settings, the warehouse, the drones, the co-op raids and the advanced guide, each shown when its window first
// opens.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using Broadcast;
using Combat;
using Combat.Controller;
using Combat.Enum;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	public class GuideTests
	{
		const int GuideStep = 7;

		// A start of its own, as a new process: the guide's static state (the player's data, the tap check, the step
		// listeners) begins anew.
		static void Open(int guideStep, int level = 1)
		{
			Forget();
			GameStart.Log = null;
			GameStart.Open(Path.Combine(Path.GetTempPath(), "GuideTests-" + Guid.NewGuid().ToString("N")));
			GameStart.Game.Account.ServerValues[GuideStep] = guideStep;
			GameStart.Game.Account.Level = level;
		}

		internal static void Close()
		{
			Application.Quit();
			GameStart.Close();
			Forget();
		}

		// As a new process: the guide's static state begins anew.
		internal static void Forget()
		{
			MainMenuFixture.NewProcess();
			GameProData.ReplaceGameProData(null);
			CheckGuideTypeDelegate.OnCheckGuideType = null;
			BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_STEP_START.ToString());
			BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_STEP_END.ToString());
		}

		internal static bool RunUntil(Func<bool> done)
		{
			bool joined = false;
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				if (!joined)
					joined = GameStart.TapToJoin();
				return done();
			}, 3000);
		}

		// Taps the guide's talk until it closes (a tap ends the typing, the next one turns the page), as the player does
		// at a player's pace (the talk shown then, a step may show it anew); the text of each page is kept.
		static string TalkThrough(Func<bool> until = null)
		{
			string said = "";
			for (int taps = 0; taps < 8 && GameStart.Shown(HudType.winGuideTalk) != null && (until == null || !until()); taps++)
			{
				EngineHost.RunFrames(20);
				UIBaseWindow talk = GameStart.Shown(HudType.winGuideTalk);
				if (talk == null)
					continue;
				string page = talk.transform.Find("Des").GetComponent<UILabel>().text;
				if (!said.EndsWith(page))
					said += page;
				GameStart.Press(talk.gameObject);
				EngineHost.RunFrames(20);
			}
			return said;
		}


		// The guide's mark (GuideClientManager's icon) shown on the button.
		static bool Marked(Transform button)
		{
			Transform mark = button.Find("HorizontalTopGuideInfo");
			return mark != null && mark.gameObject.activeInHierarchy;
		}

		[Fact]
		public void ANewAccountIsLedThroughTheGuideSceneToTheMainMenuAndARestartGoesOnFromTheStepReached()
		{
			try
			{
				Open(0);
				ConcurrentQueue<string> saved = new ConcurrentQueue<string>();
				GameStart.Game.Log = saved.Enqueue;
				// First the lobby's hints: the plot talk marks the top bar's mail, then its friends, as the player taps on.
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalkByPlot) != null), "no lobby hints, " + GameStart.State + " in " + Application.loadedLevelName);
				UIBaseWindow plot = GameStart.Shown(HudType.winGuideTalkByPlot);
				Func<string, Transform> button = name => GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/" + name);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.Hud_TopBar) != null && Marked(button("MailButton"))), "the mail is not marked");
				Assert.Contains("mail", plot.transform.Find("Des").GetComponent<UILabel>().text);
				EngineHost.RunFrames(35);
				GameStart.Press(plot.gameObject);
				Assert.True(Marked(button("FriendButton")));
				// Its text types out in full.
				EngineHost.RunFrames(120);
				Assert.Equal("Here you find your friends.", plot.transform.Find("Des").GetComponent<UILabel>().text);
				GameStart.Press(plot.gameObject);
				Assert.Null(GameStart.Shown(HudType.winGuideTalkByPlot));
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no guide talk, " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.Equal("GuideScene", Application.loadedLevelName);
				Assert.NotNull(GuideManager.Inst.GuideScenceManager);
				Assert.True(GuideManager.Inst.IsGuideRuning());
				UIBaseWindow fight = UIManager.GetInstance().GetGameWindow(HudType.winFightUIManage);
				Assert.NotNull(fight);
				Assert.False(PhotonTool.pvp.uibase.btnSetting.activeSelf);
				// The guide's steps give the player the guide's rifle and make its fighter, held still until the fire step.
				string said = TalkThrough(() => CombatTool.first != null);
				FightController player = (FightController)CombatTool.first;
				Assert.NotNull(player);
				Assert.Equal(1010101, CombatTool.firstCache.curWponSID);
				Assert.True(player.logicMgr.pause && player.moveMgr.pause);
				said += TalkThrough();
				Assert.Contains("Welcome, recruit.", said);
				Assert.Contains("This is your first day.", said);
				// Nothing aimed at, the crosshair check adds the shooting steps: the rifle shown, the aim and the fire freed,
				// the fire tip over the controls, and a step the player's tap on the fire button passes.
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideFire) != null), "no fire tip in " + Application.loadedLevelName);
				// Its texts are GuideConfig row 4's, the one the tip reads before the kill count is reached.
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideFire).transform.Find("TopFrame/Label").GetComponent<UILabel>().text == "Find the target"), "the fire tip has no text");
				Assert.True(player.motor.grounded && player.transform.position.y > -0.1f, "the player is not on the level's ground: " + player.transform.position);
				Assert.False(player.logicMgr.pause || player.lookMgr.pause);
				Assert.True(player.look.wponcamera.enabled);
				GameObject fire = PhotonTool.pvp.uimode.uictrl.baseGroup.btnShoot;
				Assert.True(fire.activeInHierarchy);
				EngineHost.RunFrames(20);
				// Held, the fire button fires the rifle (its shots count in the recoil), and the guide spends no round.
				int rounds = CombatTool.firstCache.curWeaponItem.curForm.Primary.dyn.cartridge.value;
				UICamera.Notify(fire, "OnPress", true);
				Assert.True(RunUntil(() => player.recoil.shotCount > 1), "the rifle does not fire");
				Assert.Equal(rounds, CombatTool.firstCache.curWeaponItem.curForm.Primary.dyn.cartridge.value);
				UICamera.Notify(fire, "OnPress", false);
				GameStart.Press(fire);
				Assert.True(RunUntil(GameStart.InMainMenu), "no main menu: " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.True(RunUntil(() => GameStart.Game.Account.ServerValues[GuideStep] >= 1000), "guide not ended: step " + GameStart.Game.Account.ServerValues[GuideStep]);
				Assert.False(GuideManager.Inst.IsGuideRuning());
				Assert.Contains("[GameServer] 7641 server value 7 = 7", saved);
				Close();

				Open(7);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no guide talk after the restart: " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.True(GameStart.InMainMenu());
				EngineHost.RunFrames(20);
				Transform setting = GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn");
				GameStart.Press(setting.gameObject);
				Assert.Null(GameStart.Shown(HudType.WinSetting));
				Assert.Contains("Welcome, recruit.", TalkThrough());
				Assert.True(RunUntil(() => GameStart.Game.Account.ServerValues[GuideStep] >= 1000), "guide not ended: step " + GameStart.Game.Account.ServerValues[GuideStep]);
				Assert.False(GuideManager.Inst.IsGuideRuning());
				Assert.True(GameStart.InMainMenu());
				EngineHost.RunFrames(20);
				GameStart.Press(setting.gameObject);
				EngineHost.RunFrames(2);
				Assert.NotNull(GameStart.Shown(HudType.WinSetting));
			}
			finally
			{
				Close();
			}
		}
		// The guide's talk in the guide scene offers a skip: confirmed in the dialog, the guide ends for good (the server keeps
		// its end) and the game goes back to the lobby, which takes the player's taps.
		[Fact]
		public void TheGuideIsSkippedFromItsTalk()
		{
			try
			{
				Open(0);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no guide talk, " + GameStart.State + " in " + Application.loadedLevelName);
				EngineHost.RunFrames(20);
				GameStart.Press(GameStart.Shown(HudType.winGuideTalk).transform.Find("btnPassGuide").gameObject);
				Transform dialog = TipSystem.Inst.transform.Find("DialogBox");
				Assert.True(RunUntil(() => dialog.gameObject.activeInHierarchy), "no dialog");
				EngineHost.RunFrames(20);
				GameStart.Press(dialog.Find("OKButton").gameObject);
				Assert.True(RunUntil(GameStart.InMainMenu), "no main menu: " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.Null(GameStart.Shown(HudType.winGuideTalk));
				Assert.False(GuideManager.Inst.IsGuideRuning());
				Assert.True(GameStart.Game.Account.ServerValues[GuideStep] >= 1000, "the skip is not kept: step " + GameStart.Game.Account.ServerValues[GuideStep]);
				EngineHost.RunFrames(20);
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn").gameObject);
				EngineHost.RunFrames(2);
				Assert.NotNull(GameStart.Shown(HudType.WinSetting));
			}
			finally
			{
				Close();
			}
		}

		// The guide scene's turn of the camera to a point (GuideConfig's des, an index of its points): the player's view is
		// turned to it and its fighter stays held still.
		[Fact]
		public void TheGuideTurnsTheCameraToAPointAndKeepsThePlayerStill()
		{
			try
			{
				Open(0);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no guide talk, " + GameStart.State + " in " + Application.loadedLevelName);
				TalkThrough(() => CombatTool.first != null);
				FightController player = (FightController)CombatTool.first;
				Assert.NotNull(player);
				Transform point = GuideManager.Inst.GuideScenceManager.lookAtPointList[0];
				BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CAMERA_CHANGE_BY_POINT.ToString(), 0);
				Transform eye = player.look.scenecamera.transform;
				Assert.True(Vector3.Angle(eye.forward, point.position - eye.position) < 1f, "the view is not turned to the point");
				Assert.True(player.moveMgr.pause && player.lookMgr.pause && player.logicMgr.pause, "the player is not held still");
			}
			finally
			{
				Close();
			}
		}

		// The settings guide: at level 10 the settings button glows, and its first tap shows the guide to the settings,
		// which the player taps through; the settings themselves open from then on. The warehouse guide likewise.
		[Fact]
		public void TheSettingsAndWarehouseGuidesAreShownWhenTheirWindowsFirstOpenAndThenPassed()
		{
			try
			{
				Open(1000, 10);
				Assert.True(RunUntil(GameStart.InMainMenu), "no main menu: " + GameStart.State + " in " + Application.loadedLevelName);
				UIBaseWindow topBar = GameStart.Shown(HudType.Hud_TopBar);
				GameObject glow = topBar.transform.Find("RightTop/SettingBtn/GuideInfo").gameObject;
				Assert.True(glow.activeInHierarchy);
				GameStart.Press(topBar.transform.Find("RightTop/SettingBtn").gameObject);
				EngineHost.RunFrames(2);
				Assert.False(glow.activeInHierarchy);
				Assert.Null(GameStart.Shown(HudType.WinSetting));
				UIBaseWindow guide = GameStart.Shown(HudType.WinGuideSetting);
				Assert.NotNull(guide);
				string said = "";
				for (int taps = 0; taps < 8 && GameStart.Shown(HudType.WinGuideSetting) != null; taps++)
				{
					EngineHost.RunFrames(40);
					string line = guide.transform.Find("Part1/LabFrame/Info").GetComponent<UILabel>().text;
					if (!said.EndsWith(line))
						said += line;
					GameStart.Press(guide.gameObject);
				}
				Assert.Null(GameStart.Shown(HudType.WinGuideSetting));
				Assert.Contains("the picture quality", said);

				GameStart.Press(topBar.transform.Find("RightTop/SettingBtn").gameObject);
				EngineHost.RunFrames(2);
				Assert.NotNull(GameStart.Shown(HudType.WinSetting));
				UIManager.GetInstance().HideWindow(HudType.WinSetting);

				// The warehouse guide: a talk when the warehouse first opens, tapped through, and not again.
				GameObject warehouse = GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/BarPanel/Grid/WarehouseButton").gameObject;
				GameStart.Press(warehouse);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no warehouse guide");
				Assert.NotNull(GameStart.Shown(HudType.NewWinWarehouse));
				Assert.Contains("kept in the warehouse", TalkThrough());
				Assert.Equal(1, PlayerPrefs.GetInt("Warehouseehouse"));
				UIManager.GetInstance().HideWindow(HudType.NewWinWarehouse);
				GameStart.Press(warehouse);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.NewWinWarehouse) != null), "no warehouse");
				EngineHost.RunFrames(5);
				Assert.Null(GameStart.Shown(HudType.winGuideTalk));
			}
			finally
			{
				Close();
			}
		}
		// The drone guide, for an account that has not seen it (the server's value 9 below 2): when the drone window first
		// opens, talks the player taps through and a mask that makes the first drone glow, its end kept by the server; not
		// again when the window opens once more.
		[Fact]
		public void TheDroneGuideIsShownWhenTheDroneWindowFirstOpensAndItsEndKeptByTheServer()
		{
			try
			{
				Open(1000, 12);
				GameStart.Game.Account.ServerValues[9] = 0;
				Assert.True(RunUntil(GameStart.InMainMenu), "no main menu: " + GameStart.State + " in " + Application.loadedLevelName);
				GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/BarPanel/Grid/UAVButton").gameObject);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no drone guide");
				Assert.NotNull(GameStart.Shown(HudType.WinUAV));
				string said = TalkThrough();
				Assert.True(RunUntil(() => GameStart.Shown(HudType.WinGuideUAVMask) != null), "no drone mask");
				Assert.True(RunUntil(() => WinUAV.Inst.effectFrameList[0].activeInHierarchy), "the first drone does not glow");
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "the drone guide stops after: " + said);
				said += TalkThrough();
				Assert.Contains("drone bay", said);
				Assert.Contains("ready for battle", said);
				Assert.True(RunUntil(() => GameStart.Game.Account.ServerValues[9] == 2), "the drone guide's end is not kept");
				Assert.False(WinUAV.Inst.effectFrameList[0].activeInHierarchy);
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.WinMainMenu) != null), "no main menu");
				GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/BarPanel/Grid/UAVButton").gameObject);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.WinUAV) != null), "no drone window");
				EngineHost.RunFrames(5);
				Assert.Null(GameStart.Shown(HudType.winGuideTalk));
			}
			finally
			{
				Close();
			}
		}
		// The co-op raid guide: when the raids' window first shows a level, a talk and then a mask whose marks the player
		// taps ahead; once passed, it is kept passed on this device.
		[Fact]
		public void TheRaidGuideIsShownWhenTheCoOpWindowFirstOpensAndPassedByTaps()
		{
			try
			{
				Open(1000);
				// The co-op entry opens once the mode panel has started and the role's weapons have come.
				Assert.True(RunUntil(() => GameStart.InMainMenu() && GameProData.Inst().equipList.CheckCondition(new int[1], false) != null), "no weapons in the main menu");
				EngineHost.RunFrames(60);
				// The window asks for the level's details twice (the chapter, then its difficulty), and each answer
				// starts the guide again: both are waited for, as a player's first tap comes after them.
				int details = 0;
				Broadcast.Callback<MsgBase> counted = delegate { details++; };
				BroadcastMsg.Instance.AddListener<MsgBase>(UnityNetwork.MessageIdentifiers.NET_RECEIVE_RAID_LEVEL.ToString(), counted);
				GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj").gameObject);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null && details >= 2), "no raid guide");
				BroadcastMsg.Instance.ReleaseListener<MsgBase>(UnityNetwork.MessageIdentifiers.NET_RECEIVE_RAID_LEVEL.ToString(), counted);
				Assert.NotNull(GameStart.Shown(HudType.winCreateRoomRaid));
				string said = TalkThrough();
				RunUntil(() => GameStart.Shown(HudType.WinGuideRaidMask) != null);
				Assert.Contains("co-op raid", said);
				Assert.NotNull(GameStart.Shown(HudType.WinGuideRaidMask));
				// Tapped through, a step a tap.
				for (int taps = 0; taps < 6 && GameStart.Shown(HudType.WinGuideRaidMask) != null; taps++)
				{
					EngineHost.RunFrames(20);
					if (GameStart.Shown(HudType.WinGuideRaidMask) != null)
						GameStart.Press(GameStart.Shown(HudType.WinGuideRaidMask).gameObject);
				}
				Assert.True(RunUntil(() => GameStart.Shown(HudType.WinGuideRaidMask) == null), "the raid mask stays");
				Assert.Equal(1, PlayerPrefs.GetInt("GuideRaid"));
			}
			finally
			{
				Close();
			}
		}
		// The advanced guide, offered by the mode and map window: its offline room loads the advanced guide's level, whose
		// combat runs the guide mode with its fight HUD, and its talk shows; then its player is made with the guide's
		// loadout; the player leaves back to the main menu.
		[Fact]
		public void TheAdvancedGuideEntersItsSceneFromTheModeWindow()
		{
			try
			{
				Open(1000);
				Assert.True(RunUntil(() => GameStart.InMainMenu() && GameProData.Inst().equipList.CheckCondition(new int[1], false) != null), "no weapons in the main menu");
				EngineHost.RunFrames(60);
				GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj").gameObject);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "no mode and map window");
				GameStart.Press(GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Buttons/btnAdvancedGuide").gameObject);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null), "no advanced guide talk in " + Application.loadedLevelName);
				Assert.Equal("AdvancedGuideScene", Application.loadedLevelName);
				Assert.IsType<Combat.Game.CombatModeGuide>(GuideCombatManager.Inst.mode);
				Assert.NotNull(GameStart.Shown(HudType.winFightUIManage));
				Assert.Contains("Listen up, soldier.", TalkThrough(() => GuideManager.Inst.AdvancedGuideScenceManager.ctrl != null));
				Assert.True(RunUntil(() => GuideManager.Inst.AdvancedGuideScenceManager.ctrl != null), "the advanced guide's player is not made");
				Assert.Equal(1010101, CombatTool.firstCache.curWponSID);
				// Its steps free the look, the move and the fire between the talks, then show the weapon switch and wait
				// for the player's press on it; then on through the talks to its end, kept by the server, and the main menu.
				FightController player = GuideManager.Inst.AdvancedGuideScenceManager.ctrl;
				string said = TalkThrough();
				Assert.Contains("switch your weapons", said);
				Assert.False(player.lookMgr.pause || player.moveMgr.pause || player.logicMgr.pause);
				Transform gun = PhotonTool.pvp.uimode.uictrl.changeGun.root.transform;
				Assert.True(gun.gameObject.activeInHierarchy);
				EngineHost.RunFrames(20);
				Assert.Null(GameStart.Shown(HudType.winGuideTalk));
				UICamera.Notify(gun.Find("BtnGunRight").gameObject, "OnPress", true);
				UICamera.Notify(gun.Find("BtnGunRight").gameObject, "OnPress", false);
				Assert.True(RunUntil(() => CombatTool.firstCache.curWponSID != 1010101), "the weapon is not switched");
				for (int talks = 0; talks < 12 && RunUntil(() => GameStart.Shown(HudType.winGuideTalk) != null || MainMenuFixture.InModeWindow()) && !MainMenuFixture.InModeWindow(); talks++)
					said += TalkThrough();
				Assert.Contains("grenades", said);
				Assert.Contains("training is over", said);
				Assert.True(RunUntil(MainMenuFixture.InModeWindow), "not back in the mode window: " + Application.loadedLevelName);
				Assert.Equal(1, GameStart.Game.Account.ServerValues[8]);
			}
			finally
			{
				Close();
			}
		}
	}

	// VR play in the main menu: a Bluetooth gamepad linked (the native side's message) switches to Cardboard VR; the
	// settings button then opens the VR settings, where the gamepad's sticks pick the field of view and raise it, the
	// headset camera follows, the gamepad's A closes them keeping the values, and the window opened again shows the value
	// kept; the headset's back button ends VR. A bot map started in VR.
	[Collection("MainMenu")]
	public class VRTests
	{
		readonly MainMenuFixture m_Game;

		public VRTests(MainMenuFixture game)
		{
			m_Game = game;
		}

		// Holds a stick for two frames (the gamepad is read once a frame), then lets it go.
		static void Stick(string axis, float value)
		{
			Input.SetAxis(axis, value);
			EngineHost.RunFrames(2);
			Input.SetAxis(axis, 0);
			EngineHost.RunFrames(8);
		}

		// Back in the lobby from a fight; the top bar's Return leaves the mode window the lobby may show for the main menu.
		static void BackToMenu()
		{
			Assert.True(MainMenuFixture.Until(() => GameStart.InMainMenu() || MainMenuFixture.InModeWindow(), 8000), "not back in the lobby: " + Application.loadedLevelName);
			if (!GameStart.InMainMenu())
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(MainMenuFixture.Until(GameStart.InMainMenu, 100), "not back in the menu");
		}

		// A bot map started in Cardboard VR, as the battle starts one: the player's fighter is the Cardboard one, aiming by
		// the headset's reticle, its camera at the field of view kept in the settings (read at the start, 90 where none is
		// kept), the fight HUD drawn for the headset; back in the main menu the lobby is in VR again until the headset's back
		// button ends it.
		[Fact]
		public void ABotMapStartedInVRIsPlayedThroughTheHeadset()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameObject.Find("PhonePlatform").SendMessage("IsLinkBluetoothHand", "1");
			EngineHost.RunFrames(2);
			try
			{
				Aimap map = XmlsManager.Inst.aimap.getDataById(2001);
				GameProData.Inst().equipList.BattleSelectWeaponByMode(XmlsManager.Inst.modes.getDataById(map.modes.ToString()).weapons);
				GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarAIMap(map);
				Assert.True(MainMenuFixture.Until(() => Application.loadedLevelName == "CombatScene" && GameStart.Shown(HudType.winFightUIManage) != null, 8000), "the fight HUD is not shown: " + Application.loadedLevelName);
				Assert.Equal(EVRMode.VRCardboard, VRManager._Mode);
				FightController player = (FightController)CombatTool.first;
				Assert.NotNull(player.GetComponentInChildren<CardboardHead>());
				Assert.NotNull(player.vrAutoAim);
				Assert.Equal(PlayerPrefs.GetInt("fov", 90), player.look.scenecamera.fieldOfView);
				Assert.NotNull(GameObject.Find("_VRUICardboard"));
				Assert.True(Cardboard.SDK.VRModeEnabled);

				CombatManager.LeftRoom();
				BackToMenu();
				Assert.NotNull(GameObject.Find("_CardboardUI"));
			}
			finally
			{
				Input.SetKey(KeyCode.Escape, true);
				EngineHost.RunFrames(1);
				Input.SetKey(KeyCode.Escape, false);
				EngineHost.RunFrames(1);
			}
			Assert.Equal(EVRMode.Normal, VRManager._Mode);
		}

		// A room's team battle started in Cardboard VR: the player is born from the Cardboard view, its camera at the kept
		// field of view; the gamepad's right trigger held fires until the other player falls, which wins the fight.
		[Fact]
		public void ARoomsFightStartedInVRIsPlayedWithTheGamepad()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameObject.Find("PhonePlatform").SendMessage("IsLinkBluetoothHand", "1");
			EngineHost.RunFrames(2);
			try
			{
				StartATeamBattle();
				Assert.True(MainMenuFixture.Until(() => Application.loadedLevelName == "CombatScene" && CombatTool.first != null, 8000), "the player is not born: " + Application.loadedLevelName);
				FightController me = (FightController)CombatTool.first;
				Assert.NotNull(me.GetComponentInChildren<CardboardHead>());
				Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetPlayer(me.ID);
				Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB, 2);
				Fighting.FightPlayerData his = Fighting.FightPlayerDataManager.Inst.GetPlayer(cid.ID);
				Assert.True(MainMenuFixture.Until(() => PhotonTool.roundState == RoundState.Playing && !mine.god, 3000), "no round: " + PhotonTool.roundState);
				Assert.Equal(PlayerPrefs.GetInt("fov", 90), me.look.scenecamera.fieldOfView);
				Assert.True(MainMenuFixture.Until(() => me.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");

				Input.SetButton("BtnRT", true);
				Assert.True(MainMenuFixture.Until(() => his.isDead, 600), "Cid is not killed: " + his.curHp);
				Input.SetButton("BtnRT", false);
				Assert.True(MainMenuFixture.Until(() => GameRunningData.Instance.fightState == FightState.Finish, 1000), "the fight does not end");
				Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
				BackToMenu();
				cid.Leave();
			}
			finally
			{
				Input.SetButton("BtnRT", false);
				Input.SetKey(KeyCode.Escape, true);
				EngineHost.RunFrames(1);
				Input.SetKey(KeyCode.Escape, false);
				EngineHost.RunFrames(1);
			}
		}

		// A team battle's room created on its first map and started.
		static void StartATeamBattle()
		{
			RoomsTests.OpenCreateRoom();
			RoomsTests.Tap("UIRoot/UINormalWindowRoot/winCreateRoom_v1/Maps/Grid/1");
			RoomsTests.Tap("UIRoot/UINormalWindowRoot/winCreateRoom_v1/Buttons/btnCreatRoom");
			RoomsTests.Tap("UIRoot/UINormalWindowRoot/winCreateRoom_v1/NoticePanel/Mask/BtnCreate");
			RoomsTests.Tap("UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/StartPanel/BtnStart");
		}

		// A room's fight in VR: the HUD's bag, tapped while the round's countdown runs, opens the ready window; the gamepad's
		// A, which VRManager sends on as the pad's A (EEvent.JoyBtnA), takes the loadout and closes it.
		[Fact]
		public void TheGamepadsAClosesTheReadyWindowInARoomsFightInVR()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameObject.Find("PhonePlatform").SendMessage("IsLinkBluetoothHand", "1");
			EngineHost.RunFrames(2);
			try
			{
				StartATeamBattle();
				Assert.True(MainMenuFixture.Until(() => Application.loadedLevelName == "CombatScene" && GameStart.Shown(HudType.winFightUIManage) != null
					&& PhotonTool.round.fightbeforetime > 0, 8000), "no fight's countdown: " + Application.loadedLevelName);
				GameStart.Press(GameStart.Shown(HudType.winFightUIManage).transform.Find("UIFightBase(Clone)/Part-Bag").gameObject);
				Assert.True(MainMenuFixture.Until(() => GameStart.Shown(HudType.winFightReadyPanel) != null, 100), "the ready window is not shown");
				Input.SetButton("BtnA", true);
				EngineHost.RunFrames(1);
				Input.SetButton("BtnA", false);
				Assert.True(MainMenuFixture.Until(() => GameStart.Shown(HudType.winFightReadyPanel) == null, 5), "the ready window stays open");
				RoomsTests.BackFromTheFight();
			}
			finally
			{
				Input.SetButton("BtnA", false);
				Input.SetKey(KeyCode.Escape, true);
				EngineHost.RunFrames(1);
				Input.SetKey(KeyCode.Escape, false);
				EngineHost.RunFrames(1);
			}
		}

		[Fact]
		public void AGamepadSwitchesToCardboardVRWhoseSettingsSetTheHeadsetsFieldOfView()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameObject.Find("PhonePlatform").SendMessage("IsLinkBluetoothHand", "1");
			EngineHost.RunFrames(2);
			try
			{
				Assert.Equal(EVRMode.VRCardboard, VRManager._Mode);
				Assert.True(Cardboard.SDK.VRModeEnabled);
				Camera headset = GameObject.Find("_CardboardUI").transform.Find("Head/Camera").GetComponent<Camera>();
				GameObject settingButton = GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn").gameObject;
				GameStart.Press(settingButton);
				EngineHost.RunFrames(10);
				Assert.NotNull(GameStart.Shown(HudType.WinSettingVR));
				Assert.Null(GameStart.Shown(HudType.WinSetting));

				int fov = VRManager._FOV;
				Stick("VerticalJoy", -1);
				Stick("VerticalJoy", -1);
				Stick("HorizontalR", 1);
				Assert.InRange(VRManager._FOV, fov + 1, fov + 2);
				Assert.Equal(VRManager._FOV, headset.fieldOfView);

				// The gamepad's A closes the settings and keeps them: what a restart reads back.
				Input.SetButton("BtnA", true);
				EngineHost.RunFrames(1);
				Input.SetButton("BtnA", false);
				EngineHost.RunFrames(1);
				Assert.Null(GameStart.Shown(HudType.WinSettingVR));
				string prefs = File.ReadAllText(Path.Combine(EngineHost.DataPath, "PlayerPrefs.txt"));
				Assert.Contains("i\tfov\t" + VRManager._FOV + "\n", prefs);
				GameStart.Press(settingButton);
				UIBaseWindow settings = GameStart.Shown(HudType.WinSettingVR);
				Assert.Equal((VRManager._FOV - 80) / 30f, settings.transform.Find("Items/FOV/pro").GetComponent<UISlider>().value, 3);
			}
			finally
			{
				UIManager.GetInstance().HideWindow(HudType.WinSettingVR);
				Input.SetKey(KeyCode.Escape, true);
				EngineHost.RunFrames(1);
				Input.SetKey(KeyCode.Escape, false);
				EngineHost.RunFrames(1);
			}
			Assert.Equal(EVRMode.Normal, VRManager._Mode);
			Assert.False(Cardboard.SDK.VRModeEnabled);
		}
	}
}
