// The tasks' jobs from the main menu: the task window lists the daily tasks with the progress the game server sent;
// a finished one is claimed (its gold is paid, it shows as done), an unfinished one offers no claim; its achievement
// tab lists the achievements with their progress. The events window shows the monthly sign-in calendar; today is
// signed in once (its gold is paid, the reward tip shows it), a second tap is not taken. The weekly leaderboard lists the server's players, the
// highest score first, for the score chosen (the menu's rank button is hidden: the weekly task's link opens it); its
// arena tab lists them by their records of all match types.
// The login-days prize (the old HudManager's window, under the scene's HudRoot) pays today's diamonds once. The story
// chapters open where the account's cleared stages lead, with their stages and the challenges' rewards; a stage open
// is started. The event
// list the server sends (only when this test asks) pops up its picture over the main menu; its button opens the window
// it links.
using System;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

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

		// The main menu's left panel button, as the player taps it.
		internal static UIBaseWindow Open(string button, HudType window)
		{
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "the main menu is not shown");
			UIBaseWindow menu = GameStart.Shown(HudType.WinMainMenu);
			GameStart.Press(menu.transform.Find("Root/MiddlePanel/MainMenuLeftPanel/Root/" + button).gameObject);
			Assert.True(Until(() => GameStart.Shown(window) != null), window + " is not shown");
			return GameStart.Shown(window);
		}

		// The top bar's return, back to the window before (the main menu unless said).
		internal static void Return(HudType back = HudType.WinMainMenu)
		{
			GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
			Assert.True(Until(() => GameStart.Shown(back) != null), "not back in " + back);
		}

		internal static TaskItem Row(UIBaseWindow window, int taskId, string panel = "Daily")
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
			Assert.True(Until(() => Row(window, 5001) != null && Row(window, 5002) != null), "the daily tasks are not listed");
			TaskItem unfinished = Row(window, 5002);
			Assert.Equal("Kill 20 enemies", unfinished.TitleLbl.text);
			Assert.Contains("7[-][ffffff]/20", unfinished.ScheduleLbl.text);
			Assert.False(unfinished.PickBtn.activeSelf);
			Assert.True(unfinished.UnFinishBtn.activeSelf);

			int gold = GameProData.Inst().player.me.gameGold;
			GameStart.Press(Row(window, 5001).PickBtn);
			Assert.Equal("gold x100", Reward());
			Assert.True(Until(() => Row(window, 5001).CompleteBtn.activeSelf), "the claimed task is not shown as done");
			Assert.False(Row(window, 5001).PickBtn.activeSelf);
			Assert.Equal(gold + 100, GameProData.Inst().player.me.gameGold);
			Assert.Equal(gold + 100, GameStart.Game.Account.Gold);
			Return();
		}

		// The growth tab is headed by its chapter (mission 5007: its tasks 5003 and 5006), its progress the tasks claimed.
		[Fact]
		public void TheGrowthTabShowsItsChapterAndItsTasksClaimed()
		{
			UIBaseWindow window = Open("TaskButton", HudType.winTaskPanel);
			GameStart.Press(window.transform.Find("Tabs/GrowTab").gameObject);
			Transform grow = window.transform.Find("Grow");
			Assert.True(Until(() => grow.Find("Title").GetComponent<UILabel>().text == "Chapter 1: Recruit"), "the chapter is not shown");
			Assert.Equal("Not done", grow.Find("Chapter/RewardBtn/Label").GetComponent<UILabel>().text);
			Assert.True(Until(() => Row(window, 5003, "Grow") != null), "the growth tasks are not listed");
			Assert.Equal("0%", grow.Find("Chapter/Progress/Label").GetComponent<UILabel>().text);
			GameStart.Press(Row(window, 5003, "Grow").PickBtn);
			Assert.Equal("gold x500", Reward());
			Assert.True(Until(() => grow.Find("Chapter/Progress/Label").GetComponent<UILabel>().text == "50%"), "the chapter's progress is not shown");
			Assert.Equal("Not done", grow.Find("Chapter/RewardBtn/Label").GetComponent<UILabel>().text);
			Return();
		}

		[Fact]
		public void TheAchievementTabListsTheAchievementsWithTheirProgress()
		{
			UIBaseWindow window = Open("TaskButton", HudType.winTaskPanel);
			GameStart.Press(window.transform.Find("Tabs/AchieveTab").gameObject);
			Assert.True(Until(() => Row(window, 5005, "Achieve") != null), "the achievements are not listed");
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
			Assert.True(signIn != null && Until(() => signIn.DailyGrid.transform.childCount == 5), "the sign-in calendar is not shown");
			ActivityDailyDataInfo today = signIn.DailyGrid.transform.Find("2").GetComponent<ActivityDailyDataInfo>();
			Assert.True(signIn.DailyGrid.transform.Find("1").GetComponent<ActivityDailyDataInfo>().hook.gameObject.activeSelf);
			Assert.False(today.hook.gameObject.activeSelf);
			Assert.Equal("x300", today.countLab.text);

			int gold = GameProData.Inst().player.me.gameGold;
			GameStart.Press(signIn.mBtn);
			Assert.Equal("gold x300", Reward());
			Assert.True(Until(() => today.hook.gameObject.activeSelf), "today is not shown as signed");
			Assert.Equal("Signed in 3 days in a row", signIn.Daily.text);
			Assert.Equal(gold + 300, GameProData.Inst().player.me.gameGold);
			Assert.False(signIn.mBtn.GetComponent<BoxCollider>().enabled);
			GameStart.Press(signIn.mBtn);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(gold + 300, GameStart.Game.Account.Gold);
			GameStart.Press(window.transform.Find("CloseBtn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winActivityNew) == null), "the events window is still shown");
		}

		// The rows of the leaderboard shown, name and score each, once the first count rows are filled.
		static string[] Rows(Transform rows, int count)
		{
			Assert.True(Until(() => rows.childCount >= count && rows.GetChild(count - 1).gameObject.activeSelf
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
			Assert.True(Until(() => Row(tasks, 5006, "Grow") != null), "the weekly task is not listed");
			GameStart.Press(Row(tasks, 5006, "Grow").GoToFinishBtn);
			Assert.True(Until(() => GameStart.Shown(HudType.winRankList) != null), "the leaderboard is not shown");
			Transform window = GameStart.Shown(HudType.winRankList).transform;
			Transform rows = window.Find("Members/ScrollTwo/Grid");
			Assert.Equal(new[] { "Alpha 30", "Charlie 15", "Tester 7", "Bravo 4" }, Rows(rows, 4));
			foreach (Transform match in window.Find("ModePanel/Scroll/0/Matches"))
				Assert.NotEqual(match.Find("Sel").gameObject.activeSelf, match.Find("Unsel").gameObject.activeSelf);
			RankMemberItem self = window.Find("Members/SelfTwo").GetComponent<RankMemberItem>();
			Assert.Equal("comm_1_icon_3rd_phb", self.PlayerRankSprite.spriteName);
			// Another player's head opens the row's operations, whose details show the profile.
			GameStart.Press(rows.GetChild(0).Find("Head").gameObject);
			EngineHost.RunFrames(2);
			GameStart.Press(window.Find("Operation/Player/BtnCheckDetale").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.OtherPlayerInfo) != null
				&& GameStart.Shown(HudType.OtherPlayerInfo).transform.Find("Root/Name").GetComponent<UILabel>().text.StartsWith("Alpha")), "the profile is not shown");
			GameStart.Press(GameStart.Shown(HudType.OtherPlayerInfo).transform.Find("Root/CloseBtn").gameObject);

			GameStart.Press(window.Find("Scores/1").gameObject);
			Assert.True(Until(() => rows.GetChild(3).GetComponent<RankMemberItem>().ScoreLbl.text.Contains(".")), "the kills per death are not listed");
			Assert.Equal(new[] { "Bravo 4.0", "Alpha 3.0", "Tester 1.4", "Charlie 1.0" }, Rows(rows, 4));

			// The arena tab: the records of all match types together, by kills, then by head shots.
			GameStart.Press(window.Find("RankTabs/1").gameObject);
			Assert.True(Until(() => rows.GetChild(0).GetComponent<RankMemberItem>().ScoreLbl.text == "42"), "the arena list is not shown");
			Assert.Equal(new[] { "Alpha 42", "Charlie 15", "Tester 7", "Bravo 4" }, Rows(rows, 4));
			GameStart.Press(window.Find("Scores/2").gameObject);
			Assert.True(Until(() => rows.GetChild(0).GetComponent<RankMemberItem>().ScoreLbl.text == "10"), "the head shots are not listed");
			Assert.Equal(new[] { "Alpha 10", "Bravo 3", "Tester 2", "Charlie 0" }, Rows(rows, 4));
			GameStart.Press(window.Find("RankTabs/0").gameObject);

			// On the weekly spending board a player's row with a team names the team's guild.
			RankMemberItem row = UnityEngine.Object.Instantiate(rows.GetChild(0).gameObject).GetComponent<RankMemberItem>();
			row.GuidName = new GameObject("Guild").AddComponent<UILabel>();
			row.IconArchor = row.gameObject;
			row.GuildIconPfb = new GameObject("Emblem").AddComponent<GuildIconItem>();
			ProxyGuild.Instance.GuildSearch.Add(new GuildData { GuildId = 77, Name = "Wolves" });
			row.UpdateUI(new DataRank { rank = 1, name = "Alpha", level = 5, teamId = 77, ScoreType = E_RANKSCORETYPE.WEEK_CONSUME });
			EngineHost.RunFrames(2);
			ProxyGuild.Instance.GuildSearch.RemoveAll(g => g.GuildId == 77);
			Assert.Equal("Wolves", row.GuidName.text);
			UnityEngine.Object.Destroy(row.gameObject);
			Return(HudType.winTaskPanel);
			Return();
		}

		[Fact]
		public void TodaysLoginPrizeIsClaimedOnce()
		{
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "the main menu is not shown");
			GameObject button = GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/MiddlePanel/MainMenuLeftPanel/Root/Daily05Button").gameObject;
			Assert.True(Until(() => button.activeInHierarchy), "the login-days button is not shown");
			GameStart.Press(button);
			Assert.True(Until(() => HudManager.Instance.GetHud(HudType.Win05Landing) != null), "the login-days window is not shown");
			Transform window = HudManager.Instance.GetHud(HudType.Win05Landing).transform;
			Assert.True(window.IsChildOf(HudRoot.Instance.ShowHudRoot.transform));
			Assert.True(Until(() => window.Find("Panel/Grid").childCount == 3), "the prizes are not listed");
			Assert.Contains("2", window.Find("Panel/TitleLab").GetComponent<UILabel>().text);
			Activity05PanelItem today = window.Find("Panel/Grid").GetChild(2).GetComponent<Activity05PanelItem>();
			Assert.False(today.hookLogo.gameObject.activeSelf);

			// Day 2's row (loadreward): 20 diamonds, shown by the diamond tip.
			int had = GameProData.Inst().player.me.gameIngot;
			GameStart.Press(today.gameObject);
			Assert.True(Until(() => today.hookLogo.gameObject.activeSelf), "today's prize is not shown as claimed");
			Assert.DoesNotContain("Claim", window.Find("Panel/LandinsLab").GetComponent<UILabel>().text);
			Transform tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.DiamondEffect).win.transform;
			Assert.True(Until(() => tip.gameObject.activeInHierarchy && GameProData.Inst().player.me.gameIngot == had + 20), "the diamonds are not paid");
			Assert.Contains("20", tip.Find("Diamond").GetComponent<UILabel>().text);
			GameStart.Press(tip.Find("CloseBtn").gameObject);
			Assert.Equal(0, ProxyLandingPrize.Instance.IsLanding);
			GameStart.Press(today.gameObject);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 300);
			Assert.Equal(had + 20, GameStart.Game.Account.Diamonds);

			GameStart.Press(window.Find("Panel/CloseBtn").gameObject);
			Assert.True(Until(() => HudManager.Instance.GetHud(HudType.Win05Landing) == null), "the login-days window is still shown");
		}

		// The chapters (pvedate 10001-10003, chapter 0 shown as 1; 10101, chapter 1): the cleared stage opens the next, whose
		// start asks the game server to enter it (7605 -> 7606); a locked stage is not asked for.
		[Fact]
		public void TheStoryChaptersOpenAsFarAsTheAccountsClearedStagesLead()
		{
			// The main menu's story button (GameModeManager's).
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "the main menu is not shown");
			GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/MiddlePanel/GameModes/comm_1_word_mode_single").gameObject);
			Assert.True(Until(() => HudManager.Instance.GetHud(HudType.winPVEPlotTask) != null), "no chapters window");
			Transform window = HudManager.Instance.GetHud(HudType.winPVEPlotTask).transform;
			Transform chapters = window.Find("Panel/Big/Grid");
			Assert.True(Until(() => chapters.childCount == 2 && !chapters.Find("0/Lock").gameObject.activeSelf), "the chapters are not listed");
			Assert.True(chapters.Find("1/Lock").gameObject.activeSelf);
			Assert.Equal(3, GameProData.Inst().pvePlotManager.GetDataById(10001).star);

			GameStart.Press(chapters.Find("0").gameObject);
			Transform stages = window.Find("Panel/Small/Grid");
			Assert.True(Until(() => stages.Find("10003") != null && !stages.Find("10002/Lock").gameObject.activeSelf), "the chapter's stages are not listed");
			Assert.True(stages.Find("10003/Lock").gameObject.activeSelf);
			Assert.Equal("Chapter 1: Harbour", window.Find("Panel/Big/TitleLabel").GetComponent<UILabel>().text);
			Assert.Equal("Win within 5 minutes([feef00]GoldX100[-])", window.Find("Panel/Small/ExTasks/1").GetComponent<UILabel>().text);
			Assert.Equal("Lose no more than 2 lives([feef00]ExpX50[-])", window.Find("Panel/Small/ExTasks/2").GetComponent<UILabel>().text);
			Assert.False(window.Find("Panel/Small/ExTasks/3").gameObject.activeSelf);

			GameStart.Press(stages.Find("10003").gameObject);
			GameStart.Press(window.Find("Panel/Small/StartBtn").gameObject);
			GameStart.Press(stages.Find("10002").gameObject);
			Assert.False(stages.Find("10001").GetComponent<UIToggle>().value, "the stage before is still chosen");
			GameStart.Press(window.Find("Panel/Small/StartBtn").gameObject);
			Assert.True(Until(() => GameStaticData.IntoPveId != 0), "the stage is not entered");
			Assert.Equal(10002, GameStaticData.IntoPveId);

			GameStart.Press(chapters.Find("1").gameObject);
			EngineHost.RunUntil(() => { Thread.Sleep(2); return false; }, 100);
			Assert.Equal(0, GameProData.Inst().pvePlotManager.curBigId);
			GameStart.Press(window.Find("Panel/CloseBtn").gameObject);
			Assert.True(Until(() => HudManager.Instance.GetHud(HudType.winPVEPlotTask) == null), "the chapters are still shown");
		}

		[Fact]
		public void AnEventPicturePopsUpOverTheMainMenuAndItsButtonOpensItsWindow()
		{
			Assert.True(Until(() => GameStart.Shown(HudType.WinMainMenu) != null), "the main menu is not shown");
			GameStart.Game.PushEventPictures("http://" + GameStart.Http.Address + "/eventpic.png", "Task week", "winTaskPanel");
			Assert.True(Until(() => GameStart.Shown(HudType.WinActivityPicsPop) != null), "the event picture does not pop up");
			Transform pic = GameStart.Shown(HudType.WinActivityPicsPop).transform.Find("Pic0");
			Assert.True(Until(() => pic.localScale == Vector3.one), "the picture is not shown");
			Assert.Equal("Task week", pic.Find("Title").GetComponent<UILabel>().text);
			Assert.Equal(Vector3.zero, GameStart.Shown(HudType.WinActivityPicsPop).transform.Find("Pic1").localScale);

			GameStart.Press(pic.Find("LinkBtn").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winTaskPanel) != null), "the linked window is not shown");
			Assert.Null(GameStart.Shown(HudType.WinActivityPicsPop));
			Return();
		}
	}
}
