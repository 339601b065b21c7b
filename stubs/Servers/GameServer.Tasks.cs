// Stand-in for the game's TCP game server, the tasks part: the account's daily and growth tasks and achievements,
// sent at the login (7502 each: progress and state), and the claim of a task's prize (7505): a finished task (progress
// at its goal, not yet claimed) pays its gold (7110), is marked claimed (7502, state 10) and 7506 tells the result (0,
// with the items paid); a task unknown, unfinished or claimed already gets 7506 with result 1 and nothing changes.
// Events: the monthly sign-in (activity 30) is added at the login (7740) with the account's sign-in calendar (7462:
// month, the days signed as bits, today); signing in (7463) marks today, pays today's gold (day x 100, as the
// checkins rows 201805xx say) and answers 7464 with 0; a second sign-in the same day answers 7464 with 2.
// Leaderboards: the weekly list of a match type and score (11001) is made from the records of the server's players
// (the test account's among them), the highest score first (ties by player id), with the asker's rank and score (11002).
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

		// The tasks (mission rows 5001-5006): two daily ones (win 3 fights, kill 20 enemies), two growth ones (level 5,
		// 10 kills in the weekly list) and two achievements (1 and 100 kills).
		readonly TaskRule[] m_Tasks =
		{
			new TaskRule(5001, 3, 100, null),
			new TaskRule(5002, 20, 200, null),
			new TaskRule(5003, 5, 500, a => a.Level),
			new TaskRule(5004, 1, 50, null),
			new TaskRule(5005, 100, 1000, null),
			new TaskRule(5006, 10, 300, a => a.WeekRecords[201][0]),
		};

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

		sealed class RankPlayer
		{
			public int Id, Level, Country;
			public string Name;
			public Dictionary<int, int[]> Records;
		}

		// The server's other players and their weekly records by match type: kills, deaths, head shots.
		readonly RankPlayer[] m_RankPlayers =
		{
			new RankPlayer { Id = 10002, Name = "Alpha", Level = 12, Country = 1, Records = new Dictionary<int, int[]> { { 201, new[] { 30, 10, 9 } }, { 601, new[] { 12, 4, 1 } } } },
			new RankPlayer { Id = 10003, Name = "Bravo", Level = 8, Country = 2, Records = new Dictionary<int, int[]> { { 201, new[] { 4, 1, 3 } } } },
			new RankPlayer { Id = 10004, Name = "Charlie", Level = 5, Country = 1, Records = new Dictionary<int, int[]> { { 201, new[] { 15, 15, 0 } } } },
		};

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
			List<RankPlayer> players = new List<RankPlayer>(m_RankPlayers);
			players.Add(new RankPlayer { Id = Account.UserId, Name = Account.Name, Level = Account.Level, Records = Account.WeekRecords });
			players.RemoveAll(p => !p.Records.ContainsKey(matchType));
			players.Sort(delegate(RankPlayer a, RankPlayer b)
			{
				int byScore = RankScore(b.Records[matchType], scoreType).CompareTo(RankScore(a.Records[matchType], scoreType));
				return byScore != 0 ? byScore : a.Id.CompareTo(b.Id);
			});
			int rank = players.FindIndex(p => p.Id == userId) + 1;
			int score = rank > 0 ? RankScore(players[rank - 1].Records[matchType], scoreType) : 0;
			FrameWriter list = new FrameWriter(11002).Int(userId).Int(matchType).Int(scoreType).Int(rank).Int(players.Count).Int(score)
				.Short((short)players.Count);
			foreach (RankPlayer p in players)
			{
				list.Int(p.Id).FixString(p.Name, 32).Int(1).Byte((byte)p.Level).Byte(1).Byte(0).Byte(0)
					.Int(RankScore(p.Records[matchType], scoreType)).Int(p.Country).Int(0);
			}
			Say("11001 week rank list of match " + matchType + " by score " + scoreType + ": " + players.Count + " players, the asker " + rank);
			Send(stream, list);
		}
	}
}
