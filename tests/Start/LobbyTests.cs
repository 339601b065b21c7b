// The lobby jobs from the main menu the shared start reached: the top bar's and the menu bar's buttons open their
// windows, and each window of the lobby shows what the game server stand-in answers from the test account's state;
// a level gained shows the level-up tip.
using System.Threading;
using AppStart;
using CSUI.Core;
using Servers;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class LobbyTests
	{
		readonly MainMenuFixture m_Game;

		public LobbyTests(MainMenuFixture game)
		{
			m_Game = game;
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			// The main scene's driver goes on after the top bar shows, to the menu and its model.
			Until(() => UIModelManager.Instance != null);
			// Back to the menu, as the player leaves a window that an earlier test left open.
			UIBaseWindow open = UIManager.GetInstance().curShownNormalWindow;
			if (open != null && open.GetID != HudType.WinMainMenu)
				BackToMenu();
		}

		static Transform At(string path)
		{
			int slash = path.IndexOf('/');
			Transform root = GameObject.Find("/" + path.Substring(0, slash)).transform;
			Transform t = root.Find(path.Substring(slash + 1));
			Assert.True(t != null, "no object at " + path);
			return t;
		}

		static void Tap(string path)
		{
			GameStart.Press(At(path).gameObject);
		}

		// The settings from the top bar; at the test account's level their guide shows on the first tap, tapped through.
		static UIBaseWindow OpenSettings()
		{
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/RightTop/SettingBtn");
			EngineHost.RunFrames(2);
			for (int taps = 0; taps < 8 && GameStart.Shown(HudType.WinGuideSetting) != null; taps++)
			{
				EngineHost.RunFrames(40);
				GameStart.Press(GameStart.Shown(HudType.WinGuideSetting).gameObject);
				if (GameStart.Shown(HudType.WinGuideSetting) == null)
					Tap("UIRoot/UIFixedWindowRoot/UITopBar/RightTop/SettingBtn");
			}
			return Opened(HudType.WinSetting);
		}

		static UIBaseWindow Opened(HudType window)
		{
			Assert.True(Until(() => GameStart.Shown(window) != null), window + " is not shown");
			// A new window's Start comes with the next frame.
			EngineHost.RunFrames(2);
			return GameStart.Shown(window);
		}

		// The top bar's return button, as the player leaves a window for the menu.
		static void BackToMenu()
		{
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn");
			Until(() => UIManager.GetInstance().curShownNormalWindow == null || UIManager.GetInstance().curShownNormalWindow.GetID == HudType.WinMainMenu);
		}

		// The level-up tip (TipType.LevelUpEffect), once shown; its close is not taken in its first two seconds. Closed, it
		// opens the rating window, whose rate button hands the rating on to the SDK (PlatFormRate) and closes it.
		internal static void CloseLevelUpTip()
		{
			TipsLevelup tip = (TipsLevelup)System.Array.Find(TipSystem.Inst.winList, e => e.type == TipType.LevelUpEffect).win;
			Assert.True(Until(() => tip.gameObject.activeInHierarchy), "no level-up tip");
			GameStart.Press(tip.CloseBtn);
			EngineHost.RunFrames(2);
			Assert.True(tip.gameObject.activeSelf, "the level-up tip closed at once");
			EngineHost.RunFrames(60);
			GameStart.Press(tip.CloseBtn);
			Assert.True(Until(() => !tip.gameObject.activeInHierarchy), "the level-up tip does not close");
			UIBaseWindow rating = Opened(HudType.WinEvaluation);
			System.Func<string, string, object[], object> sdk = AndroidJavaObject.JavaSide;
			bool rated = false;
			AndroidJavaObject.JavaSide = (c, m, a) => { rated |= m == "PlatFormRate"; return sdk(c, m, a); };
			try
			{
				GameStart.Press(rating.transform.Find("RateBtn").gameObject);
			}
			finally
			{
				AndroidJavaObject.JavaSide = sdk;
			}
			Assert.True(rated, "the rating is not handed to the SDK");
			Assert.Null(GameStart.Shown(HudType.WinEvaluation));
		}

		// A level gained in the lobby (7492, as a fight's pay sends it; back from a fight the lobby asks again) shows the
		// level-up tip: the rank before and after, the new rank's name and level; its close opens the rating window.
		[Fact]
		public void ALevelGainedShowsTheLevelUpTip()
		{
			Assert.Equal(10, GameStart.Game.Account.Level);
			TipsLevelup tip = (TipsLevelup)System.Array.Find(TipSystem.Inst.winList, e => e.type == TipType.LevelUpEffect).win;
			GameStart.Game.LevelUp(11);
			try
			{
				Assert.True(Until(() => tip.gameObject.activeInHierarchy), "no level-up tip");
				Assert.Equal("rank_10", tip.PreIcon.spriteName);
				Assert.Equal("rank_11", tip.NextIcon.spriteName);
				Assert.Equal("Captain", tip.LevelName.text);
				Assert.Equal("LV.11", tip.LevelLbl.text);
				CloseLevelUpTip();
			}
			finally
			{
				GameStart.Game.LevelUp(10);
				Until(() => GameProData.Inst().player.me.level == 10);
			}
		}

		[Fact]
		public void TheTopBarAndMenuBarButtonsOpenTheirWindows()
		{
			OpenSettings();
			UIManager.GetInstance().HideWindow(HudType.WinSetting);
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/PlayerInfo/Head");
			Opened(HudType.winPerInfo);
			BackToMenu();
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/RightTop/MailButton");
			Opened(HudType.winMail);
			BackToMenu();
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/BarPanel/Grid/ShopButton");
			Opened(HudType.NewWinShop);
			BackToMenu();
		}

		static string Text(UIBaseWindow window, string path)
		{
			return window.transform.Find(path).GetComponent<UILabel>().text;
		}

		[Fact]
		public void MyProfileShowsTheRecordsTheServerKeeps()
		{
			Account account = GameStart.Game.Account;
			// A free-for-all record: 12 kills, 3 head shots, 1 knife kill, 0 throw kills, 4 deaths, 3 wins of 5 fights;
			// a qualifying one: 9 kills, 2 head shots, 3 deaths, 4 wins, no escape, 6 fights.
			account.FightRecords.Clear();
			account.FightRecords.Add(new[] { 2, 12, 3, 1, 0, 4, 3, 5, 300 });
			account.QualifyingRecords.Add(new[] { 1, 9, 2, 3, 4, 0, 6, 120 });
			// A mode whose text SportArchivesItem.InitData hides.
			System.Xml.XmlDocument row = new System.Xml.XmlDocument();
			row.LoadXml("<ROW><id>9001</id><modeMsg>瓒崇悆妯″紡</modeMsg></ROW>");
			Modes hidden = new Modes();
			hidden.Parse(row.DocumentElement);
			XmlsManager.Inst.modes.pvpList.Add(hidden);
			try
			{
				UIBaseWindow profile = OpenMyProfile();
				Assert.Equal(account.Name, Text(profile, "PerArchives/Name"));
				Assert.Equal("LV." + account.Level, Text(profile, "PerArchives/Level"));

				Tap("UIRoot/UINormalWindowRoot/winPerInfo/Tabs/PvpTab");
				Assert.True(Until(() => Text(profile, "SportArchives/Kills") == "12/4"), "kills/deaths: " + Text(profile, "SportArchives/Kills"));
				Assert.Equal("3.0", Text(profile, "SportArchives/KD"));
				Assert.Equal("3/2", Text(profile, "SportArchives/WinFail"));
				Assert.Equal("60.0%", Text(profile, "SportArchives/WinRate"));
				Assert.False(System.Array.Find(profile.GetComponentsInChildren<SportArchivesItem>(true), i => i.ModeLab.text == hidden.modeMsg).gameObject.activeSelf);
				Assert.False(profile.transform.Find("PerArchives").gameObject.activeSelf);

				Tap("UIRoot/UINormalWindowRoot/winPerInfo/Tabs/QualifyingTab");
				Assert.True(Until(() => Text(profile, "QualifyingArchives/Records/Total") == "6"), "fights: " + Text(profile, "QualifyingArchives/Records/Total"));
				Assert.Equal("4", Text(profile, "QualifyingArchives/Records/Wins"));
				Assert.Equal("9", Text(profile, "QualifyingArchives/Records/Kills"));
				Assert.Equal("66.7%", Text(profile, "QualifyingArchives/Records/WinRate"));
				Assert.Equal("3.0", Text(profile, "QualifyingArchives/Records/KD"));
				BackToMenu();
			}
			finally
			{
				account.FightRecords.Clear();
				account.QualifyingRecords.Clear();
				XmlsManager.Inst.modes.pvpList.Remove(hidden);
			}
		}

		[Fact]
		public void AnotherPlayersProfileShowsTheServersRecordsAndAsksThemAsAFriend()
		{
			OtherAccount rival = GameStart.Game.Account.Other(10002);
			// As the rank list's operations open it: the window, then the request.
			UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
			new NetSendGetOtherPlayerDataForRankList(rival.Id);
			UIBaseWindow profile = Opened(HudType.OtherPlayerInfo);
			Assert.True(Until(() => profile.transform.Find("Root").gameObject.activeSelf), "no data shown");
			// The name comes in a fixed field of 32 bytes; the zeros that pad it show nothing.
			Assert.Equal(rival.Name, Text(profile, "Root/Name").TrimEnd('\0'));
			Assert.Equal(rival.Pvp[1].ToString(), Text(profile, "Root/PVPKillTotal"));
			Assert.Equal("2.5", Text(profile, "Root/PVPKillRatio"));
			Assert.Equal(rival.Pvp[3].ToString(), Text(profile, "Root/PVPWinTimes"));

			Tap("UIRoot/UIPopUpWindowRoot/OtherPlayerInfo/Root/JoinBtn");
			Assert.True(Until(() => GameStart.Shown(HudType.OtherPlayerInfo) == null), "the profile stays open");

			// A player of the friend lists, who has fought no fight yet.
			OtherAccount friend = GameStart.Game.Account.Others[1];
			UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
			new NetSendGetOtherPlayerDataForRankList(friend.Id);
			profile = Opened(HudType.OtherPlayerInfo);
			Assert.True(Until(() => Text(profile, "Root/Name").TrimEnd('\0') == friend.Name), "name: " + Text(profile, "Root/Name"));
			Assert.Equal("0", Text(profile, "Root/PVPKillTotal"));
			Tap("UIRoot/UIPopUpWindowRoot/OtherPlayerInfo/Root/CloseBtn");
		}

		// The share switch the login sent (7854) shows my profile's share button, which hands a picture of the profile to the
		// SDK (the game listens for no answer to it).
		[Fact]
		public void MyProfileIsSharedFromItsShareButton()
		{
			UIBaseWindow profile = OpenMyProfile();
			Transform share = profile.transform.Find("ShareBtn");
			Assert.True(share.gameObject.activeSelf);
			string picture = System.IO.Path.Combine(Application.persistentDataPath, "ScreenShot.png");
			System.IO.File.Delete(picture);
			GameStart.Press(share.gameObject);
			Assert.True(Until(() => System.IO.File.Exists(picture)), "no picture shared");
			BackToMenu();
		}

		// The name's change (7013 -> 7014): one another player has is refused, a new one is kept by the server and shown.
		[Fact]
		public void MyNameIsChangedAndANameTakenIsRefused()
		{
			Account account = GameStart.Game.Account;
			string name = account.Name;
			try
			{
				UIBaseWindow profile = OpenMyProfile();
				Assert.True(NoNotices(), "notices still shown");
				Rename(account.Others[1].Name);
				Assert.True(Until(() => Notices().Contains("That name is taken")), "no refusal shown");
				Assert.Equal(name, account.Name);

				Rename("Hero");
				Assert.True(Until(() => Text(profile, "PerArchives/Name").TrimEnd('\0') == "Hero"), "name: " + Text(profile, "PerArchives/Name"));
				Assert.Equal("Hero", account.Name);
				BackToMenu();
			}
			finally
			{
				account.Name = name;
				GameProData.Inst().player.me.playerName = name;
			}
		}

		// The top bar's VIP activation button opens the VIP window, whose notice button shows its notice, which a tap closes.
		[Fact]
		public void TheVipNoticeShowsAndATapClosesIt()
		{
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/PlayerInfo/VipActivationBtn");
			UIBaseWindow vip = Opened(HudType.winVip);
			Transform notice = vip.transform.Find("NoticePanel/Root");
			Tap("UIRoot/UIPopUpWindowRoot/WinVIP/BtnNotice");
			Assert.True(Until(() => notice.localScale == Vector3.one), "the notice is not shown");
			Assert.Equal(LanguageManager.GetText(LanguageKey.WINVIP_NOTICE_PM_NOTICE1), Text(vip, "NoticePanel/Root/Tip1"));
			Tap("UIRoot/UIPopUpWindowRoot/WinVIP/NoticePanel/Root");
			Assert.True(Until(() => notice.localScale == Vector3.zero), "the notice stays");
			Tap("UIRoot/UIPopUpWindowRoot/WinVIP/CloseBtn");
			Assert.True(Until(() => GameStart.Shown(HudType.winVip) == null), "the VIP window stays");
		}

		static void Rename(string name)
		{
			Tap("UIRoot/UINormalWindowRoot/winPerInfo/PerArchives/ChangeNameBtn");
			At("UIRoot/UINormalWindowRoot/winPerInfo/PerArchives/ChangeName/Input").GetComponent<UIInput>().value = name;
			Tap("UIRoot/UINormalWindowRoot/winPerInfo/PerArchives/ChangeName/OkBtn");
		}

		static UIBaseWindow OpenMyProfile()
		{
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/PlayerInfo/Head");
			UIBaseWindow profile = Opened(HudType.winPerInfo);
			Tap("UIRoot/UINormalWindowRoot/winPerInfo/Tabs/PerTab");
			Assert.True(Until(() => Text(profile, "PerArchives/Name") != ""), "the profile is not filled");
			return profile;
		}

		static void ChooseFlag(int country)
		{
			Tap("UIRoot/UINormalWindowRoot/winPerInfo/PerArchives/Country/FlagBtn");
			UIBaseWindow flags = Opened(HudType.winFlag);
			Until(() => flags.GetComponentsInChildren<WinCountryFlagItem>().Length > 1);
			foreach (WinCountryFlagItem item in flags.GetComponentsInChildren<WinCountryFlagItem>())
			{
				if (item.gameObject.activeSelf && item.Id == country)
					GameStart.Press(item.gameObject);
			}
			Tap("UIRoot/UIPopUpWindowRoot/winFlag/OkBtn");
		}

		static Transform Tip(string name)
		{
			Transform tip = TipSystem.Inst.transform.Find(name);
			Assert.True(Until(() => tip.gameObject.activeInHierarchy), "no " + name + " tip");
			return tip;
		}

		[Fact]
		public void TheFirstFlagIsFreeAndAChangeCostsDiamonds()
		{
			GameStart.Game.Account.Diamonds = 0;
			UIBaseWindow profile = OpenMyProfile();
			UISprite flag = profile.transform.Find("PerArchives/Country/Flag").GetComponent<UISprite>();

			ChooseFlag(2);
			Assert.True(Until(() => flag.spriteName == "mult_flag_uk"), "flag: " + flag.spriteName);
			Assert.Equal(2, GameStart.Game.Account.CountryId);

			// A change is asked for at its price, then refused for the diamonds the account lacks.
			ChooseFlag(1);
			Transform dialog = Tip("DialogBox");
			GameStart.Press(dialog.Find("OKButton").gameObject);
			Assert.True(Until(() => dialog.gameObject.activeInHierarchy), "no tip of the diamonds lacking");
			GameStart.Press(dialog.Find("CancelButton").gameObject);
			Assert.Equal(2, GameStart.Game.Account.CountryId);
			Assert.Equal("mult_flag_uk", flag.spriteName);
			BackToMenu();
		}

		[Fact]
		public void SettingsAreKeptInThePlayersPrefsAndFriendPrivacyByTheServer()
		{
			UIBaseWindow settings = OpenSettings();
			Assert.True(Until(() => settings.transform.Find("Basic/Friends").GetComponent<UIToggle>().value), "friends toggle");
			Assert.Equal("High", settings.transform.Find("Basic/Quality/PopupList/Label").GetComponent<UILabel>().text);

			settings.transform.Find("Basic/Music").GetComponent<UISlider>().value = 0.3f;
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Basic/Voice");
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Basic/Friends");
			Assert.True(Until(() => !GameStart.Game.Account.AcceptsFriends), "the server keeps friend requests open");
			Assert.True(GameStart.Game.Account.AcceptsInvites);

			// What a restart reads back: the preferences file in the data folder.
			string prefs = System.IO.File.ReadAllText(System.IO.Path.Combine(EngineHost.DataPath, "PlayerPrefs.txt"));
			Assert.Contains("f\tMusicSlider\t0.3\n", prefs);
			Assert.Contains("i\tVoicePrefs\t0\n", prefs);

			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Basic/Friends");
			Assert.True(Until(() => GameStart.Game.Account.AcceptsFriends), "friend requests not opened again");

			// The tabs show one panel at a time; the move mode is one of its two options, kept in the prefs.
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Menu/Operation");
			EngineHost.RunFrames(2);
			Assert.False(settings.transform.Find("Basic").gameObject.activeSelf);
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Operation/MoveMode/Option1");
			Assert.False(settings.transform.Find("Operation/MoveMode/Option2").GetComponent<UIToggle>().value);
			Assert.Contains("i\t" + SystemSetStaticData.ShootButtonType + "\t0\n", System.IO.File.ReadAllText(System.IO.Path.Combine(EngineHost.DataPath, "PlayerPrefs.txt")));
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Operation/MoveMode/Option2");
			Assert.Equal(MoveMode.Fixed, GameOption.Inst.moveMode);
			UIManager.GetInstance().HideWindow(HudType.WinSetting);
		}

		[Fact]
		public void TheServerSwitchLogsInToTheServerPicked()
		{
			OpenSettings();
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Menu/Basic");
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Basic/ChangeServerBtn");
			GameStart.Press(Tip("DialogBox").Find("OKButton").gameObject);
			// Back at the login UI's server list, the lobby's windows gone.
			Assert.True(Until(() => GameStart.FirstServer() != null), "no server list");
			Assert.Null(GameStart.Shown(HudType.WinMainMenu));
			AppServerItem[] servers = AppStartManager.Inst.login.ServerLst.regioncontainer.GetComponentsInChildren<AppServerItem>();
			GameStart.Press(servers[1].gameObject);
			Assert.True(Until(() => GameStart.ShownButton("BtnJoin") != null), "no join button");
			GameStart.Press(GameStart.ShownButton("BtnJoin"));
			Assert.True(Until(GameStart.InMainMenu, 8000), "not logged in again: " + GameStart.State + " in " + Application.loadedLevelName);
			Assert.Equal(2, AppStartManager.Inst.remote.curRemote.id);
			EngineHost.RunFrames(2);
		}

		// Types the code and presses submit; returns the notice shown, if any.
		static string Redeem(string code)
		{
			Assert.True(NoNotices(), "notices still shown");
			UIInput input = At("UIRoot/UIPopUpWindowRoot/WinSetting/Exchange/CodeInput").GetComponent<UIInput>();
			input.value = code;
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Exchange/SubmitBtn");
			Until(() => Notices().Count > 0 || input.value == "");
			return Notices().Count > 0 ? Notices()[0] : null;
		}

		[Fact]
		public void AGiftCodeTheServerHoldsIsAcceptedOnce()
		{
			UIBaseWindow settings = OpenSettings();
			// The gift code tab, opened by the server at the login (7454).
			Assert.True(settings.transform.Find("Menu/Exchange").gameObject.activeSelf);
			Tap("UIRoot/UIPopUpWindowRoot/WinSetting/Menu/Exchange");
			UIInput input = settings.transform.Find("Exchange/CodeInput").GetComponent<UIInput>();

			Assert.Equal(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_NUll), Redeem(" "));
			Assert.Equal(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_1), Redeem("NOPE"));
			Assert.Equal("NOPE", input.value);

			CsItemData had = ServerItemData.Inst().GetPropItemData(8000001);
			int count = had != null ? had.Num : 0;
			Assert.Null(Redeem("WELCOME2026"));
			Assert.Equal("", input.value);
			Assert.Contains("WELCOME2026", GameStart.Game.Account.UsedGiftCodes);
			// Its items go into the bag (7222).
			Assert.True(Until(() => ServerItemData.Inst().GetPropItemData(8000001) != null && ServerItemData.Inst().GetPropItemData(8000001).Num == count + 2),
				"the code's items are not in the bag");
			Assert.Equal("[0cff00]Exp Card[-] x2", Reward());

			Assert.Equal(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_2), Redeem("WELCOME2026"));
			// The tips are the texts of the game's language, loaded at the start, one for each refusal.
			Assert.Equal(Language.enUS, LanguageCache.CurLanguage);
			Assert.NotEqual("", LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_NUll));
			Assert.NotEqual(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_1), LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_2));
			UIManager.GetInstance().HideWindow(HudType.WinSetting);
		}

		[Fact]
		public void EveryActivationCodeIsRefused()
		{
			// As the top bar's VR button opens it for a player whose VR is not activated.
			UIManager.GetInstance().ShowWindow(HudType.winActivationcode);
			UIBaseWindow window = Opened(HudType.winActivationcode);
			window.transform.Find("CodeInput").GetComponent<UIInput>().value = "VR-2026-0001";
			Tap("UIRoot/UIPopUpWindowRoot/winActivationcode/OkBtn");
			Assert.True(Noticed(LanguageManager.GetText(LanguageKey.VR_TIP_ACTIVEVRFAIL)), "no answer shown");
			Assert.False(GameProData.Inst().player.me.activeVR);
			Assert.NotNull(GameStart.Shown(HudType.winActivationcode));
			Tap("UIRoot/UIPopUpWindowRoot/winActivationcode/CancelBtn");
			Assert.Null(GameStart.Shown(HudType.winActivationcode));
		}

		[Fact]
		public void TheNoticeWithNcopenShowedTheAnnouncementAtTheStart()
		{
			// The HTTP stand-in's notice: title|body|{"ncopen":"1"}; the start pressed the announcement's OK on the way in.
			string[] notice = GameStart.Http.Notice.Split('|');
			Assert.Contains("\"ncopen\":\"1\"", notice[2]);
			Transform announcement = TipSystem.Inst.transform.Find("Announcement/Root");
			Assert.Equal("[58c7eb]" + notice[0] + "[-]", announcement.Find("Title").GetComponent<UILabel>().text);
			Assert.Equal("[d0e2e6]" + notice[1] + "[-]", announcement.Find("Scroll View/Content").GetComponent<UILabel>().text);
			Assert.False(announcement.gameObject.activeSelf);
		}

		// Picks the portrait's cell, presses buy and confirms the price in the dialog tip.
		static void BuyPortrait(UIBaseWindow window, int id)
		{
			foreach (PortraitItem item in window.GetComponentsInChildren<PortraitItem>())
			{
				if (item.Data != null && item.Data.id == id)
					GameStart.Press(item.gameObject);
			}
			Tap("UIRoot/UIPopUpWindowRoot/WinHeadPortrait/btnBuy");
			GameStart.Press(Tip("DialogBox").Find("OKButton").gameObject);
		}

		[Fact]
		public void APortraitIsBoughtWithGoldAndRefusedWhenTheGoldLacks()
		{
			Account account = GameStart.Game.Account;
			// The gold held set below the first portrait's price (5000), whatever earlier tests' prizes paid in (the armory's
			// draws may give gold); put back at the end.
			int held = account.Gold, gold = 1000;
			account.Gold = gold;
			UIBaseWindow profile = OpenMyProfile();
			Tap("UIRoot/UINormalWindowRoot/winPerInfo/PerArchives/Head");
			UIBaseWindow portraits = Opened(HudType.WinHeadPortrait);
			// Before a pick Buy is hidden and Use takes no touch, as the window's code leaves them with nothing picked.
			Assert.False(portraits.transform.Find("btnBuy").gameObject.activeSelf || portraits.transform.Find("btnUse").GetComponent<Collider>().enabled, "Buy or Use live before a pick");

			BuyPortrait(portraits, 7001);
			Assert.True(Noticed(LanguageManager.GetText(LanguageKey.WINLUCK_TEXT_GOLD)), "no refusal told");
			Assert.Equal(gold, account.Gold);

			BuyPortrait(portraits, 7002);
			Assert.True(Until(() => ServerEquipData.Inst().GetCurClickEquipDataByBaseId(7002) != null), "the portrait did not come");
			Assert.Equal(gold - 300, account.Gold);
			Assert.True(Until(() => Text(GameStart.Shown(HudType.Hud_TopBar), "RightTop/Gold/Label") == account.Gold.ToString()), "gold shown");
			Assert.Null(ServerEquipData.Inst().GetCurClickEquipDataByBaseId(7001));
			PortraitItem bought = System.Array.Find(portraits.GetComponentsInChildren<PortraitItem>(), item => item.Data != null && item.Data.id == 7002);
			Assert.True(Until(() => !bought.IsLocking), "the portrait stays locked");
			GameStart.Press(bought.gameObject);
			Tap("UIRoot/UIPopUpWindowRoot/WinHeadPortrait/btnUse");
			Assert.True(Until(() => account.Loadouts[7][4] == bought.ServerId && GameStart.Shown(HudType.WinHeadPortrait) == null), "the portrait is not used");
			account.Gold = held - 300;
			GameStart.Game.Push(new FrameWriter(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PLAYER_GOLD).Int(account.UserId).Int(account.Gold).Int(0));
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == account.Gold), "the gold is not put back");
			BackToMenu();
		}

		[Fact]
		public void AnOwnedPortraitPickedAfterALockedOneShowsItsTimeLeft()
		{
			OpenMyProfile();
			Tap("UIRoot/UINormalWindowRoot/winPerInfo/PerArchives/Head");
			UIBaseWindow portraits = Opened(HudType.WinHeadPortrait);
			// Portrait 2 costs 1 gold; picked while locked, the time left is hidden.
			BuyPortrait(portraits, 2);
			PortraitItem owned = System.Array.Find(portraits.GetComponentsInChildren<PortraitItem>(), item => item.Data != null && item.Data.id == 2);
			Assert.True(Until(() => !owned.IsLocking), "the portrait stays locked");
			GameObject left = portraits.transform.Find("Detail/Remaining").gameObject;
			Assert.False(left.activeSelf);
			GameStart.Press(owned.gameObject);
			Assert.True(left.activeSelf, "the owned portrait's time left is hidden");
			Tap("UIRoot/UIPopUpWindowRoot/WinHeadPortrait/btnClose");
			Assert.True(Until(() => GameStart.Shown(HudType.WinHeadPortrait) == null), "the portraits stay shown");
			BackToMenu();
		}

		// Switches the language as the language window's OK does; the game logs out, downloads the language's package
		// on the way in again and is back in the main menu with it.
		static void SwitchLanguage(Language language)
		{
			LanguageCache.I.SwitchLanguageToType(language);
			Assert.True(EngineHost.RunUntil(() => !GameStart.InMainMenu(), 3000), "still in the main menu");
			bool joined = false;
			Assert.True(EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				if (!joined)
					joined = GameStart.TapToJoin();
				return GameStart.InMainMenu();
			}, 20000), "not back in the main menu: " + GameStart.State + " in " + Application.loadedLevelName);
			Until(() => UIModelManager.Instance != null);
		}

		[Fact]
		public void ASwitchOfLanguageLoadsItsPackageAndTheWindowsTextsChange()
		{
			string english = LanguageManager.GetText(LanguageKey.WINFRIEND_OTHER_FRIEND);
			SwitchLanguage(Language.zhCN);
			try
			{
				Assert.Equal(Language.zhCN, LanguageCache.CurLanguage);
				string chinese = LanguageManager.GetText(LanguageKey.WINFRIEND_OTHER_FRIEND);
				Assert.NotEqual(english, chinese);
				UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
				new NetSendGetOtherPlayerDataForRankList(GameStart.Game.Account.Other(10002).Id);
				UIBaseWindow profile = Opened(HudType.OtherPlayerInfo);
				Assert.True(Until(() => Text(profile, "Root/PlayerID") == string.Format(chinese, GameStart.Game.Account.Other(10002).Id)), "id: " + Text(profile, "Root/PlayerID"));
				UIManager.GetInstance().HideWindow(HudType.OtherPlayerInfo);
			}
			finally
			{
				SwitchLanguage(Language.enUS);
			}
			Assert.Equal(english, LanguageManager.GetText(LanguageKey.WINFRIEND_OTHER_FRIEND));
		}
	}
}
