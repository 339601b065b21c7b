// The game server's accounts, from starts of their own: the account is kept in the data folder, so a start again with
// the same folder goes on with it (the settings guide passed, friend requests turned off in the settings, as the login
// sends them back); an event's picture sent at the login; a uid the server doesn't hold gets a new account, whose
// forced tutorial starts in the lobby.
using System;
using System.IO;
using System.Threading;
using CSUI.Core;
using Servers;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	public class AccountsTests
	{
		static void Open(string folder, string uid)
		{
			GuideTests.Forget();
			TestAccount.SignedIn = uid;
			GameStart.Log = null;
			GameStart.Open(folder);
		}

		static void Close()
		{
			GuideTests.Close();
			TestAccount.SignedIn = TestAccount.Uid;
		}

		static bool RunUntil(Func<bool> done)
		{
			return GuideTests.RunUntil(done);
		}

		static UIToggle FriendsToggle()
		{
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn").gameObject);
			EngineHost.RunFrames(2);
			for (int taps = 0; taps < 8 && GameStart.Shown(HudType.WinGuideSetting) != null; taps++)
			{
				EngineHost.RunFrames(40);
				GameStart.Press(GameStart.Shown(HudType.WinGuideSetting).gameObject);
				if (GameStart.Shown(HudType.WinGuideSetting) == null)
					GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn").gameObject);
			}
			Assert.True(RunUntil(() => GameStart.Shown(HudType.WinSetting) != null), "no settings");
			EngineHost.RunFrames(2);
			return GameStart.Shown(HudType.WinSetting).transform.Find("Basic/Friends").GetComponent<UIToggle>();
		}

		[Fact]
		public void TheAccountIsKeptInTheDataFolderAndAStartAgainGoesOnWithIt()
		{
			string folder = Path.Combine(Path.GetTempPath(), "AccountsTests-" + Guid.NewGuid().ToString("N"));
			try
			{
				Open(folder, TestAccount.Uid);
				Assert.True(RunUntil(GameStart.InMainMenu), "no main menu: " + GameStart.State + " in " + Application.loadedLevelName);
				UIToggle friends = FriendsToggle();
				Assert.True(RunUntil(() => friends.value), "friend requests are not open");
				GameStart.Press(friends.gameObject);
				Assert.True(RunUntil(() => !GameStart.Game.Account.AcceptsFriends), "the server keeps friend requests open");
				// Written to its file once the answer is sent.
				EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 50);
				Close();

				Open(folder, TestAccount.Uid);
				Assert.False(GameStart.Game.Account.AcceptsFriends);
				Assert.True(RunUntil(GameStart.InMainMenu), "no main menu after the restart: " + GameStart.State + " in " + Application.loadedLevelName);
				// The settings guide was passed: the settings open at once, friend requests off as the login sent them.
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn").gameObject);
				EngineHost.RunFrames(2);
				Assert.Null(GameStart.Shown(HudType.WinGuideSetting));
				Assert.True(RunUntil(() => GameStart.Shown(HudType.WinSetting) != null), "no settings");
				EngineHost.RunFrames(2);
				Assert.False(GameStart.Shown(HudType.WinSetting).transform.Find("Basic/Friends").GetComponent<UIToggle>().value);
			}
			finally
			{
				Close();
			}
		}

		// An event with a picture on the server: the login sends it (7750) and its picture pops up over the main menu.
		[Fact]
		public void TheLoginSendsTheEventsPictures()
		{
			try
			{
				Open(Path.Combine(Path.GetTempPath(), "AccountsTests-" + Guid.NewGuid().ToString("N")), TestAccount.Uid);
				GameStart.Game.PushEventPictures("http://" + GameStart.Http.Address + "/eventpic.png", "Task week", "winTaskPanel");
				Assert.True(RunUntil(() => GameStart.InMainMenu() && GameStart.Shown(HudType.WinActivityPicsPop) != null), "no event picture, " + GameStart.State + " in " + Application.loadedLevelName);
				Transform pic = GameStart.Shown(HudType.WinActivityPicsPop).transform.Find("Pic0");
				Assert.True(RunUntil(() => pic.Find("Title").GetComponent<UILabel>().text == "Task week"), "the picture is not shown");
			}
			finally
			{
				Close();
			}
		}

		[Fact]
		public void ANewUidGetsANewAccountWhoseTutorialStarts()
		{
			try
			{
				Open(Path.Combine(Path.GetTempPath(), "AccountsTests-" + Guid.NewGuid().ToString("N")), "20777");
				Assert.Equal(0, GameStart.Game.Account.ServerValues[7]);
				Assert.True(RunUntil(() => GameStart.Shown(HudType.winGuideTalkByPlot) != null), "no tutorial, " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.Equal("LV.1", GameStart.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/Level").GetComponent<UILabel>().text);
				Assert.Equal("Player20777", GameStart.Shown(HudType.Hud_TopBar).transform.Find("PlayerInfo/Name").GetComponent<UILabel>().text);
			}
			finally
			{
				Close();
			}
		}
	}
}
