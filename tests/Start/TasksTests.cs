// The tasks' jobs from the main menu: the task window lists the daily tasks with the progress the game server sent;
// a finished one is claimed (its gold is paid, it shows as done), an unfinished one offers no claim; its achievement
// tab lists the achievements with their progress. The events window shows the monthly sign-in calendar; today is
// signed in once (its gold is paid), a second tap is not taken. The weekly leaderboard lists the server's players, the
// highest score first, for the score chosen (the menu's rank button is hidden: the weekly task's link opens it).
using System;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class TasksTests
	{
		readonly MainMenuFixture m_Game;

		public TasksTests(MainMenuFixture game)
		{
			m_Game = game;
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
		}

		static bool RunUntil(Func<bool> done)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return done();
			}, 3000);
		}

		// The main menu's left panel button, as the player taps it.
		static UIBaseWindow Open(string button, HudType window)
		{
			Assert.True(RunUntil(() => GameStart.Shown(HudType.WinMainMenu) != null), "the main menu is not shown");
			UIBaseWindow menu = GameStart.Shown(HudType.WinMainMenu);
			GameStart.Press(menu.transform.Find("Root/MiddlePanel/MainMenuLeftPanel/Root/" + button).gameObject);
			Assert.True(RunUntil(() => GameStart.Shown(window) != null), window + " is not shown");
			return GameStart.Shown(window);
		}

		// The top bar's return, back to the window before (the main menu unless said).
		static void Return(HudType back = HudType.WinMainMenu)
		{
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(RunUntil(() => GameStart.Shown(back) != null), "not back in " + back);
		}

		static TaskItem Row(UIBaseWindow window, int taskId, string panel = "Daily")
		{
			foreach (TaskItem item in window.transform.Find(panel + "/Scroll/Grid").GetComponentsInChildren<TaskItem>())
				if (item.DataTask.id == taskId)
					return item;
			return null;
		}

		[Fact]
		public void AFinishedDailyTaskIsClaimedAndAnUnfinishedOneIsNot()
		{
			UIBaseWindow window = Open("TaskButton", HudType.winTaskPanel);
			Assert.True(RunUntil(() => Row(window, 5001) != null && Row(window, 5002) != null), "the daily tasks are not listed");
			TaskItem unfinished = Row(window, 5002);
			Assert.Equal("Kill 20 enemies", unfinished.TitleLbl.text);
			Assert.Contains("7[-][ffffff]/20", unfinished.ScheduleLbl.text);
			Assert.False(unfinished.PickBtn.activeSelf);
			Assert.True(unfinished.UnFinishBtn.activeSelf);

			int gold = GameProData.Inst().player.me.gameGold;
			GameStart.Press(Row(window, 5001).PickBtn);
			Assert.True(RunUntil(() => Row(window, 5001).CompleteBtn.activeSelf), "the claimed task is not shown as done");
			Assert.False(Row(window, 5001).PickBtn.activeSelf);
			Assert.Equal(gold + 100, GameProData.Inst().player.me.gameGold);
			Assert.Equal(gold + 100, GameStart.Game.Account.Gold);
			Return();
		}

		[Fact]
		public void TheAchievementTabListsTheAchievementsWithTheirProgress()
		{
			UIBaseWindow window = Open("TaskButton", HudType.winTaskPanel);
			GameStart.Press(window.transform.Find("Tabs/AchieveTab").gameObject);
			Assert.True(RunUntil(() => Row(window, 5005, "Achieve") != null), "the achievements are not listed");
			Assert.False(window.transform.Find("Daily").gameObject.activeSelf);
			Assert.Contains("7[-][ffffff]/100", Row(window, 5005, "Achieve").ScheduleLbl.text);
			Assert.True(Row(window, 5004, "Achieve").PickBtn.activeSelf);
			Return();
		}

		[Fact]
		public void TodayIsSignedInOnceFromTheEventsWindow()
		{
			UIBaseWindow window = Open("ActivityButton", HudType.winActivityNew);
			Activity30Panel signIn = window.GetComponentInChildren<Activity30Panel>();
			Assert.True(signIn != null && RunUntil(() => signIn.DailyGrid.transform.childCount == 5), "the sign-in calendar is not shown");
			ActivityDailyDataInfo today = signIn.DailyGrid.transform.Find("2").GetComponent<ActivityDailyDataInfo>();
			Assert.True(signIn.DailyGrid.transform.Find("1").GetComponent<ActivityDailyDataInfo>().hook.gameObject.activeSelf);
			Assert.False(today.hook.gameObject.activeSelf);
			Assert.Equal("x300", today.countLab.text);

			int gold = GameProData.Inst().player.me.gameGold;
			GameStart.Press(signIn.mBtn);
			Assert.True(RunUntil(() => today.hook.gameObject.activeSelf), "today is not shown as signed");
			Assert.Equal(gold + 300, GameProData.Inst().player.me.gameGold);
			Assert.False(signIn.mBtn.GetComponent<BoxCollider>().enabled);
			GameStart.Press(signIn.mBtn);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(gold + 300, GameStart.Game.Account.Gold);
			GameStart.Press(window.transform.Find("CloseBtn").gameObject);
			Assert.True(RunUntil(() => GameStart.Shown(HudType.winActivityNew) == null), "the events window is still shown");
		}

		// The rows of the leaderboard shown, name and score each, once the first count rows are filled.
		static string[] Rows(Transform rows, int count)
		{
			Assert.True(RunUntil(() => rows.childCount >= count && rows.GetChild(count - 1).gameObject.activeSelf
				&& rows.GetChild(count - 1).GetComponent<RankMemberItem>().ScoreLbl.text != ""), "no rows");
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
			{
				RankMemberItem row = rows.GetChild(i).GetComponent<RankMemberItem>();
				names[i] = row.PlayerNameLbl.text.TrimEnd('\0') + " " + row.ScoreLbl.text;
			}
			return names;
		}

		[Fact]
		public void TheWeeklyLeaderboardListsTheServersPlayersByTheScoreChosen()
		{
			UIBaseWindow tasks = Open("TaskButton", HudType.winTaskPanel);
			GameStart.Press(tasks.transform.Find("Tabs/GrowTab").gameObject);
			Assert.True(RunUntil(() => Row(tasks, 5006, "Grow") != null), "the weekly task is not listed");
			GameStart.Press(Row(tasks, 5006, "Grow").GoToFinishBtn);
			Assert.True(RunUntil(() => GameStart.Shown(HudType.winRankList) != null), "the leaderboard is not shown");
			Transform window = GameStart.Shown(HudType.winRankList).transform;
			Transform rows = window.Find("Members/ScrollTwo/Grid");
			Assert.Equal(new[] { "Alpha 30", "Charlie 15", "Tester 7", "Bravo 4" }, Rows(rows, 4));
			RankMemberItem self = window.Find("Members/SelfTwo").GetComponent<RankMemberItem>();
			Assert.Equal("comm_1_icon_3rd_phb", self.PlayerRankSprite.spriteName);

			GameStart.Press(window.Find("Scores/1").gameObject);
			Assert.True(RunUntil(() => rows.GetChild(3).GetComponent<RankMemberItem>().ScoreLbl.text.Contains(".")), "the kills per death are not listed");
			Assert.Equal(new[] { "Bravo 4.0", "Alpha 3.0", "Tester 1.4", "Charlie 1.0" }, Rows(rows, 4));
			Return(HudType.winTaskPanel);
			Return();
		}
	}
}
