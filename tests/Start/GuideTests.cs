// The forced first-time tutorial, from starts of their own: a new account (the game server's guide step 0) is led into
// the guide instead of the main menu; its talk is tapped through, the lobby opens, the button the guide points at is
// tapped and the guide ends in the main menu, its end kept by the server. The step reached is kept by the server, so a
// start after the first talk goes on from there.
using System;
using System.IO;
using System.Threading;
using Broadcast;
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
		static void Open(int guideStep)
		{
			Forget();
			GameStart.Log = null;
			GameStart.Open(Path.Combine(Path.GetTempPath(), "GuideTests-" + Guid.NewGuid().ToString("N")));
			GameStart.Game.Account.ServerValues[GuideStep] = guideStep;
		}

		static void Close()
		{
			Application.Quit();
			GameStart.Close();
			Forget();
		}

		static void Forget()
		{
			EngineHost.Reset();
			GameProData.ReplaceGameProData(null);
			CheckGuideTypeDelegate.OnCheckGuideType = null;
			BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_STEP_START.ToString());
			BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_STEP_END.ToString());
		}

		static bool RunUntil(Func<bool> done)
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
		// at a player's pace; the text of each page is kept.
		static string TalkThrough()
		{
			string said = "";
			for (int taps = 0; taps < 8 && MainMenuFixture.Shown(HudType.winGuideTalk) != null; taps++)
			{
				UIBaseWindow talk = MainMenuFixture.Shown(HudType.winGuideTalk);
				EngineHost.RunFrames(20);
				string page = talk.transform.Find("Des").GetComponent<UILabel>().text;
				if (!said.EndsWith(page))
					said += page;
				GameStart.Press(talk.gameObject);
				EngineHost.RunFrames(20);
			}
			return said;
		}

		[Fact]
		public void ANewAccountIsLedThroughTheGuideToTheMainMenuAndARestartGoesOnFromTheStepReached()
		{
			try
			{
				Open(0);
				Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winGuideTalk) != null), "no guide talk, " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.NotEqual("MainMenu", Application.loadedLevelName);
				Assert.Contains("This is your first day.", TalkThrough());
				Assert.True(RunUntil(() => GameStart.Game.Account.ServerValues[GuideStep] == 7), "step not kept");
				int reached = GameStart.Game.Account.ServerValues[GuideStep];
				Close();

				Open(reached);
				Assert.True(RunUntil(() => MainMenuFixture.Shown(HudType.winGuideTalk) != null), "no guide talk after the restart: " + GameStart.State + " in " + Application.loadedLevelName);
				Assert.Contains("Welcome back", TalkThrough());
				Assert.True(RunUntil(MainMenuFixture.InMainMenu), "no main menu: " + GameStart.State + " in " + Application.loadedLevelName);
				Transform setting = MainMenuFixture.Shown(HudType.Hud_TopBar).transform.Find("RightTop/SettingBtn");
				EngineHost.RunFrames(20);
				Assert.Equal(7, GameStart.Game.Account.ServerValues[GuideStep]);
				GameStart.Press(setting.gameObject);
				Assert.True(RunUntil(() => GameStart.Game.Account.ServerValues[GuideStep] >= 1000), "guide not ended: step " + GameStart.Game.Account.ServerValues[GuideStep]);
				Assert.False(GuideManager.Inst.IsGuideRuning());
				Assert.True(MainMenuFixture.InMainMenu());
			}
			finally
			{
				Close();
			}
		}
	}
}
