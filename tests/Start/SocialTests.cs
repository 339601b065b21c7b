// The social jobs from the main menu, as the player taps them, against the game server stand-in's other players:
// friends (search, ask, accept).
using System;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class SocialTests
	{
		readonly MainMenuFixture m_Game;

		public SocialTests(MainMenuFixture game)
		{
			m_Game = game;
		}

		static bool Until(Func<bool> done)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return done();
			}, 3000);
		}

		static void Frames(int count)
		{
			int end = Time.frameCount + count;
			Until(delegate { return Time.frameCount >= end; });
		}

		static void Tap(Transform root, string path)
		{
			Transform t = root.Find(path);
			Assert.True(t != null && t.gameObject.activeInHierarchy, path + " is not shown");
			GameStart.Press(t.gameObject);
		}

		// The window that the top bar's button opens.
		static Transform Open(string button, HudType window)
		{
			Tap(MainMenuFixture.Shown(HudType.Hud_TopBar).transform, "RightTop/" + button);
			Assert.True(Until(delegate { return MainMenuFixture.Shown(window) != null; }), window + " is not shown");
			Frames(20);
			return MainMenuFixture.Shown(window).transform;
		}

		// The names on the shown rows under the grid.
		static string Names(Transform grid)
		{
			string names = "";
			foreach (Transform row in grid)
				if (row.gameObject.activeSelf && row.Find("Name") != null)
					names += row.Find("Name").GetComponent<UILabel>().text + ";";
			return names;
		}

		[Fact]
		public void FriendsAreFoundAskedAndAcceptedFromTheFriendWindow()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform win = Open("FriendButton", HudType.winFriend);
			Transform found = win.Find("OtherScrollView/Grid");
			Tap(win, "Tabs/TabSearch");
			win.Find("InputText").GetComponent<UIInput>().value = "ali";
			Tap(win, "BtnSearch");
			Assert.True(Until(delegate { return Names(found) == "Alice;"; }), "search: " + Names(found));

			Tap(found, "FriendAddItem/BtnAdd");
			Assert.True(Until(delegate { return GameProData.Inst().mFriendManager.CheckIsInFriendList(10002); }), "Alice did not accept");
			Tap(win, "Tabs/TabApply");
			Assert.True(Until(delegate { return Names(found) == "Bob;"; }), "applications: " + Names(found));
			Tap(found, "FriendApplyItem/BtnAgree");
			Assert.True(Until(delegate { return GameProData.Inst().mFriendManager.CheckIsInFriendList(10003); }), "Bob's friend data did not come");
			Tap(win, "Tabs/TabFriend");
			Transform friends = win.Find("LoopScrollView/Grid");
			Assert.True(Until(delegate { return Names(friends).Contains("Alice;") && Names(friends).Contains("Bob;"); }), "friends: " + Names(friends));
			Assert.Equal(new[] { 100, 10002, 10003 }, GameStart.Game.Account.Friends.ToArray());
		}
	}
}
