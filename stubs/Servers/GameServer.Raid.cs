// Stand-in for the game's TCP game server, the co-op raids part: the chapters and their levels (16001 -> 16002; a team
// chapter is open from an hour ago to an hour from now; a level open once the one before it in its chapter is cleared;
// its rewards the gold and experience a clear pays), a level's details with the fights left (16003 -> 16004), its
// best drops (7577 -> 7578). A raid team: created (16121 -> 16122, then the team, 16102), another account looking for
// a team joins it at once, not ready; the player ready (16141 -> 16102), letting others in or not (16139 -> 16102),
// kicking one (16135 -> 16102), inviting a friend (16127 -> 16128, 8 not online; the friend joins at once, ready, 16102),
// calling for team-mates in the world chat (7715 -> 7716, 9 within a minute of the last call; 7708), leaving (16125 ->
// 16126: the team is gone). A level cleared, with its best grade (16006), is kept and sent again at the login. At a
// test's call, a friend leading a team invites the player (16104), who joins it (16123 -> 16124, 16102), and kicks
// the player (16110). The team's start (16129 -> 16130, 9 when no fight is left) takes one
// of the chapter's fights; the match found a moment later, the fight's room (16106) and the fight to enter (16108: the
// room server's room is its number, the map the raid's). A start alone (16131 -> 16132, 8 when the player's fighting
// power is below the level's, 9 when no fight is left) is matched the same way. The room server's part: once the
// player, in that room, says its lobby is done (event 26), it tells it to load the map (event 43).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
	public sealed partial class Account
	{
		// The co-op raids' chapters: the fights left today of each.
		public readonly Dictionary<int, int> RaidFightsLeft = new Dictionary<int, int>();
		// The raid team the player leads (its members, the player first; none when empty), its level, who is ready,
		// whether others may join, and the fighting power the player's loadout gives.
		public readonly List<int> RaidTeam = new List<int>();
		public readonly List<int> RaidReady = new List<int>();
		public int RaidTeamLevel;
		public int RaidOthersEnter = 1;
		public int RaidFighting;
		// When the player last called for team-mates.
		public DateTime RaidRecruited;
		// The raid levels cleared, each with its best grade.
		public readonly Dictionary<int, int> RaidCleared = new Dictionary<int, int>();
	}

	public sealed partial class GameServer
	{
		// The co-op raids the server holds: chapter id, its group (mark), name, level name, its levels (id, difficulty),
		// its kind (1 alone, 2 as a team) and its levels' boss description.
		static readonly object[][] RaidChapters =
		{
			new object[] { 4001, 1, "Outpost", "Harbour", new[] { 4101, 1, 4102, 2, 4103, 3 }, 1, "A golem guards the harbour's docks" },
			new object[] { 4002, 1, "Outpost", "Depot", new[] { 4201, 1, 4202, 2, 4203, 3 }, 1, "A golem holds the depot's gate" },
			new object[] { 4003, 2, "Team", "Bridge", new[] { 4301, 1 }, 2, "A golem blocks the bridge: bring a team" },
		};
		const int RaidFightsADay = 3;
		// The raids' map (xmlMap) and mode; the account that looks for a team.
		const int RaidMap = 5001;
		const string RaidMode = "Mpe";
		const int RaidTeamSeeker = 20001;
		const byte RaidLobbyDone = 26, RaidLoadMap = 43;
		const int RaidRecruitPause = 60;

		static GameServer s_RaidServer;
		static bool s_RaidRoomServerListens;
		int m_RaidFightRoom, m_RaidFightLevel;
		int m_NextRaidRoom = 5001;

		static object[] RaidChapterOf(int level)
		{
			return Array.Find(RaidChapters, c => Array.IndexOf((int[])c[4], level) >= 0 && Array.IndexOf((int[])c[4], level) % 2 == 0);
		}

		[Answers(16001)]
		void RaidList(NetworkStream stream, FrameReader frame)
		{
			DateTime now = DateTime.Now;
			FrameWriter list = new FrameWriter(16002).Short(0).String(now.ToString("yyyy-MM-dd HH:mm:ss")).Int(RaidChapters.Length);
			foreach (object[] c in RaidChapters)
			{
				int[] levels = (int[])c[4];
				bool team = (int)c[5] == 2;
				list.Int((int)c[0]).Int((int)c[1]).Int(levels[0]).Int(0).Int(1).Int((int)c[5])
					.String(team ? now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss") : "").String(team ? now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") : "")
					.String("mult_mode").String((string)c[3]).String((string)c[2]).String("").Int(levels.Length / 2);
				for (int i = 0; i < levels.Length; i += 2)
					list.Int(levels[i]).Int(levels[i + 1]).Int(RaidOpen(levels[i]) ? 1 : 0).String(RaidRewards(levels[i + 1]));
			}
			Send(stream, list);
		}

		// A level is open when it is its chapter's first or the one before it is cleared.
		bool RaidOpen(int level)
		{
			int[] levels = (int[])RaidChapterOf(level)[4];
			int at = Array.IndexOf(levels, level);
			return at == 0 || Account.RaidCleared.ContainsKey(levels[at - 2]);
		}

		// What a clear pays (PayRaid) for each step of difficulty.
		const int RaidGoldAStep = 200, RaidExpAStep = 100;

		// A level's rewards as the client's drop list reads them (gold 1, experience 11): what a clear pays.
		static string RaidRewards(int difficulty)
		{
			return "1," + RaidGoldAStep * difficulty + "|11," + RaidExpAStep * difficulty;
		}

		// A level's details (16003 -> 16004): its chapter, difficulty, the fighting power it asks, its boss's description
		// and the fights left.
		[Answers(16003)]
		void RaidLevel(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			object[] chapter = RaidChapterOf(id);
			if (chapter == null)
				return;
			int[] levels = (int[])chapter[4];
			int hard = levels[Array.IndexOf(levels, id) + 1];
			int chapterId = (int)chapter[0];
			FrameWriter level = new FrameWriter(16004).Int(0).UShort(0).Int(id).Int(id).Int(chapterId).Int(hard).Int(0).Int(100 * hard)
				.Int(200 * hard).Int(1).Int(4).Int(2001).Int(hard);
			for (int i = 0; i < 12; i++)
				level.Int(0);
			level.Int((int)chapter[5]).Int(0).Int(RaidFightingNeeded(id)).Int(1).String("").String((string)chapter[3]).String("").String("").String("").String("")
				.String("").String((string)chapter[6]).Int(RaidFightsLeft(chapterId)).Int(RaidFightsADay).Int(10);
			for (int i = 0; i < 6; i++)
				level.Int(0);
			Send(stream, level);
		}

		// A level cleared (16006): its best grade, the chapter's fights left, no sweeps; sent when a raid is won and, for
		// the levels kept, at the login.
		FrameWriter RaidPass(int level)
		{
			int chapterId = (int)RaidChapterOf(level)[0];
			return new FrameWriter(16006).Int(0).Int(level).Int(Account.RaidCleared[level]).Int(RaidFightsLeft(chapterId)).Int(0).Int(chapterId);
		}

		[AtLogin]
		void RaidPasses(NetworkStream stream)
		{
			foreach (int level in Account.RaidCleared.Keys)
				Send(stream, RaidPass(level));
		}

		// The fighting power a level asks: a team's levels none, the others 1000 for each step of difficulty past the first.
		static int RaidFightingNeeded(int level)
		{
			object[] chapter = RaidChapterOf(level);
			int[] levels = (int[])chapter[4];
			return (int)chapter[5] == 2 ? 0 : 1000 * (levels[Array.IndexOf(levels, level) + 1] - 1);
		}

		int RaidFightsLeft(int chapterId)
		{
			int left;
			if (!Account.RaidFightsLeft.TryGetValue(chapterId, out left))
				left = Account.RaidFightsLeft[chapterId] = RaidFightsADay;
			return left;
		}

		// The best drops of a level (7577 -> 7578): none yet.
		[Answers(7577)]
		void RaidBestDrops(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			Send(stream, new FrameWriter(7578).Int(Account.UserId).Int(frame.Int()).Short(0));
		}

		[Answers(16121)]
		void CreateRaidTeam(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int level = frame.Int();
			Account.RaidFighting = frame.Int();
			object[] chapter = RaidChapterOf(level);
			int result = chapter == null || (int)chapter[5] != 2 ? 1 : RaidFightsLeft((int)chapter[0]) == 0 ? 3 : 0;
			Say("16121 raid team for level " + level + ", fighting " + Account.RaidFighting + ": " + result);
			Send(stream, new FrameWriter(16122).Int(0).Int(result).Int(level));
			if (result != 0)
				return;
			Account.RaidTeam.Clear();
			Account.RaidReady.Clear();
			Account.RaidTeamLevel = level;
			Account.RaidTeam.Add(Account.UserId);
			Account.RaidTeam.Add(RaidTeamSeeker);
			Send(stream, RaidTeamInfo());
		}

		// The team (16102): the leader's id (the first member's) as the team's, its level, and each member with its fighting
		// power, unlocked, ready.
		FrameWriter RaidTeamInfo()
		{
			FrameWriter team = new FrameWriter(16102).Int(Account.UserId).Int(Account.RaidTeam[0]).Int(0).Int(Account.RaidTeamLevel)
				.Int(Account.RaidOthersEnter).UShort((ushort)Account.RaidTeam.Count);
			for (int i = 0; i < Account.RaidTeam.Count; i++)
			{
				int id = Account.RaidTeam[i];
				OtherAccount other = Account.Other(id);
				team.Int(id).FixString(other == null ? Account.Name : other.Name, 32).Byte((byte)(i + 1)).Int(other == null ? Account.Skin : other.Skin)
					.Byte((byte)(other == null ? Account.Level : other.Level)).Byte((byte)(other == null ? 0 : other.Vip)).Byte((byte)(i == 0 ? 1 : 0))
					.Int(1).Int(0).Byte(1).Byte(1).Int(other == null ? 0 : other.CountryId).Int(0).Int(0)
					.Int(other == null ? Account.RaidFighting : 0).Int(1).Int(Account.RaidReady.Contains(id) ? 1 : 0);
			}
			return team;
		}

		[Answers(16141)]
		void RaidReady(NetworkStream stream, FrameReader frame)
		{
			int id = frame.Int();
			if (!Account.RaidTeam.Contains(id))
				return;
			if (!Account.RaidReady.Contains(id))
				Account.RaidReady.Add(id);
			Send(stream, RaidTeamInfo());
		}

		[Answers(16139)]
		void RaidOthersEnter(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			Account.RaidOthersEnter = frame.Int();
			if (Account.RaidTeam.Count > 0)
				Send(stream, RaidTeamInfo());
		}

		// A friend leading a team of the team chapter invites the player (16104), at a test's or the start's call (invite raid).
		public void InviteToRaidTeam()
		{
			OtherAccount friend = Account.Others.Find(p => p.Online && Account.Friends.Contains(p.Id));
			int level = ((int[])RaidChapters[2][4])[0];
			Account.RaidTeam.Clear();
			Account.RaidReady.Clear();
			Account.RaidTeam.Add(friend.Id);
			Account.RaidReady.Add(friend.Id);
			Account.RaidTeamLevel = level;
			Say("16104 " + friend.Name + " invites to a raid team");
			Push(new FrameWriter(16104).Int(Account.UserId).Int(friend.Id).Int(level).Int(friend.Id).FixString(friend.Name, 32).Byte(1)
				.Int(friend.Icon).Byte((byte)friend.Level).Byte((byte)friend.Vip).Byte(1).Int(1).Int(0).Byte(1).Byte(1).Int(friend.CountryId)
				.Int(0).Int(0).String((string)RaidChapters[2][3]));
		}

		// Joining a team (16123 -> 16124: 1 no such team), then the team (16102).
		[Answers(16123)]
		void RaidEnterTeam(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int team = frame.Int();
			Account.RaidFighting = frame.Int();
			int error = Account.RaidTeam.Count == 0 || Account.RaidTeam[0] != team || Account.RaidTeam.Contains(Account.UserId) ? 1 : 0;
			Send(stream, new FrameWriter(16124).Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).Int(error));
			if (error != 0)
				return;
			Account.RaidTeam.Add(Account.UserId);
			Send(stream, RaidTeamInfo());
		}

		// The leader invites a friend (16127 -> 16128: 8 not online), who joins the team at once, ready (16102).
		[Answers(16127)]
		void RaidInvite(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			OtherAccount friend = Account.Other(frame.Int());
			bool online = friend != null && friend.Online && Account.Friends.Contains(friend.Id);
			Say("16127 raid team invitation to " + (friend == null ? "nobody" : friend.Name) + ": " + frame.String());
			Send(stream, new FrameWriter(16128).Int(online ? 0 : 8));
			if (!online || Account.RaidTeam.Count == 0 || Account.RaidTeam.Contains(friend.Id))
				return;
			Account.RaidTeam.Add(friend.Id);
			Account.RaidReady.Add(friend.Id);
			Send(stream, RaidTeamInfo());
		}

		// A recruiting call for the team (7715 -> 7716: 9 and the seconds left within a minute of the last one): the line
		// goes out to every player in the world chat (7708).
		[Answers(7715)]
		void RaidRecruit(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			frame.Int();
			string text = frame.String();
			double left = RaidRecruitPause - (DateTime.UtcNow - Account.RaidRecruited).TotalSeconds;
			int wait = left > 0 ? (int)Math.Ceiling(left) : 0;
			Say("7715 raid recruit: '" + text + "', " + wait + "s to wait");
			Send(stream, new FrameWriter(7716).Int(Account.UserId).Int(wait > 0 ? 9 : 0).Int(wait));
			if (wait > 0)
				return;
			Account.RaidRecruited = DateTime.UtcNow;
			Send(stream, ChatLine(0, Account.UserId, 0, Account.Name, 1, Account.Level, 0, text));
		}

		// The leader, another account, kicks the player (16110), at a test's call.
		public void KickFromRaidTeam()
		{
			if (!Account.RaidTeam.Remove(Account.UserId))
				return;
			Account.RaidReady.Remove(Account.UserId);
			Push(new FrameWriter(16110).Int(0).Int(1));
		}

		// The leader kicks a member: the team without it.
		[Answers(16135)]
		void RaidKick(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			Say("16135 kick " + id);
			if (Account.RaidTeam.Count == 0 || Account.RaidTeam[0] != Account.UserId || id == Account.UserId || !Account.RaidTeam.Remove(id))
				return;
			Account.RaidReady.Remove(id);
			Send(stream, RaidTeamInfo());
		}

		[Answers(16125)]
		void RaidLeave(NetworkStream stream, FrameReader frame)
		{
			Say("16125 leave the raid team of level " + frame.Int());
			int error = Account.RaidTeam.Count > 0 ? 0 : 1;
			Account.RaidTeam.Clear();
			Account.RaidReady.Clear();
			Send(stream, new FrameWriter(16126).Int(Account.UserId).Int(error));
		}

		// The team's start: one of the chapter's fights taken; the match is found a moment later.
		[Answers(16129)]
		void RaidTeamStart(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int level = frame.Int();
			object[] chapter = RaidChapterOf(level);
			int error = chapter == null || Account.RaidTeam.Count == 0 || Account.RaidTeam.Exists(id => !Account.RaidReady.Contains(id)) ? 1
				: RaidFightsLeft((int)chapter[0]) == 0 ? 9 : 0;
			Say("16129 raid team start, level " + level + ": " + error);
			Send(stream, new FrameWriter(16130).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			Account.RaidFightsLeft[(int)chapter[0]]--;
			RaidMatch(level, Account.RaidTeam);
		}

		// Alone (16131 -> 16132: 8 when the player's fighting power is below the level's, 9 when no fight is left): one of
		// the chapter's fights taken, matched as the team is.
		[Answers(16131)]
		void RaidStart(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int level = frame.Int();
			int fighting = frame.Int();
			object[] chapter = RaidChapterOf(level);
			int result = chapter == null ? 1 : fighting < RaidFightingNeeded(level) ? 8 : RaidFightsLeft((int)chapter[0]) == 0 ? 9 : 0;
			Say("16131 raid start, level " + level + ", fighting " + fighting + ": " + result);
			Send(stream, new FrameWriter(16132).Int(0).Int(result).Int(level));
			if (result != 0)
				return;
			Account.RaidFightsLeft[(int)chapter[0]]--;
			RaidMatch(level, new List<int> { Account.UserId });
		}

		// The match found a moment later: the fight's room with its members (16106) and the fight to enter (16108).
		void RaidMatch(int level, List<int> members)
		{
			int room = m_NextRaidRoom++;
			FrameWriter roomInfo = new FrameWriter(16106).Int(Account.UserId).Int(room).UShort((ushort)members.Count);
			foreach (int id in members)
			{
				OtherAccount other = Account.Other(id);
				roomInfo.Int(id).FixString(other == null ? Account.Name : other.Name, 32).Byte(1).Int(other == null ? Account.Skin : other.Skin).Byte((byte)(other == null ? Account.Level : other.Level))
					.Byte(0).Byte((byte)(id == Account.UserId ? 1 : 0)).Int(1).Int(0).Byte(1).Byte(1).Int(0).Int(0).Int(0);
			}
			FrameWriter fight = new FrameWriter(16108).Int(Account.UserId).Int(level).Int(room).Int(RaidMap).FixString(RaidMode, 8).Int(0);
			KnowRaidFights();
			Thread match = new Thread(delegate()
			{
				Thread.Sleep(1000);
				m_RaidFightRoom = room;
				m_RaidFightLevel = level;
				s_RaidServer = this;
				Say("raid matched: room " + room);
				Push(roomInfo);
				Push(fight);
			});
			match.IsBackground = true;
			match.Start();
		}

		static void KnowRaidFights()
		{
			if (!s_RaidRoomServerListens)
				LocalRoomServer.EventReceived += RaidRoomServerEvent;
			s_RaidRoomServerListens = true;
		}

		static void RaidRoomServerEvent(byte code, object content, int sender)
		{
			GameServer server = s_RaidServer;
			if (code != RaidLobbyDone || server == null || PhotonNetwork.room == null || PhotonNetwork.room.name != server.m_RaidFightRoom.ToString())
				return;
			server.Say("room server: raid room " + server.m_RaidFightRoom + " goes to map " + RaidMap);
			LocalRoomServer.SendEvent(RaidLoadMap, null, 0);
		}
	}
}
