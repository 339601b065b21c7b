// Stand-in for the game's TCP game server, the social part: friends (recommend and search 4123/4131 -> 4124, ask
// 4103 -> 4104, accept 4107 -> 4108, refuse 4105 -> 4106, delete 4111 -> 4112, blacklist 4115 -> 4116 and 4117 -> 4118,
// follow 4125 -> 4126, invite to a room 6121 -> 6122). The server holds a few other players and answers for them as it
// relays them: customer service (a friend from the start), one who accepts every friend request (4110 and the
// friend's data 4002), one who has asked the test account to be friends (4010 at login, with the friends 4002 and the
// blacklist 4006), one who takes no friends. Chat: a line 7705 is answered 7706 (0, or 1 while the account is muted,
// 2 for a guild line outside a guild) and comes back to the channel as 7708; a private line to an online friend is
// answered by that friend, who says it back. Mail: the account's mails come at login (7324); read 7319 -> 7320,
// claim one 7325 -> 7326 or all 7329 -> 7330; a customer-service mail 7331 -> 7332 and the mail with customer
// service's answer 7338 (also at login), read 7333 -> 7334; the gold of an attachment then comes as 7110 and an item's new count in
// the bag as 7222. Guild: create 3101 -> 3102 with the guild's data 3004 and its member 3044 (also at login), leave
// 3303 -> 3304 and 3006; the statement 3121 -> 3122, the icon 3123 -> 3124 and the name 3129 -> 3130 (refused, 3, to a
// member of another player's guild, GameServer.Guild.cs, whose data and members the account is sent), each followed by
// the guild's data 3004; a player asks to join a new guild (3022), accepted 3203 -> 3204, 3024, the member 3044 and the
// guild's data 3004 (its member count, the members and the captain), or
// refused 3205 -> 3206 and 3024; a member appointed 3305 -> 3306 and 3044; what they do is written into the guild's log
// (GameServer.Guild.cs). Loudspeaker: a line 7693 takes a loudspeaker from the bag (7222) and 7697 takes diamonds
// (7108); each is answered 7694/7698 and the line goes out to every player as 7696/7700.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	// A mail the server holds for the account; an attachment is an item id (1 is gold) and a count.
	public sealed class Mail
	{
		public int Id;
		public string Sender;
		public string Title;
		public string Content;
		public int Item0Id;
		public int Item0Count;
		public int Item1Id;
		public int Item1Count;
		public bool Read;
	}

	public sealed partial class Account
	{
		// The loudspeaker item (AllChatStatic.HornItemId) and a diamond line's price (AllChatStatic.HornChatCostDiamond).
		public const int LoudspeakerId = 8010101;
		public const int LoudspeakerDiamonds = 10;

		// The customer-service mails the account wrote: type, title, text; customer service answers each.
		public readonly List<string[]> ServiceMails = new List<string[]>();
		public readonly List<int> ServiceMailsRead = new List<int>();

		public readonly List<Mail> Mails = new List<Mail>
		{
			new Mail { Id = 6001, Sender = "System", Title = "Welcome", Content = "Welcome to the game. Here is some gold.", Item0Id = 1, Item0Count = 500 },
			new Mail { Id = 6002, Sender = "System", Title = "Supplies", Content = "Two medals for your start.", Item0Id = 6001, Item0Count = 2 },
			new Mail { Id = 6003, Sender = "System", Title = "News", Content = "The new season has begun." },
			new Mail { Id = 6004, Sender = "System", Title = "Loudspeakers", Content = "Be heard by every player.", Item0Id = LoudspeakerId, Item0Count = 2 },
		};

		// The customer-service player (ids 100 to 200) is every account's friend.
		public readonly List<int> Friends = new List<int> { 100 };
		public readonly List<int> Blacklist = new List<int>();
		public readonly List<int> Followed = new List<int>();
		// Set by a test: the account may not chat (7706 answers 1).
		public volatile bool ChatMuted;
		public readonly List<int> MutedPlayers = new List<int>();
		public int GuildId;
		public string GuildName = string.Empty;
		public int GuildIcon;
		public string GuildStatement = string.Empty;
		// The other members of the account's guild and their jobs (TeamJobType numbers), and who asks to join it.
		public readonly Dictionary<int, int> GuildMembers = new Dictionary<int, int>();
		public readonly List<int> GuildJoinRequests = new List<int>();
	}

	public sealed partial class GameServer
	{
		// The players the test account may ask to be friends: not itself, not a friend, not blacklisted.
		FrameWriter FriendCandidates(Predicate<OtherAccount> match)
		{
			List<OtherAccount> found = Account.Others.FindAll(delegate(OtherAccount p)
			{
				return !Account.Friends.Contains(p.Id) && !Account.Blacklist.Contains(p.Id) && match(p);
			});
			FrameWriter answer = new FrameWriter(4124).Int(0).Int(found.Count);
			foreach (OtherAccount p in found)
				answer.Int(p.Id).Int(p.Icon).Int(p.Level).Int(p.Vip).Int(0).FixString(p.Name, 32);
			return answer;
		}

		FrameWriter FriendData(OtherAccount p)
		{
			return new FrameWriter(4002).Int(Account.UserId).Int(p.Id).Int(p.Icon).Int(p.Level).Int(0).Int(p.Online ? 1 : 0)
				.FixString(p.Name, 32).Int(0).Int(p.Vip).Int(0).Int(p.Pvp[3])
				.Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).Int(p.Rank[0]).Int(0).Int(0)
				.Byte((byte)(Account.Followed.Contains(p.Id) ? 1 : 0)).Int(Account.Friends.IndexOf(p.Id)).Int(0).Int(0).Int(0);
		}

		[Answers(4123)]
		void RecommendFriends(NetworkStream stream, FrameReader frame)
		{
			Send(stream, FriendCandidates(delegate(OtherAccount p) { return true; }));
		}

		// The friends, the blacklist and the players who ask to be friends, as the login completes.
		[AtLogin]
		void FriendsAtLogin(NetworkStream stream)
		{
			foreach (OtherAccount p in Account.Others)
			{
				if (Account.Friends.Contains(p.Id))
					Send(stream, FriendData(p));
				else if (Account.Blacklist.Contains(p.Id))
					Send(stream, BlackData(p));
				else if (p.AsksTester)
					Send(stream, new FrameWriter(4010).Int(Account.UserId).Int(p.Id).Int(p.Icon).Int(p.Level).Int(0)
						.FixString(p.Name, 32).FixString("Hi, let us play", 64).Int(p.Vip).Int(0));
			}
		}

		[Answers(4131)]
		void SearchFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string text = frame.FixString(32);
			Say("4131 search '" + text + "'");
			Send(stream, FriendCandidates(delegate(OtherAccount p)
			{
				return p.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || p.Id.ToString() == text;
			}));
		}

		[Answers(4103)]
		void AskFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			OtherAccount p = Account.Other(id);
			int result = id == Account.UserId ? 1 : Account.Friends.Contains(id) ? 2 : Account.Blacklist.Contains(id) ? 3
				: p == null || !p.AcceptsFriends ? 5 : Account.Friends.Count >= 100 ? 6 : 0;
			string name = p != null ? p.Name : string.Empty;
			Send(stream, new FrameWriter(4104).Int(Account.UserId).Int(result).Int(id).FixString(name, 32).FixString(string.Empty, 64));
			if (result != 0)
				return;
			// The other player accepts at once, as the server relays it.
			Account.Friends.Add(id);
			Send(stream, new FrameWriter(4110).Int(Account.UserId).Int(id).FixString(name, 32));
			Send(stream, FriendData(p));
		}

		[Answers(4107)]
		void AgreeFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			OtherAccount p = Account.Other(id);
			int result = p == null || !p.AsksTester ? 1 : Account.Friends.Contains(id) ? 2 : Account.Blacklist.Contains(id) ? 3
				: Account.Friends.Count >= 100 ? 6 : 0;
			Send(stream, new FrameWriter(4108).Int(Account.UserId).Int(result).Int(0).Int(id).FixString(p != null ? p.Name : string.Empty, 32));
			if (result != 0)
				return;
			p.AsksTester = false;
			Account.Friends.Add(id);
			Send(stream, FriendData(p));
		}

		[Answers(4105)]
		void RefuseFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			OtherAccount p = Account.Other(id);
			bool asked = p != null && p.AsksTester;
			if (asked)
				p.AsksTester = false;
			Send(stream, new FrameWriter(4106).Int(Account.UserId).Int(asked ? 0 : 1).Int(id));
		}

		[Answers(4111)]
		void DeleteFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			bool removed = Account.Friends.Remove(id);
			Send(stream, new FrameWriter(4112).Int(Account.UserId).Int(removed ? 0 : 1).Int(id));
		}

		[Answers(4115)]
		void BlacklistPlayer(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			OtherAccount p = Account.Other(id);
			// Customer service (ids 100 to 200, as the client's friend list counts them) is not blacklisted.
			bool ok = p != null && !Account.Blacklist.Contains(id) && (id < 100 || id > 200);
			Say("4115 blacklist " + id + ": " + (ok ? "done" : "refused"));
			Send(stream, new FrameWriter(4116).Int(Account.UserId).Int(ok ? 0 : 1).Int(id));
			if (!ok)
				return;
			Account.Friends.Remove(id);
			p.AsksTester = false;
			Account.Blacklist.Add(id);
			Send(stream, BlackData(p));
		}

		FrameWriter BlackData(OtherAccount p)
		{
			return new FrameWriter(4006).Int(Account.UserId).Int(p.Id).Int(p.Icon).Int(p.Level).Int(p.Online ? 1 : 0).Int(0)
				.FixString(p.Name, 32).Int(0).Int(p.Vip).Int(0).Int(0);
		}

		[Answers(4117)]
		void UnBlacklistPlayer(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			bool removed = Account.Blacklist.Remove(id);
			Send(stream, new FrameWriter(4118).Int(Account.UserId).Int(removed ? 0 : 1).Int(id));
		}

		[Answers(4125)]
		void FollowFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			byte follow = frame.Byte();
			if (!Account.Friends.Contains(id))
				return;
			Account.Followed.Remove(id);
			if (follow == 1)
				Account.Followed.Add(id);
			Send(stream, new FrameWriter(4126).Int(0).Int(id).Byte(follow));
		}

		[Answers(6121)]
		void InviteFriend(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			OtherAccount p = Account.Other(id);
			int result = p == null || !Account.Friends.Contains(id) || !p.Online ? 3 : 0;
			Say("6121 invite " + id + ": " + result);
			Send(stream, new FrameWriter(6122).Int(Account.UserId).Int(result));
		}

		FrameWriter ChatLine(int type, int playerId, int targetId, string name, int icon, int level, int vip, string text)
		{
			return new FrameWriter(7708).Int(Account.UserId).Int(type).Int(0).Int(playerId).Int(targetId).Int(icon).Int(level).Int(vip)
				.Int(vip > 0 ? 1 : 0).Int(1).FixString(name, 32).Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds)
				.Int(Account.Friends.Contains(targetId) ? 1 : 0).Int(++m_ChatLines).UShort((ushort)System.Text.Encoding.UTF8.GetByteCount(text))
				.FixString(text, System.Text.Encoding.UTF8.GetByteCount(text));
		}

		int m_ChatLines;

		[Answers(7705)]
		void Chat(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int target = frame.Int();
			int type = frame.Int();
			string text = frame.String();
			OtherAccount p = Account.Other(target);
			int error = Account.ChatMuted ? 1 : type == 1 && Account.GuildId == 0 ? 2 : type == 4 && p == null ? 3 : 0;
			Say("7705 chat type " + type + " to " + target + ": '" + text + "' -> " + error);
			Send(stream, new FrameWriter(7706).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			Send(stream, ChatLine(type, Account.UserId, target, Account.Name, 1, Account.Level, 0, text));
			if (type == 4 && p.Online && Account.Friends.Contains(target) && !Account.MutedPlayers.Contains(target))
				Send(stream, ChatLine(type, p.Id, p.Id, p.Name, p.Icon, p.Level, p.Vip, text));
		}

		[Answers(7881)]
		void MutePlayer(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			if (Account.Other(id) != null && !Account.MutedPlayers.Contains(id))
				Account.MutedPlayers.Add(id);
		}

		[AtLogin]
		void MailsAtLogin(NetworkStream stream)
		{
			foreach (Mail m in Account.Mails)
			{
				int time = (int)(DateTime.UtcNow.AddDays(-1) - new DateTime(1970, 1, 1)).TotalSeconds;
				Send(stream, new FrameWriter(7324).Int(Account.UserId).UShort(0).Int(m.Id).Int(0).Int(Account.UserId)
					.Int(m.Item0Id).Int(m.Item0Count).Int(m.Item1Id).Int(m.Item1Count).Int(time).Int(1).FixString(m.Sender, 32)
					.String(m.Title).String(m.Content).Int(0).Int(0).Int(m.Read ? 1 : 0));
			}
		}

		Mail FindMail(int id)
		{
			return Account.Mails.Find(delegate(Mail m) { return m.Id == id; });
		}

		[Answers(7319)]
		void ReadMail(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			Mail m = FindMail(frame.Int());
			if (m != null)
				m.Read = true;
			Send(stream, new FrameWriter(7320).Int(Account.UserId).Int(m != null ? m.Id : -1));
		}

		// Adds the attachment to the account and tells the client the new gold or item count.
		void GiveAttachment(NetworkStream stream, int itemId, int count)
		{
			if (itemId <= 0)
				return;
			if (itemId == GoldItem)
			{
				Account.Gold += count;
				Send(stream, new FrameWriter(7110).Int(Account.UserId).Int(Account.Gold).Int(0));
				return;
			}
			AddProp(stream, Account.UserId, itemId, count);
		}

		// Takes a mail with an attachment out of the box and gives what it holds; false when there is none to claim.
		bool ClaimMail(NetworkStream stream, Mail m)
		{
			if (m == null || (m.Item0Id <= 0 && m.Item1Id <= 0))
				return false;
			Account.Mails.Remove(m);
			GiveAttachment(stream, m.Item0Id, m.Item0Count);
			GiveAttachment(stream, m.Item1Id, m.Item1Count);
			return true;
		}

		[Answers(7325)]
		void ClaimOneMail(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			bool claimed = ClaimMail(stream, FindMail(id));
			Say("7325 claim mail " + id + ": " + claimed);
			Send(stream, new FrameWriter(7326).Int(Account.UserId).Int(claimed ? 0 : 1).Int(id));
		}

		[Answers(7329)]
		void ClaimAllMails(NetworkStream stream, FrameReader frame)
		{
			int claimed = 0;
			foreach (Mail m in Account.Mails.ToArray())
				if (ClaimMail(stream, m))
					claimed++;
			Say("7329 claim all mails: " + claimed);
			Send(stream, new FrameWriter(7330).Int(Account.UserId).Int(claimed));
		}

		void SendGuild(NetworkStream stream)
		{
			SendGuildData(stream);
			OtherGuild joined = JoinedGuild();
			if (joined != null)
			{
				OtherAccount captain = Account.Other(joined.Captain);
				Send(stream, GuildMember(captain.Id, TeamCaptainJob, captain.Name, captain.Icon, captain.Level));
				foreach (int id in joined.Members)
				{
					OtherAccount p = Account.Other(id);
					Send(stream, p != null ? GuildMember(id, 0, p.Name, p.Icon, p.Level) : GuildMember(id, 0, Account.Name, 1, Account.Level));
				}
				return;
			}
			Send(stream, GuildMember(Account.UserId, TeamCaptainJob, Account.Name, 1, Account.Level));
			foreach (KeyValuePair<int, int> m in Account.GuildMembers)
			{
				OtherAccount p = Account.Other(m.Key);
				Send(stream, GuildMember(p.Id, m.Value, p.Name, p.Icon, p.Level));
			}
			foreach (int id in Account.GuildJoinRequests)
				Send(stream, JoinRequest(Account.Other(id)));
		}

		FrameWriter GuildMember(int id, int job, string name, int icon, int level)
		{
			return new FrameWriter(3044).Int(id).Int(job).Int(0).Int(0).Int(icon).Int(level).Int(0).Int(1)
				.Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).FixString(name, 32).Int(0).Int(0).Int(0);
		}

		FrameWriter JoinRequest(OtherAccount p)
		{
			return new FrameWriter(3022).Int(p.Id).Int(p.Icon).Int(p.Level).Int(p.Vip)
				.Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).Int(p.Online ? 1 : 0).FixString(p.Name, 32);
		}

		// The job of a guild's captain, as TeamJobType numbers it.
		const int TeamCaptainJob = 900;

		[AtLogin]
		void GuildAtLogin(NetworkStream stream)
		{
			if (Account.GuildId != 0)
				SendGuild(stream);
		}

		[Answers(3101)]
		void CreateGuild(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int icon = frame.Int();
			string name = frame.FixString(32);
			int result = Account.GuildId != 0 ? 1 : name.Length == 0 ? 2 : 0;
			Say("3101 create guild '" + name + "': " + result);
			Send(stream, new FrameWriter(3102).Int(Account.UserId).Int(result).FixString(name, 32));
			if (result != 0)
				return;
			Account.GuildId = 6001;
			Account.GuildName = name;
			Account.GuildIcon = icon;
			LogGuild(GuildLogFounded, Account.UserId);
			// A player who accepts friends asks to join the new guild, as the server relays it.
			OtherAccount asker = Account.Others.Find(delegate(OtherAccount p) { return p.AcceptsFriends && p.Id >= 10000; });
			if (asker != null)
				Account.GuildJoinRequests.Add(asker.Id);
			SendGuild(stream);
		}

		[Answers(3303)]
		void LeaveGuild(NetworkStream stream, FrameReader frame)
		{
			int result = Account.GuildId == 0 ? 1 : 0;
			Send(stream, new FrameWriter(3304).Int(Account.UserId).Int(result));
			if (result != 0)
				return;
			Send(stream, new FrameWriter(3006).Int(Account.UserId).Int(Account.GuildId));
			LogGuildLeft();
			OtherGuild joined = JoinedGuild();
			if (joined != null)
				joined.Members.Remove(Account.UserId);
			Account.GuildId = 0;
			Account.GuildName = string.Empty;
			Account.GuildStatement = string.Empty;
			Account.GuildMembers.Clear();
			Account.GuildJoinRequests.Clear();
		}

		[Answers(3203)]
		void AgreeGuildJoin(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			bool asked = Account.GuildJoinRequests.Remove(id);
			OtherAccount p = Account.Other(id);
			Send(stream, new FrameWriter(3204).Int(Account.UserId).Int(asked ? 0 : 1).Int(id).Int(Account.GuildId)
				.FixString(p != null ? p.Name : string.Empty, 32).Int(p != null ? p.Level : 0).Int(p != null ? p.Vip : 0).Int(30));
			if (!asked)
				return;
			Account.GuildMembers[id] = 0;
			LogGuild(GuildLogJoined, id, Account.UserId);
			Send(stream, new FrameWriter(3024).Int(id));
			Send(stream, GuildMember(id, 0, p.Name, p.Icon, p.Level));
			SendGuildData(stream);
		}

		[Answers(3205)]
		void RejectGuildJoin(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			bool asked = Account.GuildJoinRequests.Remove(id);
			Send(stream, new FrameWriter(3206).Int(Account.UserId).Int(asked ? 0 : 1).Int(Account.GuildId).Int(id));
			if (asked)
				Send(stream, new FrameWriter(3024).Int(id));
		}

		[Answers(3305)]
		void AppointGuildMember(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			int job = frame.Int();
			bool member = Account.GuildMembers.ContainsKey(id);
			Say("3305 appoint " + id + " as " + job + ": " + member);
			Send(stream, new FrameWriter(3306).Int(Account.UserId).Int(member ? 0 : 1).Int(id).Int(job));
			if (!member)
				return;
			Account.GuildMembers[id] = job;
			LogGuild(GuildLogAppointed, Account.UserId, id, job);
			OtherAccount p = Account.Other(id);
			Send(stream, GuildMember(id, job, p.Name, p.Icon, p.Level));
		}

		// Sends the guild's data again after a setting changed it, as the server does; the experience it needs is the next
		// level's (corpsinfo), at the top level its own.
		void SendGuildData(NetworkStream stream)
		{
			OtherGuild g = MyGuild();
			OtherAccount captain = Account.Other(g.Captain);
			Dictionary<string, string> next = Tables.Row("corpsinfo", "level", g.Level + 1);
			Send(stream, new FrameWriter(3004).Int(Account.UserId).Int(g.Id).Int(g.Icon).Int(g.Level).Int(g.Exp).Int(next != null ? Tables.Int(next, "exp") : g.Exp)
				.Int(1 + g.Members.Count).Int(g.MaxCount).FixString(g.Name, 32).FixString(captain != null ? captain.Name : Account.Name, 32)
				.Int(g.JoinTerm).Int(g.JoinValue).Int(g.JoinAble).FixString(g.Statement, 64).Int(100));
		}

		[Answers(3121)]
		void GuildStatement(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string statement = frame.FixString(64);
			int state = Account.GuildId == 0 ? 1 : JoinedGuild() != null ? 3 : 0;
			Say("3121 guild statement '" + statement + "': " + state);
			Send(stream, new FrameWriter(3122).Int(Account.UserId).Int(state).FixString(statement, 64));
			if (state != 0)
				return;
			Account.GuildStatement = statement;
			LogGuild(GuildLogStatement, Account.UserId);
			SendGuildData(stream);
		}

		[Answers(3123)]
		void GuildIcon(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int icon = frame.Int();
			int state = Account.GuildId == 0 ? 1 : JoinedGuild() != null ? 3 : 0;
			Send(stream, new FrameWriter(3124).Int(Account.UserId).Int(state).Int(icon));
			if (state != 0)
				return;
			Account.GuildIcon = icon;
			SendGuildData(stream);
		}

		[Answers(3129)]
		void GuildRename(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string name = frame.String();
			int state = Account.GuildId == 0 ? 1 : JoinedGuild() != null ? 3 : name.Length == 0 ? 2 : 0;
			Send(stream, new FrameWriter(3130).Int(Account.UserId).Int(state));
			if (state != 0)
				return;
			Account.GuildName = name;
			SendGuildData(stream);
		}

		// The account reaches the level, as the server tells the client when it levels up (7492); a test's call.
		public void LevelUp(int level)
		{
			int change = level - Account.Level;
			Account.Level = level;
			Push(new FrameWriter(7492).Int(Account.UserId).Int(Account.Exp).Int(level).Int(0).Int(change));
		}

		FrameWriter LoudspeakerLine(ushort id, string text)
		{
			int length = System.Text.Encoding.UTF8.GetByteCount(text);
			return new FrameWriter(id).Int(Account.UserId).Int(Account.Level).Int(0).Int(0).FixString(Account.Name, 32)
				.UShort((ushort)length).FixString(text, length);
		}

		[Answers(7693)]
		void Loudspeaker(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string text = frame.String();
			int count;
			Account.Props.TryGetValue(Account.LoudspeakerId, out count);
			Say("7693 loudspeaker '" + text + "', " + count + " in the bag");
			if (count <= 0)
			{
				Send(stream, new FrameWriter(7694).Int(Account.UserId).Int(1));
				return;
			}
			Account.Props[Account.LoudspeakerId] = count - 1;
			Send(stream, new FrameWriter(7222).Int(Account.UserId).Int(Account.LoudspeakerId).Int(count - 1));
			Send(stream, new FrameWriter(7694).Int(Account.UserId).Int(0));
			Send(stream, LoudspeakerLine(7696, text));
		}

		[Answers(7697)]
		void LoudspeakerForDiamonds(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string text = frame.String();
			if (Account.Diamonds < Account.LoudspeakerDiamonds)
			{
				Send(stream, new FrameWriter(7698).Int(Account.UserId).Int(1));
				return;
			}
			Account.Diamonds -= Account.LoudspeakerDiamonds;
			Send(stream, new FrameWriter(7108).Int(Account.UserId).Int(Account.Diamonds).Int(0));
			Send(stream, new FrameWriter(7698).Int(Account.UserId).Int(0));
			Send(stream, LoudspeakerLine(7700, text));
		}

		FrameWriter ServiceMail(int index)
		{
			string[] m = Account.ServiceMails[index];
			int id = 6101 + index;
			int time = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			OtherAccount service = Account.Other(100);
			return new FrameWriter(7338).Int(Account.UserId).Int(id).Int(Account.ServiceMailsRead.Contains(id) ? 0 : 1).Int(int.Parse(m[0]))
				.FixString(m[1], 128).FixString(Account.Name, 32).FixString(m[2], 256).Int(time).Int(service.Id).FixString(service.Name, 32)
				.FixString("Thank you, we are looking into \"" + m[1] + "\".", 256).Int(time);
		}

		[AtLogin]
		void ServiceMailsAtLogin(NetworkStream stream)
		{
			for (int i = 0; i < Account.ServiceMails.Count; i++)
				Send(stream, ServiceMail(i));
		}

		[Answers(7331)]
		void WriteServiceMail(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int type = frame.Int();
			string title = frame.FixString(128);
			string text = frame.FixString(256);
			int error = Account.ServiceMails.Count >= 5 ? 1 : 0;
			Say("7331 customer-service mail '" + title + "': " + error);
			Send(stream, new FrameWriter(7332).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			Account.ServiceMails.Add(new[] { type.ToString(), title, text });
			Send(stream, ServiceMail(Account.ServiceMails.Count - 1));
		}

		[Answers(7333)]
		void ReadServiceMail(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			bool known = id > 6100 && id <= 6100 + Account.ServiceMails.Count;
			if (known && !Account.ServiceMailsRead.Contains(id))
				Account.ServiceMailsRead.Add(id);
			Send(stream, new FrameWriter(7334).Int(Account.UserId).Int(id).Int(known ? 0 : 1));
		}
	}
}
