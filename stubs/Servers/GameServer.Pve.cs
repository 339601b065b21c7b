// Stand-in for the game's TCP game server, the PVE part: a story stage asked to be entered (7605, the chapters window's
// start) is let in (7606, 0, the stage) when the account has cleared it or the stage before it, else refused (1); a
// PVE mission won (7575, sent by the PVE mode's GameOver with the mode's id) pays the mode's rewards as a fight's pay
// (2026: a win, no bonus, the experience and the rewards listed; items into the bag, 7222 each; gold, 7110; the modes
// row's winExp, 7492) and is counted; a mode that is no Pve mode of the modes table, or that the server holds no
// rewards for, pays nothing.
// The Photon room server's part in a raid's fight (the room the raid's match handed out): a player entering (event 103)
// is listed (23, a player's fifteen values and its raid damage) and takes the hp and max its client's birth sends
// (Sync_Reborn, a drone's hp added), ready (121) is answered with the round's state (27)
// and the round starts (1) with the level's monsters (25, SyncNPC: one AddPlayer each, raidmonster 501 and the boss
// 502, where the level's file puts the monsters' side, its team B spawn points); on the room's clock the monsters standing
// charge in turn at the player's spawn (the level's RaidRebornPoint; 25, ChargeTo with its charge skill), each to its own
// side of it, a metre away. A monster that touches the player reports it (139, BotAttack_client): the player loses the
// skill's damage (42, RaidDamagePlayer: the monster, which the client puts in the hurt's attacker slot, and the hp left), none while its client
// has announced its god time and not yet its end (the RPC Sync_ReplaceEvent: its number, on or off). The med kit used
// (138, RaidUseItem, once the game server took it) gives the player its max hp back (45, RaidSetPlayerHP). A hit on a
// monster (38, the damage the shooter's client reckoned) takes its hp, sent back to all (38); with every monster down
// the raid is won: the round ends (2, won) and the fight (4, each player's damage), and the game server reports the fight
// with its grade (16204, GameServer.FightItems.cs), pays it (2026: the level's experience and gold, 7110, 7492) and
// keeps the level cleared (16006, GameServer.Raid.cs). A player down is reborn by its client, paid or free at the end
// of the reborn's countdown (its Sync_Reborn RPC gives it its hp back). With the round's time run out the raid is
// lost: the round ends (2, lost), the game server tells the fight lost, nothing paid (2026, 0), and the fight ends
// (4). The raid's reborn asked (7233, the player and the one to bring back) takes a reborn coin (8010324) out of the
// bag where it holds one (7222), else the diamonds parameter 116 gives (7108), as the HUD's reborn button shows them:
// 7234 with 0, 2 with the diamonds short, or 1 where the one to bring back is not down or its reborn was granted and
// its Sync_Reborn has not come yet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Xml;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed partial class Account
	{
		// The PVE missions won, by mode id: how many times.
		public readonly Dictionary<int, int> PveWon = new Dictionary<int, int>();
	}

	public sealed partial class GameServer
	{
		// The PVE modes' rewards (modes rows with modeStr Pve), item id and count; item 1 is gold.
		static readonly Dictionary<int, int[][]> s_PveRewards = new Dictionary<int, int[][]>
		{
			{ 502, new[] { new[] { 2201, 1 }, new[] { GoldItem, 30 } } },
		};

		[Answers(7605)]
		void PveInto(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int stage = frame.Int();
			bool open = Account.PveStages.ContainsKey(stage) || Account.PveStages.ContainsKey(stage - 1);
			Say("7605 story stage " + stage + (open ? " entered" : " refused"));
			Send(stream, new FrameWriter(7606).Int(userId).Int(open ? 0 : 1).Int(stage));
		}

		[Answers(7575)]
		void PveComplete(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int mode = frame.Int();
			int[][] rewards;
			Dictionary<string, string> row = Tables.Row("modes", "id", mode);
			if (row == null || row["modeStr"] != "Pve" || !s_PveRewards.TryGetValue(mode, out rewards))
			{
				Say("7575 PVE mode " + mode + " unknown: nothing paid");
				return;
			}
			int won;
			Account.PveWon.TryGetValue(mode, out won);
			Account.PveWon[mode] = won + 1;
			int exp = Tables.Int(row, "winExp");
			List<int> paid = new List<int> { ExpItem, exp };
			foreach (int[] r in rewards)
				paid.AddRange(r);
			Send(stream, FightPay(true, paid.ToArray()));
			foreach (int[] r in rewards)
			{
				if (r[0] == GoldItem)
				{
					Account.Gold += r[1];
					Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(FightIn));
					continue;
				}
				AddProp(stream, userId, r[0], r[1]);
			}
			Send(stream, GainExp(exp));
			Say("7575 PVE mode " + mode + " won: rewards paid (2026, 7222, 7110, the mode's experience 7492)");
		}

		sealed class RaidFight
		{
			public string Room;
			public byte State;
			public DateTime Started;
			// On the room's clock: when the round's time runs out and when the next monster charges, which one; the player's
			// spawn, which the monsters face.
			public DateTime Ends, NextCharge;
			public int Charger;
			public byte[] Spawn;
			// Where each monster charges to, by its number: its own side of the player's spawn.
			public readonly Dictionary<int, byte[]> ChargePoints = new Dictionary<int, byte[]>();
			public readonly List<Fighter> Fighters = new List<Fighter>();
			// The monsters' hp by their number.
			public readonly Dictionary<int, int> Monsters = new Dictionary<int, int>();
			// The players whose clients announced their god time (Sync_ReplaceEvent) and not yet its end.
			public readonly List<int> Gods = new List<int>();
			// The players whose reborn the game server granted (7233) and whose Sync_Reborn has not come yet.
			public readonly List<int> Granted = new List<int>();
		}

		const byte SyncNpc = 25, MonsterTouch = 139, DamagePlayer = 42, HitMonster = 38, UseItem = 138, SetPlayerHp = 45, UseUavSkill = 34;
		const byte NpcAdd = 1, NpcChargeTo = 18;
		// The raid level's monsters (raidmonster type, hp), its level (the raid map's ScenceName), the charge skill
		// (raidskillmon), its damage, the seconds between charges and the metres aside of the player's spawn each monster
		// charges to (within a golem's touch, its modelradius 1.5), the med kit, the round's seconds.
		static readonly int[] RaidMonsterTypes = { 501, 502 };
		const string RaidScene = "CombatScene";
		const int RaidMonsterHp = 60, RaidChargeSkill = 501, RaidChargeDamage = 25, RaidChargeEvery = 4, RaidChargeAside = 1, MedKit = 8050801,
			RaidSeconds = 300, RaidRebornCoin = 8010324, RaidRebornPrice = 116;

		static RaidFight s_RaidFight;
		static bool s_RaidFightListens;
		readonly bool m_RaidFightKnown = KnowRaidFight();

		static bool KnowRaidFight()
		{
			if (!s_RaidFightListens)
			{
				LocalRoomServer.EventReceived += RaidFightEvent;
				LocalRoomServer.RpcReceived += RaidFightRpc;
				LocalRoomServer.Ticked += RaidFightTick;
			}
			s_RaidFightListens = true;
			return true;
		}

		// The fight of the raid's room, as the raid's match handed it out.
		static RaidFight CurrentRaidFight()
		{
			GameServer server = s_RaidServer;
			if (server == null || PhotonNetwork.room == null || PhotonNetwork.room.name != server.m_RaidFightRoom.ToString())
				return null;
			if (s_RaidFight == null || s_RaidFight.Room != PhotonNetwork.room.name)
				s_RaidFight = new RaidFight { Room = PhotonNetwork.room.name };
			return s_RaidFight;
		}

		static byte[] Vector(float[] v)
		{
			byte[] bytes = new byte[12];
			int offset = 0;
			foreach (float f in v)
				Protocol.Serialize(f, bytes, ref offset);
			return bytes;
		}

		// The places the raid's level file gives: the player's spawn (RaidRebornPoint) and the monsters' side's (the team B
		// spawn points), each as its position.
		static List<float[]> RaidLevelPlaces(bool monsters)
		{
			XmlDocument level = new XmlDocument();
			level.Load(Path.Combine(Path.Combine(UnityEngine.Resources.RootPath, "Levels"), RaidScene + ".prefab"));
			string path = monsters ? "//GameObject[Component[@type='BattleSpawnPoint']/Field[@name='targetTeam']='B']" : "//GameObject[@tag='RaidRebornPoint']";
			List<float[]> places = new List<float[]>();
			foreach (XmlElement point in level.SelectNodes(path))
				places.Add(Array.ConvertAll(point.GetAttribute("position").Split(','), v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)));
			return places;
		}

		// The raid's end: won once every monster is down (2, 1), lost once the round's time runs out (2, 0); the fight ends
		// (4) with each player's damage to the monsters.
		static void EndRaid(RaidFight fight, bool won)
		{
			fight.State = TotalEnded;
			LocalRoomServer.SendEvent(RoundEnds, new object[] { (byte)(won ? 1 : 0) }, 0);
			List<object> results = new List<object>();
			foreach (Fighter f in fight.Fighters)
			{
				results.Add(new Hashtable { { "Kills", f.Kills }, { "Deaths", f.Deaths }, { "Score", f.Score }, { "TeamName", f.Team },
					{ "uName", f.Name }, { "playerID", f.UserId }, { "rank", f.Level }, { "icon", f.Icon }, { "CountryFlagId", f.Flag }, { "DmgInRaid", f.Score } });
			}
			if (!won)
			{
				s_RaidServer.Say("room server: the raid is lost");
				s_RaidServer.Push(FightPay(false));
				LocalRoomServer.SendEvent(FightEnds, results.ToArray(), 0);
				return;
			}
			s_RaidServer.Say("room server: the raid's monsters are down, the raid is won");
			// The grade (ERaidGrade, C 1 to SS 5, the chests' stars) by the time the raid took, as the level's details imply (a
			// time for each grade, scoretime0-4): SS within a fifth of the round's seconds, a grade less for each fifth more.
			int grade = Math.Max(1, 5 - (int)(DateTime.UtcNow - fight.Started).TotalSeconds * 5 / RaidSeconds);
			s_RaidServer.RaidFightReported(grade);
			s_RaidServer.PayRaid(grade);
			LocalRoomServer.SendEvent(FightEnds, results.ToArray(), 0);
		}

		// The game server pays the raid won as a room's fight (2026: no bonus, the level's experience and gold, its details'
		// 16004, among the rewards) into the gold (7110) and the experience (7492), and keeps the level cleared with its best
		// grade (16006); the account is written as it pays.
		void PayRaid(int grade)
		{
			lock (m_AccountLock)
			{
				object[] chapter = RaidChapterOf(m_RaidFightLevel);
				if (chapter == null)
					return;
				int[] levels = (int[])chapter[4];
				int difficulty = levels[Array.IndexOf(levels, m_RaidFightLevel) + 1];
				int gold = RaidGoldAStep * difficulty, exp = RaidExpAStep * difficulty;
				Account.Gold += gold;
				FrameWriter gained = GainExp(exp);
				Push(FightPay(true, ExpItem, exp, GoldItem, gold));
				Push(new FrameWriter(7110).Int(Account.UserId).Int(Account.Gold).Int(FightIn));
				Push(gained);
				int best;
				Account.RaidCleared.TryGetValue(m_RaidFightLevel, out best);
				Account.RaidCleared[m_RaidFightLevel] = Math.Max(best, grade);
				Push(RaidPass(m_RaidFightLevel));
				Keep();
			}
		}

		static void RaidFightEvent(byte code, object content, int sender)
		{
			RaidFight fight = CurrentRaidFight();
			object[] data = content as object[];
			if (fight == null)
				return;
			Fighter fighter = fight.Fighters.Find(f => f.Actor == sender);
			if (code == EnterBattle && data != null && fighter == null)
			{
				PhotonPlayer player = Array.Find(PhotonNetwork.playerList, p => p.ID == sender);
				int userId;
				fighter = new Fighter { Actor = sender, Team = Convert.ToByte(data[0]), Name = (string)data[1], Level = (int)data[3], Icon = (int)data[5],
					Judge = Convert.ToInt32(data[6]), Flag = (int)data[8] };
				fighter.UserId = player != null && int.TryParse(player.UserId, out userId) ? userId : 0;
				fight.Fighters.Add(fighter);
				List<object> all = new List<object>();
				foreach (Fighter f in fight.Fighters)
				{
					all.AddRange(Record(f));
					all.Add(0);
				}
				s_RaidServer.Say("room server: " + fighter.Name + " enters the raid's fight");
				LocalRoomServer.SendEvent(sender, PlayerList, all.ToArray(), 0);
			}
			else if (code == ReadyToFight && fighter != null)
			{
				fighter.Ready = true;
				LocalRoomServer.SendEvent(sender, RoundState, new object[] { sender, false, Playing, RaidSeconds, 0, 0, 0 }, 0);
				if (fight.State != WaitForPlayer)
					return;
				fight.State = Playing;
				fight.Started = DateTime.UtcNow;
				fight.Ends = DateTime.UtcNow.AddSeconds(RaidSeconds);
				fight.NextCharge = DateTime.UtcNow.AddSeconds(1);
				LocalRoomServer.SendEvent(RoundStarts, new object[] { RaidSeconds }, 0);
				List<object> monsters = new List<object>();
				List<float[]> places = RaidLevelPlaces(true);
				float[] spawn = RaidLevelPlaces(false)[0];
				fight.Spawn = Vector(spawn);
				for (int i = 0; i < RaidMonsterTypes.Length && i < places.Count; i++)
				{
					fight.Monsters[1001 + i] = RaidMonsterHp;
					fight.ChargePoints[1001 + i] = Vector(new[] { spawn[0] + (2 * i - 1) * RaidChargeAside, spawn[1], spawn[2] });
					monsters.Add(new object[] { 1001 + i, NpcAdd, RaidMonsterTypes[i], RaidMonsterHp, RaidMonsterHp, 2, Vector(places[i]), fight.Spawn, (byte)0, 2f });
				}
				s_RaidServer.Say("room server: the raid's round starts with " + monsters.Count + " monsters");
				LocalRoomServer.SendEvent(SyncNpc, monsters.ToArray(), 0);
			}
			else if (code == MonsterTouch && fighter != null && data != null && (int)data[0] == sender && fighter.Hp > 0 && fight.State == Playing)
			{
				if (fight.Gods.Contains(sender))
				{
					s_RaidServer.Say("room server: monster " + data[1] + " touches " + fighter.Name + " in its god time, hp " + fighter.Hp);
					return;
				}
				fighter.Hp = Math.Max(0, fighter.Hp - RaidChargeDamage);
				s_RaidServer.Say("room server: monster " + data[1] + " hits " + fighter.Name + ", hp " + fighter.Hp);
				LocalRoomServer.SendEvent(DamagePlayer, new object[] { (int)data[1], new[] { sender }, new[] { fighter.Hp } }, 0);
			}
			else if (code == UseItem && fighter != null && data != null && (int)data[0] == MedKit && fighter.Hp > 0 && fight.State == Playing)
			{
				fighter.Hp = fighter.MaxHp;
				s_RaidServer.Say("room server: " + fighter.Name + " uses the med kit, hp " + fighter.Hp);
				LocalRoomServer.SendEvent(SetPlayerHp, new object[] { sender, fighter.MaxHp, fighter.Hp }, 0);
			}
			else if (code == UseUavSkill && fighter != null && data != null)
				s_RaidServer.Say("room server: " + fighter.Name + "'s drone uses skill " + data[0] + " on " + data[1]);
			else if (code == HitMonster && data != null && data.Length > 7 && fight.Monsters.ContainsKey((int)data[7]))
			{
				int monster = (int)data[7];
				int hp = Math.Max(0, fight.Monsters[monster] - (int)data[0]);
				if (fighter != null)
					fighter.Score += fight.Monsters[monster] - hp;
				fight.Monsters[monster] = hp;
				data[0] = hp;
				s_RaidServer.Say("room server: monster " + monster + " hit, hp " + hp);
				LocalRoomServer.SendEvent(HitMonster, data, sender);
				if (fight.State == Playing && new List<int>(fight.Monsters.Values).TrueForAll(h => h == 0))
					EndRaid(fight, true);
			}
		}

		[Answers(7233)]
		void RaidReborn(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int(), owner = frame.Int();
			int coins;
			Account.Props.TryGetValue(RaidRebornCoin, out coins);
			Dictionary<string, string> row = Tables.Row("parameter", "id", RaidRebornPrice);
			int price = row == null ? 0 : int.Parse(row["num"].Split('|')[0]);
			RaidFight fight = s_RaidFight;
			Fighter down = fight == null ? null : fight.Fighters.Find(f => f.Actor == owner);
			int result = down != null && (down.Hp > 0 || fight.Granted.Contains(owner)) ? 1 : coins > 0 || Account.Diamonds >= price ? 0 : 2;
			if (result == 0 && down != null)
				fight.Granted.Add(owner);
			if (result == 0 && coins > 0)
				AddProp(stream, userId, RaidRebornCoin, -1);
			else if (result == 0)
			{
				Account.Diamonds -= price;
				Send(stream, new FrameWriter(7108).Int(userId).Int(Account.Diamonds).Int(0));
			}
			Say("7233 raid reborn of player " + owner + (result == 1 ? ": refused, not down or already granted" : result == 2 ? ": refused, diamonds " + Account.Diamonds : coins > 0 ? " for a reborn coin" : " for " + price + " diamonds"));
			Send(stream, new FrameWriter(7234).Int(userId).Int(result));
		}

		// A player's client announces its god time and its end (Sync_ReplaceEvent: its number, on or off); its reborn
		// (Sync_Reborn) after it was down, as its birth, gives it the hp and max its client sends.
		static void RaidFightRpc(int viewId, string method, object[] parameters, int sender)
		{
			RaidFight fight = CurrentRaidFight();
			Fighter fighter = fight == null ? null : fight.Fighters.Find(f => f.Actor == sender);
			if (fighter != null && method == "Sync_Reborn" && viewId / 1000 == sender && fighter.Hp == 0 && fight.State == Playing)
			{
				s_RaidServer.Say("room server: " + fighter.Name + (fighter.MaxHp == 0 ? " is born" : " is reborn") + ", hp " + parameters[4]);
				fighter.Hp = (int)parameters[4];
				fighter.MaxHp = (int)parameters[5];
				fight.Granted.Remove(sender);
			}
			if (fight == null || method != "Sync_ReplaceEvent" || parameters.Length < 2 || (int)parameters[0] != sender)
				return;
			fight.Gods.Remove(sender);
			if ((bool)parameters[1])
				fight.Gods.Add(sender);
			s_RaidServer.Say("room server: player " + sender + ((bool)parameters[1] ? " in" : " out of") + " its god time");
		}

		// The raid's clock: the monsters standing charge at the player's spawn in turn, each to its own side of it, every few
		// seconds; the round's time run out loses the raid.
		static void RaidFightTick()
		{
			RaidFight fight = CurrentRaidFight();
			DateTime now = DateTime.UtcNow;
			if (fight == null || fight.State != Playing)
				return;
			if (now >= fight.Ends)
			{
				EndRaid(fight, false);
				return;
			}
			List<int> standing = new List<int>(fight.Monsters.Keys).FindAll(m => fight.Monsters[m] > 0);
			if (now < fight.NextCharge || standing.Count == 0)
				return;
			int monster = standing[fight.Charger++ % standing.Count];
			fight.NextCharge = now.AddSeconds(RaidChargeEvery);
			s_RaidServer.Say("room server: monster " + monster + " charges");
			LocalRoomServer.SendEvent(SyncNpc, new object[] { new object[] { monster, NpcChargeTo, RaidChargeSkill, 1, fight.ChargePoints[monster], 800 } }, 0);
		}
	}
}
