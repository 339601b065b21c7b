// The lobby jobs from the main menu the shared start reached: the top bar's and the menu bar's buttons open their
// windows, and each window of the lobby shows what the game server stand-in answers from the test account's state.
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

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

		static bool Until(System.Func<bool> done)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return done();
			}, 3000);
		}

		static UIBaseWindow Opened(HudType window)
		{
			Assert.True(Until(() => MainMenuFixture.Shown(window) != null), window + " is not shown");
			return MainMenuFixture.Shown(window);
		}

		// The top bar's return button, as the player leaves a window for the menu.
		static void BackToMenu()
		{
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn");
			Until(() => UIManager.GetInstance().curShownNormalWindow == null || UIManager.GetInstance().curShownNormalWindow.GetID == HudType.WinMainMenu);
		}

		[Fact]
		public void TheTopBarButtonsOpenTheirWindows()
		{
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/RightTop/SettingBtn");
			Opened(HudType.WinSetting);
			UIManager.GetInstance().HideWindow(HudType.WinSetting);
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/RightTop/MailButton");
			Opened(HudType.winMail);
			BackToMenu();
		}
	}
}
