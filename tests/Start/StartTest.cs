// The start job: from the first scene through the notice, SDK sign-in, update, language package, server list and
// Join to the main menu, where the top bar shows the name and gold the game server sent (no loading screen over it);
// and a connection that the game server drops is made again from the tip the player taps, back in the main menu; a server
// list whose last server has no url still lists its servers.
using System.Threading;
using AppStart;
using CS.Net;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class StartTest
	{
		readonly MainMenuFixture m_Game;

		public StartTest(MainMenuFixture game)
		{
			m_Game = game;
		}

		static string Label(UIBaseWindow window, string path)
		{
			return window.transform.Find(path).GetComponent<UILabel>().text;
		}

		[Fact]
		public void TheStartReachesTheMainMenuWithTheNameAndGoldTheServerSent()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			UIBaseWindow topBar = GameStart.Shown(HudType.Hud_TopBar);
			Assert.Equal(GameStart.Game.Account.Name, Label(topBar, "PlayerInfo/Name"));
			Assert.Equal(GameStart.Game.Account.Gold.ToString(), Label(topBar, "RightTop/Gold/Label"));
			LoadingScenceProgressManager loading = LoadingScenceProgressManager.Inst;
			Assert.False(loading.enabled && loading.gameObject.activeInHierarchy, "the loading screen shows over the main menu");
		}

		// The SDK stand-in signs the test account in without a guest key: no guest.
		[Fact]
		public void TheSdkSignInWithoutAGuestKeyIsNoGuest()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Assert.Equal("0", PhonePlatformEvent.guest);
		}

		[Fact]
		public void ADroppedConnectionIsMadeAgainFromTheTipBackInTheMainMenu()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Game.DropClient();
			Transform tip = AppStartManager.Inst.tip.transform.Find("Default");
			Assert.True(EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return tip.gameObject.activeInHierarchy;
			}, 3000), "no tip after the drop");

			GameStart.Press(tip.Find("OKButton").gameObject);
			Assert.True(EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return !AppReconnect.Reconnect_running && PhotonTool.clinet.state == NetState.Connected && GameStart.InMainMenu();
			}, 3000), "not back in the main menu: " + GameStart.State + " in " + Application.loadedLevelName);
			Assert.False(tip.gameObject.activeInHierarchy);
			// The reconnect's logout clears RoomCheck, which the login's main menu sets (UIMainDriver.InitWaitRoom) and which
			// the reconnect does not load again: set back as the login left it, so that the next test's return from a fight
			// opens the mode window, not the login's first main menu.
			GameRunningData.Instance.RoomCheck = true;
		}

		[Fact]
		public void AServerListWhoseLastServerHasNoUrlStillListsItsServers()
		{
			AppRemote remote = new AppRemote();
			remote.Parse("{\"server\":[{\"region\":\"Local\",\"serlist\":[{\"id\":1,\"url\":\"127.0.0.1\"}]}],\"last\":{\"id\":1}}".hashtableFromJson());
			Assert.Equal(1, remote.Count);
		}
	}
}
