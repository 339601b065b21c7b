// Stand-in for the game's Photon room server, its part in a room's fight (the room's own logic, which answers the
// players' events; the game server's room handed out the fight): a player entering the fight (event 103: side, name,
// score, level, VR, icon, referee, ..., flag) is listed, and the list (23, fifteen values a player) goes to it with its own
// record last, the new record to the others; ready (121) answers the round's state (27, the round's seconds left) and,
// once both sides have a player, the round starts for all (1, its seconds, the mode's limitTime). The players' RPCs pass through the room: a reborn (Sync_Reborn)
// sets the player's hp, a hit (Sync_DoDamage, the damage the shooter's client reckoned) goes on with the hp left to the
// target and the shooter's number. The killer's client reports its kill (21, its score): the kill counts for its side,
// and the side that reaches the mode's kills (or those the room's host chose) ends the round (2: the winner and both
// sides' kills) and the fight (4: each player's kills, deaths and score); so does the round's time run out on the
// room's clock (the side with more kills wins, none on a draw). The game server pays the player (2026, the experience
// 7492 and the gold 7110) and closes the room, which it tells the player (6010, as its leaving).
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed partial class GameServer
	{
		sealed class Fighter
		{
			public int Actor, UserId, Hp, MaxHp, Kills, Deaths, Score, Icon, Flag, Judge, Level;
			public byte Team;
			public string Name;
			public bool Ready;
		}

		sealed class Match
		{
			// The client's room it is played in: a new one is a new fight.
			public global::Room Client;
			public string Room;
			public int Mode, Kills;
			public byte State;
			// When the round's time runs out, on the room's clock.
			public DateTime Ends;
			public readonly int[] SideKills = new int[3];
			public readonly List<Fighter> Fighters = new List<Fighter>();

			public Fighter Get(int actor)
			{
				return Fighters.Find(f => f.Actor == actor);
			}
		}

		const byte EnterBattle = 103, ReadyToFight = 121, KillReport = 21;
		const byte PlayerList = 23, RoundState = 27, RoundStarts = 1, RoundEnds = 2, FightEnds = 4;
		const byte WaitForPlayer = 0, Playing = 2, TotalEnded = 4;
		// The rewards' experience (RewardType.EXP).
		const int ExpItem = 4;

		// The modes the room server plays, as the modes table has them: kills a side needs (parameter, where the room's host
		// chose none), the round's seconds (limitTime), the players' hp (maxHp), the gold of a fight and of a kill (baseGold,
		// killGold).
		static readonly Dictionary<int, int[]> s_MatchRules = new Dictionary<int, int[]>
		{
			{ 4001, new[] { 1, 300, 100, 10, 1 } },
		};

		static Match s_Match;
		static bool s_MatchListens;
		readonly bool m_MatchKnown = KnowMatch();

		static bool KnowMatch()
		{
			if (!s_MatchListens)
			{
				LocalRoomServer.EventReceived += MatchEvent;
				LocalRoomServer.RpcReceived += MatchRpc;
				LocalRoomServer.Ticked += MatchTick;
			}
			s_MatchListens = true;
			return true;
		}

		// The fight of the client's room, as the game server handed it out.
		static Match CurrentMatch()
		{
			GameServer server = s_FightServer;
			Room room = server == null ? null : server.m_FightRoom;
			if (room == null || PhotonNetwork.room == null || PhotonNetwork.room.name != room.Id.ToString() || !s_MatchRules.ContainsKey(room.Mode))
				return null;
			if (s_Match == null || s_Match.Client != PhotonNetwork.room)
				s_Match = new Match { Client = PhotonNetwork.room, Room = PhotonNetwork.room.name, Mode = room.Mode,
					Kills = room.Succeeds > 0 ? room.Succeeds : s_MatchRules[room.Mode][0] };
			return s_Match;
		}

		static void MatchEvent(byte code, object content, int sender)
		{
			Match match = CurrentMatch();
			object[] data = content as object[];
			if (match == null)
				return;
			int[] rules = s_MatchRules[match.Mode];
			Fighter fighter = match.Get(sender);
			if (code == EnterBattle && data != null && fighter == null)
			{
				PhotonPlayer player = Array.Find(PhotonNetwork.playerList, p => p.ID == sender);
				int userId;
				fighter = new Fighter { Actor = sender, Team = Convert.ToByte(data[0]), Name = (string)data[1], Level = (int)data[3], Icon = (int)data[5],
					Judge = Convert.ToInt32(data[6]), Flag = (int)data[8], Hp = rules[2] };
				fighter.UserId = player != null && int.TryParse(player.UserId, out userId) ? userId : 0;
				match.Fighters.Add(fighter);
				List<object> all = new List<object>();
				foreach (Fighter f in match.Fighters)
				{
					if (f != fighter)
						all.AddRange(Record(f, rules));
				}
				all.AddRange(Record(fighter, rules));
				s_FightServer.Say("room server: " + fighter.Name + " enters the fight on side " + fighter.Team);
				LocalRoomServer.SendEvent(sender, PlayerList, all.ToArray(), 0);
				foreach (Fighter f in match.Fighters)
				{
					if (f != fighter)
						LocalRoomServer.SendEvent(f.Actor, PlayerList, Record(fighter, rules), 0);
				}
			}
			else if (code == ReadyToFight && fighter != null)
			{
				fighter.Ready = true;
				int left = match.State == Playing ? (int)Math.Ceiling((match.Ends - DateTime.UtcNow).TotalSeconds) : rules[1];
				LocalRoomServer.SendEvent(sender, RoundState, new object[] { sender, fighter.Judge != 0, match.State, left,
					match.SideKills[1], match.SideKills[2], 0 }, 0);
				if (match.State == WaitForPlayer && match.Fighters.Exists(f => f.Ready && f.Team == 1) && match.Fighters.Exists(f => f.Ready && f.Team == 2))
				{
					match.State = Playing;
					match.Ends = DateTime.UtcNow.AddSeconds(rules[1]);
					s_FightServer.Say("room server: the round starts in room " + match.Room);
					LocalRoomServer.SendEvent(RoundStarts, new object[] { rules[1] }, 0);
				}
			}
			else if (code == KillReport && fighter != null && data != null && match.State == Playing)
			{
				fighter.Kills++;
				fighter.Score = (int)data[0];
				if (++match.SideKills[fighter.Team] >= match.Kills)
					EndMatch(match, fighter.Team, rules);
			}
		}

		// The fifteen values of a player in the list: number, side, name, user id, kills, deaths, score, hp, rank (its level), VR,
		// icon, head shots, referee, flag, GM; and the mode's own values past them (the rules' sixth: how many, each 0).
		static object[] Record(Fighter f, int[] rules = null)
		{
			object[] record = { f.Actor, (int)f.Team, f.Name, f.UserId, f.Kills, f.Deaths, f.Score, f.Hp, f.Level, (byte)0, f.Icon, 0, f.Judge, f.Flag, (byte)0 };
			if (rules != null && rules.Length > 5)
				Array.Resize(ref record, record.Length + rules[5]);
			for (int i = 15; i < record.Length; i++)
				record[i] = 0;
			return record;
		}

		static void MatchRpc(int viewId, string method, object[] data, int sender)
		{
			Match match = CurrentMatch();
			// A view id is its owner's number times 1000 and a number of that owner.
			Fighter owner = match == null || data.Length < 7 ? null : match.Get(viewId / 1000);
			if (owner == null)
				return;
			if (method == "Sync_Reborn")
				owner.Hp = (int)data[4];
			else if (method == "Sync_DoDamage")
			{
				int damage = match.State == Playing && owner.Hp > 0 ? (int)data[0] : 0;
				owner.Hp = Math.Max(0, owner.Hp - damage);
				if (damage > 0 && owner.Hp == 0)
					owner.Deaths++;
				s_FightServer.Say("room server: " + owner.Name + " hit for " + damage + ", hp " + owner.Hp + " left");
				data[0] = owner.Hp;
				data[6] = sender;
			}
		}

		// The room's clock: the round's time run out ends it, won by the side with more kills (none on a draw); the bomb
		// mode's clock is its own (GameServer.Bomb.cs).
		static void MatchTick()
		{
			Match match = CurrentMatch();
			if (match == null || match.State != Playing)
				return;
			int[] rules = s_MatchRules[match.Mode];
			if (match.Mode == BombMode)
				BombTick(match, rules);
			else if (DateTime.UtcNow >= match.Ends)
			{
				s_FightServer.Say("room server: the round's time is up in room " + match.Room);
				EndMatch(match, (byte)(match.SideKills[1] > match.SideKills[2] ? 1 : match.SideKills[2] > match.SideKills[1] ? 2 : 0), rules);
			}
		}

		static void EndMatch(Match match, byte winner, int[] rules)
		{
			match.State = TotalEnded;
			int a = Math.Min(match.SideKills[1], 255), b = Math.Min(match.SideKills[2], 255);
			// The bomb mode counts the rounds won (its one round), not the kills.
			if (match.Mode == BombMode)
			{
				a = winner == 1 ? 1 : 0;
				b = winner == 2 ? 1 : 0;
			}
			LocalRoomServer.SendEvent(RoundEnds, new object[] { winner << 16 | a << 8 | b }, 0);
			List<object> results = new List<object>();
			foreach (Fighter f in match.Fighters)
			{
				results.Add(new Hashtable { { "Kills", f.Kills }, { "Deaths", f.Deaths }, { "Score", f.Score }, { "TeamName", f.Team },
					{ "uName", f.Name }, { "playerID", f.UserId }, { "rank", f.Level }, { "icon", f.Icon }, { "CountryFlagId", f.Flag } });
			}
			LocalRoomServer.SendEvent(FightEnds, results.ToArray(), 0);
			s_FightServer.Say("room server: side " + winner + " wins room " + match.Room + " " + a + ":" + b);
			s_FightServer.PayFight(match, winner, rules);
		}

		// The game server pays the test account's fight: the mode's gold and a kill's gold for each of its kills, and the
		// mode's experience (modes.xml's winExp or loseExp; GainExp) (2026: no bonus, the experience and the gold among the
		// rewards; 7110; 7492), and writes it into the account's records and its
		// file, on the room server's thread under the account's lock; the fight's room is over.
		void PayFight(Match match, byte winner, int[] rules)
		{
			lock (m_AccountLock)
			{
				Fighter me = match.Fighters.Find(f => f.UserId == Account.UserId);
				if (me == null)
					return;
				m_Rooms.Remove(m_FightRoom.Id);
				Account.RoomId = 0;
				Push(new FrameWriter(6010).Int(Account.UserId));
				int gold = rules[3] + rules[4] * me.Kills;
				Account.Gold += gold;
				int exp = Tables.Int(Tables.Row("modes", "id", match.Mode), me.Team == winner ? "winExp" : "loseExp");
				FrameWriter gained = GainExp(exp);
				RecordFight(match.Mode, me.Kills, me.Deaths, me.Team == winner, me.Score);
				Push(FightPay(me.Team == winner, ExpItem, exp, GoldItem, gold));
				Push(new FrameWriter(7110).Int(Account.UserId).Int(Account.Gold).Int(FightIn));
				Push(gained);
				Keep();
			}
		}

		// The fight's pay (2026): won or not, no bonus, then each reward's id and count.
		static FrameWriter FightPay(bool won, params int[] idCounts)
		{
			FrameWriter pay = new FrameWriter(2026).Int(won ? 1 : 0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).UShort((ushort)(idCounts.Length / 2));
			foreach (int value in idCounts)
				pay.Int(value);
			return pay;
		}

		// The account gains the experience, its level going up while its experience reaches the level's need (levelup.xml's
		// needexp, the rest kept); the answer is 7492: the experience and level, what changed.
		FrameWriter GainExp(int exp)
		{
			int level = Account.Level;
			Account.Exp += exp;
			Dictionary<string, string> need;
			while ((need = Tables.Row("levelup", "level", Account.Level)) != null && Account.Exp >= Tables.Int(need, "needexp")
				&& Tables.Row("levelup", "level", Account.Level + 1) != null)
			{
				Account.Exp -= Tables.Int(need, "needexp");
				Account.Level++;
			}
			return new FrameWriter(7492).Int(Account.UserId).Int(Account.Exp).Int(Account.Level).Int(exp).Int(Account.Level - level);
		}
	}
}
