// Stand-in for the game's Photon room server, its part in a room's bomb match (the rooms' mode 4101, Trb): the fight
// runs as the team deathmatch's (GameServer.Match.cs: entering, ready, the round, hits, kills), a player's record in
// the list with the mode's viewer flag after the fifteen values. Once the round starts, the first attacker (side 2)
// carries the bomb (14, its number). The carrier's plant (109: planted, where, which way, the site; the client raises
// it with no receivers, for the room server) goes to all, the planter too, as the bomb's state the mode reads (28,
// SetBoomState_R: the planted bomb, its site, the defenders' defuse button and the countdown) and lights the fuse (the
// client's forty seconds, the round's time from then on): the bomb explodes (15), kills the defenders left standing
// (12: a direct kill at the bomb, by the planter with the C4) and the attackers win the round (2) and the fight (4); a
// defender's defuse (109: removed) goes to all (28: removed, the countdown stopped) and the defenders win. A side all
// dead loses (the attackers, once the bomb is planted, only by its defuse or fuse), and the round's time run out with
// no bomb planted is the defenders' win.
using System;
using System.Collections.Generic;

namespace Servers
{
	public sealed partial class GameServer
	{
		sealed class Bomb
		{
			public Match Match;
			public int Carrier;
			public byte State;
		}

		const byte SetBoomState = 109, SetBombCarrier = 14, BombExplode = 15, SetBoomStateR = 28, ExplodeKill = 12, DirectKill = 2;
		const byte BombNone = 0, BombPlanted = 1, BombRemoved = 3;
		const int BombMode = 4101, FuseSeconds = 40, Attackers = 2, Defenders = 1, C4 = 20006;

		static Bomb s_Bomb;
		static bool s_BombListens;
		readonly bool m_BombKnown = KnowBomb();

		static bool KnowBomb()
		{
			KnowMatch();
			if (!s_BombListens)
			{
				// Kills a side needs, the round's seconds, the players' hp, the fight's and a kill's gold, the viewer flag.
				s_MatchRules[BombMode] = new[] { 1, 300, 100, 10, 1, 1 };
				LocalRoomServer.EventReceived += BombEvent;
			}
			s_BombListens = true;
			return true;
		}

		static void BombEvent(byte code, object content, int sender)
		{
			Match match = CurrentMatch();
			if (match == null || match.Mode != BombMode)
				return;
			if (s_Bomb == null || s_Bomb.Match != match)
				s_Bomb = new Bomb { Match = match };
			Bomb bomb = s_Bomb;
			Fighter fighter = match.Get(sender);
			int[] rules = s_MatchRules[BombMode];
			if (code == ReadyToFight && match.State == Playing && bomb.Carrier == 0)
			{
				Fighter carrier = match.Fighters.Find(f => f.Ready && f.Team == Attackers);
				bomb.Carrier = carrier.Actor;
				s_FightServer.Say("room server: " + carrier.Name + " carries the bomb");
				LocalRoomServer.SendEvent(SetBombCarrier, new object[] { carrier.Actor }, 0);
			}
			else if (code == SetBoomState && fighter != null && match.State == Playing)
			{
				object[] data = content as object[];
				byte state = Convert.ToByte(data != null ? data[0] : content);
				if (state == BombPlanted && bomb.State == BombNone && sender == bomb.Carrier && data.Length > 3)
				{
					bomb.State = BombPlanted;
					s_FightServer.Say("room server: " + fighter.Name + " plants the bomb at site " + data[3]);
					LocalRoomServer.SendEvent(SetBoomStateR, data, sender);
					match.Ends = DateTime.UtcNow.AddSeconds(FuseSeconds);
				}
				else if (state == BombRemoved && bomb.State == BombPlanted && fighter.Team == Defenders && fighter.Hp > 0)
				{
					bomb.State = BombRemoved;
					s_FightServer.Say("room server: " + fighter.Name + " defuses the bomb");
					LocalRoomServer.SendEvent(SetBoomStateR, new object[] { BombRemoved }, sender);
					EndMatch(match, Defenders, rules);
				}
			}
		}

		// The bomb mode's clock (GameServer.Match.cs), each frame of a round played.
		static void BombTick(Match match, int[] rules)
		{
			Bomb bomb = s_Bomb;
			bool planted = bomb != null && bomb.Match == match && bomb.State == BombPlanted;
			if (!match.Fighters.Exists(f => f.Team == Defenders && f.Hp > 0))
				EndMatch(match, Attackers, rules);
			else if (!planted && !match.Fighters.Exists(f => f.Team == Attackers && f.Hp > 0))
				EndMatch(match, Defenders, rules);
			else if (DateTime.UtcNow < match.Ends)
				return;
			else if (!planted)
			{
				s_FightServer.Say("room server: the round's time is up in room " + match.Room);
				EndMatch(match, Defenders, rules);
			}
			else
			{
				List<int> killed = new List<int>();
				foreach (Fighter f in match.Fighters.FindAll(f => f.Team == Defenders && f.Hp > 0))
				{
					f.Hp = 0;
					f.Deaths++;
					killed.Add(f.Actor);
					killed.Add(0);
				}
				Fighter planter = match.Get(bomb.Carrier);
				if (planter != null)
					planter.Kills += killed.Count / 2;
				s_FightServer.Say("room server: the bomb explodes, " + killed.Count / 2 + " killed");
				LocalRoomServer.SendEvent(BombExplode, null, 0);
				LocalRoomServer.SendEvent(ExplodeKill, new object[] { DirectKill, bomb.Carrier, C4, killed.ToArray() }, 0);
				EndMatch(match, Attackers, rules);
			}
		}
	}
}
