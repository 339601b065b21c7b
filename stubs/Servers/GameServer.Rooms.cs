// Stand-in for the game's TCP game server, the rooms part: the Photon channels (15001 -> 15002 and 7024, the room
// server's address of the channel set), the rooms it keeps (create 6101 -> 6006, 6102; join by number 6103 -> 6006,
// 6104 with 3 full or 5 no such room; leave 6105 -> 6010, 6106), and in a room: ready and not ready (6115, 6117 ->
// 6116/6118 and 6012), swap team (6135 -> 6136, 6018), kick (6107 -> 6108, 6010), chat (6123 -> 6016) and start
// (6119 -> 6120, then 6022 the fight to enter: the room server's room is the room's number). Quick match (6221 ->
// 6222, 6202, then the room matched, 6006, and its fight, 6022; 6223 -> 6224 out of the queue). A few other accounts
// fill the rooms: one joins a room the player creates and gets ready; a full room of theirs waits from the start.
// The room server's part before the fight (the Photon stand-in's room logic): once the player, in the room of the fight
// the game server handed out, says its lobby is done (event 26), the room server tells it to load the map (event 28).
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The number of the room the player is in, 0 if none.
		public int RoomId;
	}

	public sealed partial class GameServer
	{
		sealed class RoomMember
		{
			public int Id;
			public string Name;
			public byte Host, State, Troops;
		}

		sealed class Room
		{
			public int Id, Mode, Map, Max;
			public string Password = "";
			public byte Balance = 1, State;
			public readonly List<RoomMember> Members = new List<RoomMember>();
		}

		// The other accounts: id and name.
		static readonly object[][] Others = { new object[] { 20001, "Ann" }, new object[] { 20002, "Bob" }, new object[] { 20003, "Cid" } };

		const byte LobbyDone = 26, LoadMap = 28;

		// The game server whose fights the room server knows of: the last one started.
		static GameServer s_RoomServerOf;
		static bool s_RoomServerListens;

		readonly Dictionary<int, Room> m_Rooms = new Dictionary<int, Room>();
		readonly bool m_FightsKnown = KnowFights();
		int m_NextRoomId = 1001;
		int m_PhotonChannel;

		// The other accounts' room, made before the player's first room: two of them in a room for two (it is full).
		void OthersRoom()
		{
			if (m_Rooms.Count > 0)
				return;
			Room full = NewRoom(4001, 1, 2);
			full.Members.Add(Member(0, 1));
			full.Members.Add(Member(1, 0));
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
			GameServer server = s_RoomServerOf;
			Room room = server == null ? null : server.MyRoom();
			if (code != LobbyDone || room == null || room.State != 2 || PhotonNetwork.room == null || PhotonNetwork.room.name != room.Id.ToString())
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

		static RoomMember Member(int other, byte host)
		{
			return new RoomMember { Id = (int)Others[other][0], Name = (string)Others[other][1], Host = host, State = 0, Troops = (byte)(2 - other % 2) };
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
			Send(stream, new FrameWriter(7024).UShort(5055).String("127.0.0.1"));
			Say("15001 photon channel " + m_PhotonChannel);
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

		[Answers(6103)]
		void JoinRoom(NetworkStream stream, FrameReader frame)
		{
			OthersRoom();
			frame.Int();
			int id = frame.Int();
			string password = frame.String();
			Room room;
			int error = 0;
			if (!m_Rooms.TryGetValue(id, out room))
				error = 5;
			else if (room.Members.Count >= room.Max)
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
			Fight(stream, room);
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
			Fight(stream, room);
		}

		[Answers(6223)]
		void UnMatching(NetworkStream stream, FrameReader frame)
		{
			Room room = MyRoom();
			Say("6223 out of the queue");
			Send(stream, new FrameWriter(6224).Int(Account.UserId).Int(room != null && room.State == 2 ? 1 : 0));
		}

		// The room's fight begins: the room as it is (6006) and the fight to enter (6022).
		void Fight(NetworkStream stream, Room room)
		{
			room.State = 2;
			s_RoomServerOf = this;
			Send(stream, RoomInfo(room));
			Send(stream, new FrameWriter(6022).Int(Account.UserId).Int(room.Id).UShort((ushort)room.Mode).UShort((ushort)room.Map)
				.Byte((byte)room.Max).Byte(Me(room).Host).Int(room.Id).Int(0));
		}

		FrameWriter RoomInfo(Room room)
		{
			FrameWriter info = new FrameWriter(6006).Int(0).Int(m_PhotonChannel).Int(room.Id).UShort((ushort)room.Mode)
				.UShort((ushort)room.Map).Byte((byte)room.Members.Count).Byte((byte)room.Max).Byte((byte)(room.Password.Length > 0 ? 1 : 0))
				.Byte(room.State).Byte(room.Balance).Byte(0).Int(0).Int(0).UShort((ushort)room.Members.Count);
			foreach (RoomMember m in room.Members)
				User(info, m);
			return info;
		}

		FrameWriter RoomChange(Room room)
		{
			return new FrameWriter(6018).Int(0).Int(room.Id).UShort((ushort)room.Mode).UShort((ushort)room.Map)
				.Byte((byte)room.Members.Count).Byte((byte)room.Max).Byte((byte)(room.Password.Length > 0 ? 1 : 0))
				.Byte(room.State).Byte(room.Balance).Byte(0).Int(0).Int(0);
		}

		FrameWriter AddUser(RoomMember m)
		{
			return User(new FrameWriter(6008).Int(0), m);
		}

		// A member as 6006 and 6008 list it: id, name, position, icon, level, vip, host, team, guild icon, state, side,
		// country, drone, drone level, skin, GM, referee.
		static FrameWriter User(FrameWriter frame, RoomMember m)
		{
			return frame.Int(m.Id).FixString(m.Name, 32).Byte(0).Int(1).Byte(1).Byte(0).Byte(m.Host).Int(0).Int(0)
				.Byte(m.State).Byte(m.Troops).Int(0).Int(0).Int(0).Int(0).Byte(0).Byte(0);
		}
	}
}
