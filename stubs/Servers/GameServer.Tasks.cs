// Stand-in for the game's TCP game server, the tasks part: the account's daily and growth tasks and achievements,
// sent at the login (7502 each: progress and state), and the claim of a task's prize (7505): a finished task (progress
// at its goal, not yet claimed) pays its gold (7110), is marked claimed (7502, state 10) and 7506 tells the result (0,
// with the items paid); a task unknown, unfinished or claimed already gets 7506 with result 1 and nothing changes. The
// growth chapter's progress (its tasks claimed) is sent again with each claim of one of its tasks. A room's fight paid
// counts toward the tasks that count it (the mission row's behavior: 1 fights won, 2 kills) and into the weekly record
// of its mode; the tasks moved are sent again (7502). The kills the client reports in a mode (7553, a head kill 7555: the
// mode's name, the weapon, the map) come from the room fights, whose kills the fight's pay counts; a head kill, which the
// room server does not tell, counts toward the tasks of head kills (behavior 4) and into the mode's weekly record (7502
// for each task moved). The client waits for no answer.
// Events: the monthly sign-in (activity 30) is added at the login (7740) with the account's sign-in calendar (7462:
// month, the days signed as bits, today); signing in (7463) marks today, pays today's gold (day x 100, as the
// checkins rows 201805xx say) and answers 7464 with 0; a second sign-in the same day answers 7464 with 2.
// Leaderboards: the weekly list of a match type and score (11001) is made from the records of the server's players
// (the test account's among them), the highest score first (ties by player id), with the asker's rank and score (11002).
// The arena list (11005) of a score is made the same way from the players' records of all match types together (11006,
// the score named by its code: 1 kills, 2 head shots, 3 kills per death).
// The login-days prize: open (7278) and the account's login days with today's prize unclaimed (7272, 1) at the login;
// the claim (7273) pays the day's loadreward row (its diamonds, 7108, or its item into the bag, 7222), marks today
// claimed (7272, 0) and answers 7274 with 0; a second claim the same day answers 7274 with 1.
// The personalised event list (7750): the events' picture pop-ups, each with its picture's address and the window its
// button links to, sent at the login and when an event is added (PushEventPictures).
// The story chapters: the stages the account has cleared, each with its score, stars and times cleared (7602 each).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The tasks' progress by task id (where it is not the level or a weekly record).
		public readonly Dictionary<int, int> TaskProgress = new Dictionary<int, int> { { 5001, 3 }, { 5002, 7 }, { 5004, 7 }, { 5005, 7 } };
		public readonly HashSet<int> TasksClaimed = new HashSet<int>();
		// The sign-in calendar: its month, today's day in it and the days signed (bit d-1 for day d).
		public int SignMonth = 201805, SignToday = 3, SignedDays = 3;
		// The account's weekly records by match type: kills, deaths, head shots.
		public readonly Dictionary<int, int[]> WeekRecords = new Dictionary<int, int[]> { { 201, new[] { 7, 5, 2 } } };
		// The days logged in and whether today's login prize is claimed.
		public int LoginDays = 2;
		public bool LoginPrizeClaimed;
		// The story stages cleared by pvedate id: score, stars, times cleared.
		public readonly Dictionary<int, int[]> PveStages = new Dictionary<int, int[]> { { 10001, new[] { 1200, 3, 2 } } };
	}

	public sealed partial class GameServer
	{
		const int TaskRunning = 0, TaskCanGet = 5, TaskComplete = 10;
		const int TaskIn = 0x7d1;
		const int GoldItem = 1;

		sealed class TaskRule
		{
			public int Id, Goal, Gold;
			public Func<Account, int> Count;

			public TaskRule(int id, int goal, int gold, Func<Account, int> count)
			{
				Id = id;
				Goal = goal;
				Gold = gold;
				Count = count;
			}
		}

		// The tasks (mission rows 5001-5008): three daily ones (win 3 fights, kill 20 enemies, 5 head kills), two growth
		// ones (level 5, 10 kills in the weekly list), two achievements (1 and 100 kills) and the growth chapter, done when
		// its row's tasks (data1-data7) are claimed.
		readonly TaskRule[] m_Tasks =
		{
			new TaskRule(5001, 3, 100, null),
			new TaskRule(5002, 20, 200, null),
			new TaskRule(5008, 5, 150, null),
			new TaskRule(5003, 5, 500, a => a.Level),
			new TaskRule(5004, 1, 50, null),
			new TaskRule(5005, 100, 1000, null),
			new TaskRule(5006, 10, 300, a => a.WeekRecords[201][0]),
			new TaskRule(GrowChapter, ChapterTasks().Count, 1000, a => ChapterTasks().FindAll(a.TasksClaimed.Contains).Count),
		};

		const int GrowChapter = 5007;

		static List<int> ChapterTasks()
		{
			Dictionary<string, string> row = Tables.Row("mission", "id", GrowChapter);
			List<int> tasks = new List<int>();
			for (int i = 1; i <= 7; i++)
				if (Tables.Int(row, "data" + i) != 0)
					tasks.Add(Tables.Int(row, "data" + i));
			return tasks;
		}

		// What a task counts, by its mission row's behavior: fights won, kills, head kills.
		const int WinsTask = 1, KillsTask = 2, HeadKillsTask = 4;

		// The weekly list's match type of a room's mode (E_RANKMATCHTYPE MODETR, "Team battle"; MODETRB, "Bomb").
		static readonly Dictionary<int, int> s_WeekListOfMode = new Dictionary<int, int> { { 4001, 201 }, { BombMode, 102 } };

		// A fight's kills, head kills and win counted toward each task that counts them and into its mode's weekly record
		// (kills, deaths, head kills); each task moved is sent again (7502).
		void CountFight(int mode, int kills, int deaths, int headKills, bool won)
		{
			int[] before = Array.ConvertAll(m_Tasks, TaskCount);
			int matchType;
			if (s_WeekListOfMode.TryGetValue(mode, out matchType))
			{
				if (!Account.WeekRecords.ContainsKey(matchType))
					Account.WeekRecords[matchType] = new int[3];
				Account.WeekRecords[matchType][0] += kills;
				Account.WeekRecords[matchType][1] += deaths;
				Account.WeekRecords[matchType][2] += headKills;
			}
			for (int i = 0; i < m_Tasks.Length; i++)
			{
				int behavior = Tables.Int(Tables.Row("mission", "id", m_Tasks[i].Id), "behavior");
				int count = behavior == WinsTask ? (won ? 1 : 0) : behavior == KillsTask ? kills : behavior == HeadKillsTask ? headKills : 0;
				if (m_Tasks[i].Count == null && count > 0)
					Account.TaskProgress[m_Tasks[i].Id] = TaskCount(m_Tasks[i]) + count;
				if (TaskCount(m_Tasks[i]) != before[i])
					Push(TaskData(m_Tasks[i]));
			}
			Say("counted toward the tasks: " + kills + " kills, " + headKills + " head kills" + (won ? ", won" : ""));
		}

		[Answers(7553)]
		[Answers(7555)]
		void ModeKill(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string mode = frame.FixString(8);
			bool head = frame.Id == 7555;
			Say(frame.Id + " " + (head ? "head kill" : "kill") + " in " + mode + ": the kill counted with the fight's pay" + (head ? ", the head kill now" : ""));
			if (!head)
				return;
			Dictionary<string, string> row = Tables.Rows("modes").Find(r => r["modeStr"] == mode && s_WeekListOfMode.ContainsKey(Tables.Int(r, "id")));
			CountFight(row == null ? 0 : Tables.Int(row, "id"), 0, 0, 1, false);
		}

		int TaskCount(TaskRule t)
		{
			int progress;
			if (t.Count != null)
				return t.Count(Account);
			return Account.TaskProgress.TryGetValue(t.Id, out progress) ? progress : 0;
		}

		int TaskState(TaskRule t)
		{
			if (Account.TasksClaimed.Contains(t.Id))
				return TaskComplete;
			return TaskCount(t) >= t.Goal ? TaskCanGet : TaskRunning;
		}

		FrameWriter TaskData(TaskRule t)
		{
			return new FrameWriter(7502).Int(Account.UserId).Int(t.Id).Int(TaskCount(t)).Int(0).Int(0).Int(0).Int(TaskState(t));
		}

		[AtLogin]
		void Tasks(NetworkStream stream)
		{
			foreach (TaskRule t in m_Tasks)
				Send(stream, TaskData(t));
			Say("sent the tasks (7502)");
		}

		[Answers(7505)]
		void TaskPrize(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int taskId = frame.Int();
			TaskRule task = Array.Find(m_Tasks, t => t.Id == taskId);
			bool paid = task != null && TaskState(task) == TaskCanGet;
			Say("7505 claim task " + taskId + (paid ? ": paid " + task.Gold + " gold" : ": refused"));
			if (!paid)
			{
				Send(stream, new FrameWriter(7506).Int(userId).Int(1).Int(taskId).UShort(0));
				return;
			}
			Account.TasksClaimed.Add(taskId);
			Account.Gold += task.Gold;
			Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(TaskIn));
			Send(stream, TaskData(task));
			if (ChapterTasks().Contains(taskId))
				Send(stream, TaskData(Array.Find(m_Tasks, t => t.Id == GrowChapter)));
			Send(stream, new FrameWriter(7506).Int(userId).Int(0).Int(taskId).UShort(1).Int(GoldItem).Int(task.Gold));
		}

		const int SignInActivity = 30;
		const int SignInIn = 0x2329;

		FrameWriter SignInCalendar()
		{
			return new FrameWriter(7462).Int(Account.UserId).Int(Account.SignMonth).Int(Account.SignedDays).Int(0).Int(Account.SignToday);
		}

		[AtLogin]
		void Events(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7740).Int(Account.UserId).Int(SignInActivity));
			Send(stream, SignInCalendar());
			Say("sent the events (7740) and the sign-in calendar (7462)");
		}

		[Answers(7463)]
		void SignIn(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int today = 1 << (Account.SignToday - 1);
			if ((Account.SignedDays & today) != 0)
			{
				Say("7463 sign-in: day " + Account.SignToday + " signed already");
				Send(stream, new FrameWriter(7464).Int(userId).Int(2).Int(0));
				return;
			}
			Account.SignedDays |= today;
			Account.Gold += Account.SignToday * 100;
			Say("7463 sign-in: day " + Account.SignToday + ", paid " + Account.SignToday * 100 + " gold");
			Send(stream, SignInCalendar());
			Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(SignInIn));
			Send(stream, new FrameWriter(7464).Int(userId).Int(0).Int(0));
		}

		// The score of a record: kills (3), kills per death in hundredths (2) or head shots (4).
		static int RankScore(int[] record, int scoreType)
		{
			if (scoreType == 2)
				return record[0] * 100 / Math.Max(record[1], 1);
			return scoreType == 4 ? record[2] : record[0];
		}

		[Answers(11001)]
		void WeekRankList(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int matchType = frame.Int();
			int scoreType = frame.Int();
			List<OtherAccount> players = new List<OtherAccount>(Account.Others);
			players.Add(new OtherAccount { Id = Account.UserId, Name = Account.Name, Level = Account.Level, Records = Account.WeekRecords });
			players.RemoveAll(p => !p.Records.ContainsKey(matchType));
			players.Sort(delegate(OtherAccount a, OtherAccount b)
			{
				int byScore = RankScore(b.Records[matchType], scoreType).CompareTo(RankScore(a.Records[matchType], scoreType));
				return byScore != 0 ? byScore : a.Id.CompareTo(b.Id);
			});
			int rank = players.FindIndex(p => p.Id == userId) + 1;
			int score = rank > 0 ? RankScore(players[rank - 1].Records[matchType], scoreType) : 0;
			FrameWriter list = new FrameWriter(11002).Int(userId).Int(matchType).Int(scoreType).Int(rank).Int(players.Count).Int(score)
				.Short((short)players.Count);
			foreach (OtherAccount p in players)
			{
				list.Int(p.Id).FixString(p.Name, 32).Int(1).Byte((byte)p.Level).Byte(1).Byte(0).Byte(0)
					.Int(RankScore(p.Records[matchType], scoreType)).Int(p.CountryId).Int(0);
			}
			Say("11001 week rank list of match " + matchType + " by score " + scoreType + ": " + players.Count + " players, the asker " + rank);
			Send(stream, list);
		}

		// A player's records of all match types added together: kills, deaths, head shots.
		static int[] AllRecords(Dictionary<int, int[]> records)
		{
			int[] all = new int[3];
			foreach (int[] r in records.Values)
			{
				for (int i = 0; i < all.Length; i++)
					all[i] += r[i];
			}
			return all;
		}

		[Answers(11005)]
		void ArenaRankList(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int scoreType = frame.Int();
			List<OtherAccount> players = Account.Others.FindAll(p => p.Records.Count > 0);
			players.Add(new OtherAccount { Id = Account.UserId, Name = Account.Name, Level = Account.Level, Records = Account.WeekRecords });
			players.Sort(delegate(OtherAccount a, OtherAccount b)
			{
				int byScore = RankScore(AllRecords(b.Records), scoreType).CompareTo(RankScore(AllRecords(a.Records), scoreType));
				return byScore != 0 ? byScore : a.Id.CompareTo(b.Id);
			});
			int rank = players.FindIndex(p => p.Id == userId) + 1;
			int code = scoreType == 4 ? 2 : scoreType == 2 ? 3 : 1;
			FrameWriter list = new FrameWriter(11006).Int(userId).Int(code).Int(rank).Int(players.Count)
				.Int(RankScore(AllRecords(Account.WeekRecords), scoreType)).Short((short)players.Count);
			foreach (OtherAccount p in players)
			{
				list.Int(p.Id).Int(1).Byte((byte)p.Level).Byte(0).Byte(0).Int(0).Int(RankScore(AllRecords(p.Records), scoreType))
					.FixString(p.Name, 32).Int(p.CountryId).Int(0);
			}
			Say("11005 arena rank list by score " + scoreType + ": " + players.Count + " players, the asker " + rank);
			Send(stream, list);
		}

		FrameWriter LoginDaysState()
		{
			return new FrameWriter(7272).Int(Account.UserId).Int(Account.LoginDays).Int(Account.LoginPrizeClaimed ? 0 : 1);
		}

		[AtLogin]
		void LoginDaysPrize(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7278).Int(Account.UserId).Int(1).Int(0).Int(0));
			Send(stream, LoginDaysState());
		}

		[Answers(7273)]
		void ClaimLoginDaysPrize(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			if (Account.LoginPrizeClaimed)
			{
				Say("7273 login-days prize: claimed already today");
				Send(stream, new FrameWriter(7274).Int(userId).Int(1));
				return;
			}
			// The day's loadreward row; past the last day, the last day's.
			Dictionary<string, string> prize = Tables.Row("loadreward", "order", Math.Min(Account.LoginDays, Tables.Rows("loadreward").Count));
			int item = Tables.Int(prize, "itemid"), count = Tables.Int(prize, "num");
			Account.LoginPrizeClaimed = true;
			Say("7273 login-days prize of day " + Account.LoginDays + ": item " + item + " x" + count);
			Give(stream, userId, item, count);
			Send(stream, LoginDaysState());
			Send(stream, new FrameWriter(7274).Int(userId).Int(0));
		}

		[AtLogin]
		void StoryStages(NetworkStream stream)
		{
			foreach (KeyValuePair<int, int[]> stage in Account.PveStages)
				Send(stream, new FrameWriter(7602).Int(Account.UserId).Int(stage.Key).Int(stage.Value[0]).Int(stage.Value[1]).Int(stage.Value[2]));
		}

		static void ShowString(FrameWriter w, string s)
		{
			int length = System.Text.Encoding.UTF8.GetByteCount(s);
			w.UShort((ushort)length).FixString(s, length);
		}

		// Adds an event's picture pop-up (type 4) titled and linked as given, and sends the event list.
		public void PushEventPictures(string pictureAddress, string title, string link)
		{
			EventPictures.Add(new[] { pictureAddress, title, link });
			Push(EventPicturesFrame());
			Say("pushed the event list (7750): a picture pop-up linking " + link);
		}

		FrameWriter EventPicturesFrame()
		{
			FrameWriter w = new FrameWriter(7750).UShort((ushort)EventPictures.Count);
			for (int i = 0; i < EventPictures.Count; i++)
			{
				w.Int(5001 + i).Int(4);
				foreach (string s in new[] { "", "", "Event", EventPictures[i][1], EventPictures[i][0], "", EventPictures[i][2], "" })
					ShowString(w, s);
				w.Int(1).Int(0).Int(0).Int(0).Int(0);
			}
			return w;
		}
	}
}
