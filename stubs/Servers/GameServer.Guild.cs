// Stand-in for the game's TCP game server, the other players' guilds (kept in the account's file, as the other accounts
// are): the recommended guilds 3115 -> 3014 (those that would take the account: not closed, not full, its level met), a
// search by name 3113 -> 3012, the guild list 3117 -> 3016 (every guild, the account's own too, by experience), and
// asking to join 3201 -> 3202, which follows the guild's join setting: on approval the request is kept (3032, also at
// login), open to all the account joins at once (the guild's data 3004 and its members 3044, GameServer.Social.cs),
// closed, a level the account lacks, asked already or full refused. The guild's log (3321 -> 3322, when its Manage tab
// opens), newest first: what happened to the account's guild as the server kept it (founded, a member joined, left,
// appointed, the statement changed; GameServer.Social.cs writes it as it answers), each entry with its players' names.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	// Another player's guild: its captain and members (other accounts, and the account once it joined), its join setting
	// as ProxyGuild reads it (JoinAble 0 on approval, 1 open to all, 2 closed; JoinTerm 1: JoinValue is the level asked)
	// and the players who asked to join.
	public sealed class OtherGuild
	{
		public int Id;
		public string Name;
		public int Icon;
		public int Level = 1;
		public int Exp;
		public int MaxCount = 20;
		public string Statement = string.Empty;
		public int Captain;
		public List<int> Members = new List<int>();
		public int JoinAble;
		public int JoinTerm;
		public int JoinValue;
		public List<int> Asked = new List<int>();
	}

	public sealed partial class Account
	{
		// The guilds' logs: guild, what happened (GuildLogBook.EFTLID), when (seconds since 1970), who did it, to whom, the
		// job given.
		public readonly List<int[]> GuildLog = new List<int[]>();

		public readonly List<OtherGuild> Guilds = new List<OtherGuild>
		{
			new OtherGuild { Id = 6002, Name = "Night Owls", Icon = 33, Level = 2, Exp = 1500, MaxCount = 30, Statement = "Friendly players, all welcome",
				Captain = 10002, Members = { 10003 } },
			new OtherGuild { Id = 6003, Name = "Iron Wolves", Icon = 66, Level = 2, Exp = 2400, MaxCount = 30, Statement = "Level 20 and up",
				Captain = 10014, Members = { 10013 }, JoinTerm = 1, JoinValue = 20 },
			new OtherGuild { Id = 6004, Name = "Sharpshooters", Icon = 99, Exp = 800, Statement = "No new members for now", Captain = 10004, JoinAble = 2 },
			new OtherGuild { Id = 6005, Name = "Open Door", Icon = 34, Exp = 300, Statement = "Anyone may come in", Captain = 20001, JoinAble = 1 },
		};
	}

	public sealed partial class GameServer
	{
		const int GuildOpenToAll = 1;
		const int GuildClosed = 2;
		const int GuildLevelTerm = 1;
		// What happened, as GuildLogBook.EFTLID numbers it.
		const int GuildLogJoined = 1, GuildLogLeft = 2, GuildLogAppointed = 4, GuildLogStatement = 6, GuildLogFounded = 7;

		// Writes what happened into the log of the account's guild.
		void LogGuild(int what, int player, int other = 0, int job = 0)
		{
			Account.GuildLog.Add(new[] { Account.GuildId, what, (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds, player, other, job });
		}

		// The account leaves its guild: a guild of others logs it, its own is gone with its log.
		void LogGuildLeft()
		{
			if (JoinedGuild() != null)
				LogGuild(GuildLogLeft, Account.UserId);
			else
				Account.GuildLog.RemoveAll(e => e[0] == Account.GuildId);
		}

		string PlayerName(int id)
		{
			OtherAccount p = Account.Other(id);
			return id == Account.UserId ? Account.Name : p != null ? p.Name : string.Empty;
		}

		[Answers(3321)]
		void GuildLog(NetworkStream stream, FrameReader frame)
		{
			List<int> entries = new List<int>();
			for (int i = Account.GuildLog.Count - 1; i >= 0; i--)
				if (Account.GuildId != 0 && Account.GuildLog[i][0] == Account.GuildId)
					entries.Add(i);
			FrameWriter answer = new FrameWriter(3322).Int(Account.UserId).UShort((ushort)entries.Count);
			foreach (int i in entries)
			{
				int[] e = Account.GuildLog[i];
				answer.Int(i + 1).Int(e[0]).Int(e[1]).Int(e[2]).Int(e[3]).FixString(PlayerName(e[3]), 32).Int(e[4]).FixString(PlayerName(e[4]), 32).Int(e[5]);
			}
			Say("3321 guild log of " + Account.GuildId + ": " + entries.Count + " entries");
			Send(stream, answer);
		}

		// The other player's guild the account joined; null when it is in none or in its own.
		OtherGuild JoinedGuild()
		{
			return Account.GuildId == 0 ? null : Account.Guilds.Find(delegate(OtherGuild g) { return g.Id == Account.GuildId; });
		}

		// The account's guild as the others are kept: the one it joined, or its own (the account its captain).
		OtherGuild MyGuild()
		{
			OtherGuild joined = JoinedGuild();
			if (joined != null)
				return joined;
			return new OtherGuild { Id = Account.GuildId, Name = Account.GuildName, Icon = Account.GuildIcon, MaxCount = 30, Statement = Account.GuildStatement,
				Captain = Account.UserId, Members = new List<int>(Account.GuildMembers.Keys) };
		}

		// Every guild on the server: the others' and the account's own.
		List<OtherGuild> AllGuilds()
		{
			List<OtherGuild> all = new List<OtherGuild>(Account.Guilds);
			if (Account.GuildId != 0 && JoinedGuild() == null)
				all.Add(MyGuild());
			return all;
		}

		// The guilds as 3014, 3012 and 3016 lay them out.
		FrameWriter GuildRows(FrameWriter answer, List<OtherGuild> guilds)
		{
			foreach (OtherGuild g in guilds)
				answer.Int(g.Id).Int(g.Level).Int(g.Icon).Int(g.JoinAble).Int(g.JoinTerm).Int(g.JoinValue).String(g.Name).String(g.Statement)
					.Int(g.Exp).Int(1 + g.Members.Count).Int(g.MaxCount);
			return answer;
		}

		[Answers(3115)]
		void RecommendGuilds(NetworkStream stream, FrameReader frame)
		{
			List<OtherGuild> found = Account.Guilds.FindAll(delegate(OtherGuild g)
			{
				return g.Id != Account.GuildId && g.JoinAble != GuildClosed && 1 + g.Members.Count < g.MaxCount
					&& (g.JoinTerm != GuildLevelTerm || g.JoinValue <= Account.Level);
			});
			Say("3115 recommend guilds: " + found.Count);
			Send(stream, GuildRows(new FrameWriter(3014).Int(found.Count).Short(0), found));
		}

		[Answers(3113)]
		void SearchGuild(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string text = frame.FixString(32);
			List<OtherGuild> found = AllGuilds().FindAll(delegate(OtherGuild g) { return g.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0; });
			Say("3113 search guild '" + text + "': " + found.Count);
			Send(stream, GuildRows(new FrameWriter(3012).Int(found.Count).Short(0), found));
		}

		// The guilds by experience from the index the client asks, with how many the server holds.
		[Answers(3117)]
		void GuildList(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int index = Math.Max(0, frame.Int());
			List<OtherGuild> all = AllGuilds();
			all.Sort(delegate(OtherGuild a, OtherGuild b) { return b.Exp.CompareTo(a.Exp); });
			List<OtherGuild> page = all.GetRange(Math.Min(index, all.Count), all.Count - Math.Min(index, all.Count));
			Say("3117 guild list from " + index + ": " + page.Count + " of " + all.Count);
			Send(stream, GuildRows(new FrameWriter(3016).Int(Account.UserId).Int(all.Count).Int(page.Count).Short(0), page));
		}

		// The result is 0 or a refusal, numbered as the WINGUILD_JOIN_RESULT_ texts are: 1 closed, 2 no such guild, 4 in
		// a guild already, 5 the level short, 7 asked already, 8 full.
		[Answers(3201)]
		void AskToJoinGuild(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			OtherGuild g = Account.Guilds.Find(delegate(OtherGuild o) { return o.Id == id; });
			int result = g == null ? 2 : Account.GuildId != 0 ? 4 : g.JoinAble == GuildClosed ? 1
				: g.JoinTerm == GuildLevelTerm && g.JoinValue > Account.Level ? 5 : g.Asked.Contains(Account.UserId) ? 7
				: 1 + g.Members.Count >= g.MaxCount ? 8 : 0;
			Say("3201 ask to join guild " + id + ": " + result);
			Send(stream, new FrameWriter(3202).Int(Account.UserId).Int(result).Int(id));
			if (result != 0)
				return;
			if (g.JoinAble == GuildOpenToAll)
			{
				g.Members.Add(Account.UserId);
				Account.GuildId = g.Id;
				LogGuild(GuildLogJoined, Account.UserId);
				SendGuild(stream);
				return;
			}
			g.Asked.Add(Account.UserId);
			Send(stream, new FrameWriter(3032).Int(Account.UserId).Int(g.Id));
		}

		// The guilds the account has asked to join.
		[AtLogin]
		void AskedGuildsAtLogin(NetworkStream stream)
		{
			foreach (OtherGuild g in Account.Guilds)
				if (g.Asked.Contains(Account.UserId))
					Send(stream, new FrameWriter(3032).Int(Account.UserId).Int(g.Id));
		}
	}
}
