// Stand-in for the game's TCP game server, the tasks part: the account's daily and growth tasks and achievements,
// sent at the login (7502 each: progress and state), and the claim of a task's prize (7505): a finished task (progress
// at its goal, not yet claimed) pays its gold (7110), is marked claimed (7502, state 10) and 7506 tells the result (0,
// with the items paid); a task unknown, unfinished or claimed already gets 7506 with result 1 and nothing changes.
// Events: the monthly sign-in (activity 30) is added at the login (7740) with the account's sign-in calendar (7462:
// month, the days signed as bits, today); signing in (7463) marks today, pays today's gold (day x 100, as the
// checkins rows 201805xx say) and answers 7464 with 0; a second sign-in the same day answers 7464 with 2.
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The tasks' progress by task id; a level task's progress is the level.
		public readonly Dictionary<int, int> TaskProgress = new Dictionary<int, int> { { 5001, 3 }, { 5002, 7 }, { 5004, 7 }, { 5005, 7 } };
		public readonly HashSet<int> TasksClaimed = new HashSet<int>();
		// The sign-in calendar: its month, today's day in it and the days signed (bit d-1 for day d).
		public int SignMonth = 201805, SignToday = 3, SignedDays = 3;
	}

	public sealed partial class GameServer
	{
		const int TaskRunning = 0, TaskCanGet = 5, TaskComplete = 10;
		const int TaskIn = 0x7d1;
		const int GoldItem = 1;

		sealed class TaskRule
		{
			public int Id, Goal, Gold;
			public bool ByLevel;

			public TaskRule(int id, int goal, int gold, bool byLevel)
			{
				Id = id;
				Goal = goal;
				Gold = gold;
				ByLevel = byLevel;
			}
		}

		// The tasks (mission rows 5001-5005): two daily ones (win 3 fights, kill 20 enemies), a growth one (level 5) and
		// two achievements (1 and 100 kills).
		readonly TaskRule[] m_Tasks =
		{
			new TaskRule(5001, 3, 100, false),
			new TaskRule(5002, 20, 200, false),
			new TaskRule(5003, 5, 500, true),
			new TaskRule(5004, 1, 50, false),
			new TaskRule(5005, 100, 1000, false),
		};

		int TaskCount(TaskRule t)
		{
			int progress;
			if (t.ByLevel)
				return Account.Level;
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
			TaskRule task = System.Array.Find(m_Tasks, t => t.Id == taskId);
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
	}
}
