// Stand-in for the game's TCP game server, the rooms part: the room server's address (7024 at the login), the Photon
// channels (15001 -> 15002), the rooms it keeps (create 6101 -> 6006, 6102; join by number 6103 -> 6006,
// 6104 with 3 full or 5 no such room; leave 6105 -> 6010, 6106; a friend's invitation to its room, 6014, at a test's call), and in a room: ready and not ready (6115, 6117 ->
// 6116/6118 and 6012), swap team (6135 -> 6136, 6018), the kills to win (6163 -> 6164, 6018: one the mode offers), kick (6107 -> 6108, 6010), chat (6123 -> 6016) and start
// (6119 -> 6120, then 6022 the fight to enter: the room server's room is the room's number); a room set to play as a
// team against another (6139 -> 6140, 6018; the sides' balance, 6133 -> 6134, 6018) starts by queueing (6119 -> 6120, 6018), which no other team answers yet,
// and leaves the queue on cancel (6129 -> 6130, 6018). Quick match (6221 ->
// 6222, 6202, then the room matched, 6006, and its fight, 6022; 6223 -> 6224 out of the queue). A few other accounts
// fill the rooms: one joins a room the player creates and gets ready; two of them fight in a full room from the start,
// and one waits in a room of its own, which it starts once the players who joined it are ready.
// The referee (the test account is one: 7856 and 7852 at the login): find a player or a room in a fight (6143 -> 6144,
// 6145 -> 6146: 0 found, then the room with the referee in it, 6006, and its fight, 6022; 1 none) and ban an account (7887).
// The eSports league's next match (14067 -> 14068): matches begin on the hour.
// The room server's part before the fight (the Photon stand-in's room logic): once the player, in the room of the fight
// the game server handed out, says its lobby is done (event 26), the room server tells it to load the map (event 43).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The number of the room the player is in, 0 if none.
		public int RoomId;
		// The account is a referee; the accounts it banned.
		public bool Referee = true;
		public readonly List<int> Banned = new List<int>();
	}

	public sealed partial class GameServer
	{
		sealed class RoomMember
		{
			public int Id;
			public string Name;
			public byte Host, State, Troops, Judge;
		}

		sealed class Room
		{
			public int Id, Mode, Map, Max;
			public string Password = "";
			public byte Balance = 1, State, Matching;
			// The kills to win the host chose (6163), 0 the mode's own.
			public int Succeeds;
			public readonly List<RoomMember> Members = new List<RoomMember>();
		}

		// The other accounts that meet the player in rooms.
		static readonly int[] Others = { 20001, 20002, 20003, 20004 };

		const byte LobbyDone = 26, LoadMap = 43;

		// The game server whose fights the room server knows of: the last one started.
		static GameServer s_FightServer;
		static bool s_RoomServerListens;

		readonly Dictionary<int, Room> m_Rooms = new Dictionary<int, Room>();
		readonly bool m_FightsKnown = KnowFights();
		// The room whose fight the player was handed last.
		Room m_FightRoom;
		int m_NextRoomId = 1001;
		int m_PhotonChannel;

		// The other accounts' rooms, made before the player's first room: two of them fight in a room for two (it is full),
		// one waits in a room for ten.
		void OthersRoom()
		{
			if (m_Rooms.Count > 0)
				return;
			Room full = NewRoom(4001, 1, 2);
			full.Members.Add(Member(0, 1));
			full.Members.Add(Member(1, 0));
			full.State = 2;
			Room waiting = NewRoom(4001, 2, 10);
			waiting.Members.Add(Member(3, 1));
			waiting.Members[0].Troops = 2;
		}

		static bool KnowFights()
		{
			if (!s_RoomServerListens)
				LocalRoomServer.EventReceived += RoomServerEvent;
			s_RoomServerListens = true;
			return true;
		}

		static void RoomServerEvent(byte code, object content, int sender)
		{
			GameServer server = s_FightServer;
			Room room = server == null ? null : server.m_FightRoom;
			if (code != LobbyDone || room == null || room.State != 2 || PhotonNetwork.room == null
				|| PhotonNetwork.room.name != room.Id.ToString())
				return;
			server.Say("room server: room " + room.Id + " goes to map " + room.Map);
			LocalRoomServer.SendEvent(LoadMap, null, 0);
		}

		Room NewRoom(int mode, int map, int max)
		{
			Room room = new Room { Id = m_NextRoomId++, Mode = mode, Map = map, Max = max };
			m_Rooms[room.Id] = room;
			return room;
		}

		RoomMember Member(int other, byte host)
		{
			return new RoomMember { Id = Others[other], Name = Account.Other(Others[other]).Name, Host = host, Troops = (byte)(2 - other % 2) };
		}

		RoomMember Me(Room room)
		{
			foreach (RoomMember m in room.Members)
			{
				if (m.Id == Account.UserId)
					return m;
			}
			return null;
		}

		Room MyRoom()
		{
			Room room;
			return m_Rooms.TryGetValue(Account.RoomId, out room) ? room : null;
		}

		[Answers(15001)]
		void PhotonServerSet(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			m_PhotonChannel = frame.Int();
			FrameWriter list = new FrameWriter(15002).Int(Account.UserId).Byte(0).FixString("127.0.0.1", 32).UShort(5055)
				.Byte(0).UShort(4);
			for (int channel = 10; channel < 14; channel++)
				list.FixString("127.0.0.1", 32).UShort(5055).Int(channel);
			Send(stream, list);
			Say("15001 photon channel " + m_PhotonChannel);
		}

		// The room server's address, as the login hands it out.
		[AtLogin]
		void PhotonAtLogin(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7024).UShort(5055).String("127.0.0.1"));
		}

		[Answers(6101)]
		void CreateRoom(NetworkStream stream, FrameReader frame)
		{
			OthersRoom();
			frame.Int();
			int map = frame.Int();
			int mode = frame.Int();
			int max = frame.Int();
			string password = frame.String();
			Say(string.Format("6101 create room: map {0} mode {1} for {2}", map, mode, max));
			if (MyRoom() != null || max < 2)
			{
				Send(stream, new FrameWriter(6102).Int(Account.UserId).Int(MyRoom() != null ? 3 : 5));
				return;
			}
			Room room = NewRoom(mode, map, max);
			room.Password = password;
			room.Members.Add(new RoomMember { Id = Account.UserId, Name = Account.Name, Host = 1, Troops = 1 });
			Account.RoomId = room.Id;
			Send(stream, RoomInfo(room));
			Send(stream, new FrameWriter(6102).Int(Account.UserId).Int(0));
			// One of the other accounts joins the new room and gets ready.
			RoomMember other = Member(2, 0);
			other.State = 1;
			room.Members.Add(other);
			Send(stream, AddUser(other));
			Send(stream, RoomChange(room));
		}

		// At a test's or the start's call (invite room): the account's first online friend waits in a room of its own and
		// invites the player to it (6014).
		public void InviteFromFriend()
		{
			OthersRoom();
			OtherAccount friend = Account.Others.Find(p => p.Online && Account.Friends.Contains(p.Id));
			Room room = NewRoom(4001, 1, 10);
			room.Members.Add(new RoomMember { Id = friend.Id, Name = friend.Name, Host = 1, Troops = 2 });
			Say("6014 " + friend.Name + " invites to room " + room.Id);
			Push(new FrameWriter(6014).Int(Account.UserId).Int(room.Id).UShort((ushort)room.Mode).UShort((ushort)room.Map).Int(friend.Id)
				.FixString(friend.Name, 32).Int(friend.Icon).Byte((byte)friend.Level).Byte((byte)friend.Vip).Byte(0).Int(0)
				.Int(m_PhotonChannel).FixString(room.Password, 9));
		}

		[Answers(6103)]
		void JoinRoom(NetworkStream stream, FrameReader frame)
		{
			OthersRoom();
			frame.Int();
			int id = frame.Int();
			// The password as the server reads a fixed field: up to its first zero.
			string password = frame.String().TrimEnd('\0');
			Room room;
			int error = 0;
			if (!m_Rooms.TryGetValue(id, out room))
				error = 5;
			else if (room.Members.FindAll(m => m.Judge == 0).Count >= room.Max)
				error = 3;
			else if (room.Password != password)
				error = 2;
			else if (MyRoom() != null)
				error = 4;
			Say("6103 join room " + id + ": " + error);
			if (error == 0)
			{
				room.Members.Add(new RoomMember { Id = Account.UserId, Name = Account.Name, Troops = 1 });
				Account.RoomId = room.Id;
				Send(stream, RoomInfo(room));
			}
			Send(stream, new FrameWriter(6104).Int(Account.UserId).Int(error).Int(room != null ? room.Mode : 0));
		}

		[Answers(6105)]
		void LeaveRoom(NetworkStream stream, FrameReader frame)
		{
			Room room = MyRoom();
			Say("6105 leave room " + Account.RoomId);
			if (room != null)
			{
				room.Members.Remove(Me(room));
				Account.RoomId = 0;
				Send(stream, new FrameWriter(6010).Int(Account.UserId));
				// The host's leaving hands the room to the next member.
				if (room.Members.Count > 0 && !room.Members.Exists(m => m.Host == 1))
					room.Members[0].Host = 1;
			}
			Send(stream, new FrameWriter(6106).Int(Account.UserId).Int(room != null ? 0 : 1));
		}

		[Answers(6115)]
		void SetReady(NetworkStream stream, FrameReader frame)
		{
			Ready(stream, 6116, 1);
		}

		[Answers(6117)]
		void SetNotReady(NetworkStream stream, FrameReader frame)
		{
			Ready(stream, 6118, 0);
		}

		void Ready(NetworkStream stream, ushort answer, byte state)
		{
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			int error = me == null ? 3 : me.Host == 1 ? 2 : 0;
			Send(stream, new FrameWriter(answer).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			me.State = state;
			Send(stream, new FrameWriter(6012).Int(Account.UserId).Int(me.Id).Byte(0).Byte(me.Host).Byte(me.State));
			// Another account's room: its host starts the fight once everyone else is ready.
			RoomMember host = room.Members.Find(m => m.Host == 1);
			if (host != null && host.Id != Account.UserId && !room.Members.Exists(m => m.Host == 0 && m.Judge == 0 && m.State == 0))
				Fight(stream, room, 0);
		}

		[Answers(6135)]
		void ChangeTroops(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			byte troops = frame.Byte();
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			int onSide = room == null ? 0 : room.Members.FindAll(m => m.Troops == troops).Count;
			// 0 done, 1 not in a room, 2 that side is full
			int error = me == null ? 1 : onSide >= room.Max / 2 ? 2 : 0;
			Say("6135 change to side " + troops + ": " + error);
			Send(stream, new FrameWriter(6136).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			me.Troops = troops;
			Send(stream, RoomInfo(room));
		}

		[Answers(6163)]
		void ChangeSucceeds(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int count = frame.Int();
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			Dictionary<string, string> mode = room != null ? Tables.Row("modes", "id", room.Mode) : null;
			// 0 done, 1 not in a room or a count the mode does not offer, 2 not the host
			int error = mode == null || Array.IndexOf(mode["SucceedsCount"].Split(','), count.ToString()) < 0 ? 1 : me.Host != 1 ? 2 : 0;
			Say("6163 kills to win " + count + ": " + error);
			Send(stream, new FrameWriter(6164).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			room.Succeeds = count;
			Send(stream, RoomChange(room));
		}

		[Answers(6107)]
		void KickOut(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			RoomMember kicked = room == null ? null : room.Members.Find(m => m.Id == id);
			// 0 done, 1 not in a room, 2 not the host, 3 no such player
			int error = me == null ? 1 : me.Host != 1 ? 2 : kicked == null || kicked == me ? 3 : 0;
			Say("6107 kick " + id + ": " + error);
			Send(stream, new FrameWriter(6108).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			room.Members.Remove(kicked);
			Send(stream, new FrameWriter(6010).Int(id));
			Send(stream, RoomChange(room));
		}

		[Answers(6123)]
		void RoomChat(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			string message = frame.String();
			byte type = frame.Byte();
			Say("6123 chat (" + type + "): " + message);
			if (MyRoom() != null)
				Send(stream, new FrameWriter(6016).Int(Account.UserId).Byte(type).Byte(0).Int(Account.UserId).String(message));
		}

		[Answers(6119)]
		void StartGame(NetworkStream stream, FrameReader frame)
		{
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			// 0 started, 2 not the host, 3 not in a room, 4 no one else in the room
			int error = me == null ? 3 : me.Host != 1 ? 2 : room.Members.Count < 2 ? 4 : 0;
			RoomMember notReady = room == null ? null : room.Members.Find(m => m.Host == 0 && m.State == 0);
			if (error == 0 && notReady != null)
				error = 1;
			Say("6119 start game in room " + Account.RoomId + ": " + error);
			Send(stream, new FrameWriter(6120).Int(Account.UserId).Int(error).Int(notReady != null ? notReady.Id : 0));
			if (error != 0)
				return;
			if (room.Matching == 1)
			{
				// Queued for a team to fight; none of the other accounts' is free.
				room.State = 2;
				Send(stream, RoomChange(room));
				return;
			}
			Fight(stream, room, me.Host);
		}

		[Answers(6139)]
		void TeamAgainstTeam(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			byte matching = frame.Byte();
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			// 0 done, 1 not the host or the room is queued
			int error = me == null || me.Host != 1 || room.State != 0 ? 1 : 0;
			Say("6139 team against team " + matching + ": " + error);
			Send(stream, new FrameWriter(6140).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			room.Matching = matching;
			Send(stream, RoomChange(room));
		}

		[Answers(6133)]
		void SetBalance(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			byte balance = frame.Byte();
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			// 0 done, 1 not in a room, 2 not the host, 3 the room is not waiting
			int error = me == null ? 1 : me.Host != 1 ? 2 : room.State != 0 ? 3 : 0;
			Say("6133 balance " + balance + ": " + error);
			Send(stream, new FrameWriter(6134).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			room.Balance = balance;
			Send(stream, RoomChange(room));
		}

		[Answers(6129)]
		void CancelStart(NetworkStream stream, FrameReader frame)
		{
			Room room = MyRoom();
			RoomMember me = room != null ? Me(room) : null;
			// 0 out of the queue, 1 not queued, 2 not the host, 3 not in a room
			int error = me == null ? 3 : me.Host != 1 ? 2 : room.Matching != 1 || room.State != 2 ? 1 : 0;
			Say("6129 cancel the start: " + error);
			Send(stream, new FrameWriter(6130).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			room.State = 0;
			Send(stream, RoomChange(room));
		}

		[Answers(6221)]
		void Matching(NetworkStream stream, FrameReader frame)
		{
			OthersRoom();
			frame.Int();
			int mode = (ushort)frame.Short();
			int map = (ushort)frame.Short();
			frame.Byte();
			// 0 queued, 1 already in a room or queue
			int error = MyRoom() != null || mode == 0 ? 1 : 0;
			Say(string.Format("6221 quick match: mode {0} map {1}: {2}", mode, map, error));
			Send(stream, new FrameWriter(6222).Int(Account.UserId).Int(error));
			if (error != 0)
				return;
			Send(stream, new FrameWriter(6202).Int(Account.UserId));
			// Matched at once with one of the other accounts on the other side.
			Room room = NewRoom(mode, map, 2);
			room.Members.Add(new RoomMember { Id = Account.UserId, Name = Account.Name, Host = 1, State = 1, Troops = 1 });
			room.Members.Add(Member(1, 0));
			room.Members[1].State = 1;
			room.Members[1].Troops = 2;
			Account.RoomId = room.Id;
			Fight(stream, room, 1);
		}

		[Answers(6223)]
		void UnMatching(NetworkStream stream, FrameReader frame)
		{
			Room room = MyRoom();
			Say("6223 out of the queue");
			Send(stream, new FrameWriter(6224).Int(Account.UserId).Int(room != null && room.State == 2 ? 1 : 0));
		}

		// The room's fight begins: the room as it is (6006) and the fight to enter (6022).
		void Fight(NetworkStream stream, Room room, byte host)
		{
			room.State = 2;
			s_FightServer = this;
			m_FightRoom = room;
			Send(stream, RoomInfo(room));
			Send(stream, new FrameWriter(6022).Int(Account.UserId).Int(room.Id).UShort((ushort)room.Mode).UShort((ushort)room.Map)
				.Byte((byte)room.Max).Byte(host).Int(room.Id).Int(0));
		}

		[Answers(14067)]
		void ESportsNextMatch(NetworkStream stream, FrameReader frame)
		{
			TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
			int hour = (int)sinceEpoch.TotalHours + 1;
			int left = (int)Math.Ceiling(TimeSpan.FromHours(hour).TotalSeconds - sinceEpoch.TotalSeconds);
			Send(stream, new FrameWriter(14068).Int(0).Int(0).Int(0).Int(hour).Int(left));
		}

		[AtLogin]
		void RefereeAtLogin(NetworkStream stream)
		{
			int referee = Account.Referee ? 1 : 0;
			Send(stream, new FrameWriter(7856).Int(Account.UserId).Int(referee));
			Send(stream, new FrameWriter(7852).Int(Account.UserId).Int(referee));
		}

		[Answers(6143)]
		void RefereeFindPlayer(NetworkStream stream, FrameReader frame)
		{
			OthersRoom();
			frame.Int();
			int id = frame.Int();
			Room room = null;
			foreach (Room r in m_Rooms.Values)
			{
				if (r.State == 2 && r.Members.Exists(m => m.Id == id))
					room = r;
			}
			Referee(stream, 6144, room, id, "player " + id);
		}

		[Answers(6145)]
		void RefereeFindRoom(NetworkStream stream, FrameReader frame)
		{
			OthersRoom();
			frame.Int();
			int id = frame.Int();
			Room room;
			if (!m_Rooms.TryGetValue(id, out room) || room.State != 2 || room.Members.Count == 0)
				room = null;
			Referee(stream, 6146, room, room != null ? room.Members[0].Id : 0, "room " + id);
		}

		// 0 found (then the fight to watch), 1 nobody or no fight there; a referee only.
		void Referee(NetworkStream stream, ushort answer, Room room, int target, string what)
		{
			int result = !Account.Referee || room == null ? 1 : 0;
			Say("referee finds " + what + ": " + result);
			Send(stream, new FrameWriter(answer).Int(Account.UserId).Int(result).Int(result == 0 ? target : 0));
			if (result != 0)
				return;
			// The referee watches from the room, listed as its referee.
			room.Members.Add(new RoomMember { Id = Account.UserId, Name = Account.Name, Judge = 1 });
			Account.RoomId = room.Id;
			Fight(stream, room, 0);
		}

		[Answers(7887)]
		void RefereeBan(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int id = frame.Int();
			if (Account.Referee && id != Account.UserId && !Account.Banned.Contains(id))
				Account.Banned.Add(id);
			Say("referee bans " + id + ": " + Account.Banned.Contains(id));
		}

		FrameWriter RoomInfo(Room room)
		{
			FrameWriter info = new FrameWriter(6006).Int(0).Int(m_PhotonChannel).Int(room.Id).UShort((ushort)room.Mode)
				.UShort((ushort)room.Map).Byte((byte)room.Members.Count).Byte((byte)room.Max).Byte((byte)(room.Password.Length > 0 ? 1 : 0))
				.Byte(room.State).Byte(room.Balance).Byte(room.Matching).Int(0).Int(room.Succeeds).UShort((ushort)room.Members.Count);
			foreach (RoomMember m in room.Members)
				User(info, m);
			return info;
		}

		FrameWriter RoomChange(Room room)
		{
			return new FrameWriter(6018).Int(0).Int(room.Id).UShort((ushort)room.Mode).UShort((ushort)room.Map)
				.Byte((byte)room.Members.Count).Byte((byte)room.Max).Byte((byte)(room.Password.Length > 0 ? 1 : 0))
				.Byte(room.State).Byte(room.Balance).Byte(room.Matching).Int(0).Int(room.Succeeds);
		}

		FrameWriter AddUser(RoomMember m)
		{
			return User(new FrameWriter(6008).Int(0), m);
		}

		// A member as 6006 and 6008 list it: id, name, position, icon, level, vip, host, team, guild icon, state, side,
		// country, drone, drone level, skin, GM, referee.
		FrameWriter User(FrameWriter frame, RoomMember m)
		{
			OtherAccount other = Account.Other(m.Id);
			return frame.Int(m.Id).FixString(m.Name, 32).Byte(0).Int(1).Byte((byte)(other != null ? other.Level : Account.Level)).Byte(0).Byte(m.Host).Int(0).Int(0)
				.Byte(m.State).Byte(m.Troops).Int(0).Int(0).Int(0).Int(other != null ? other.Skin : Account.Skin).Byte(0).Byte(m.Judge);
		}
	}
}
