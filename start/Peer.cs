// Another player's client in the room of the player's fight, played through the room server stand-in's RoomPeer as that
// client plays: it enters the fight on its side, gets ready and is born at a spawn point of its side with the rifle;
// its reborn, each birth with its rifle (Sync_SelectWpon, as its client's weapon selection sends it at each birth) and
// its god time (FightSubUIManager's two seconds) sent as its client's CombatEffectManager.SetGodState sends it
// (Sync_ReplaceEvent: its number, on; off at the end); its walk (the realtime stream); its shot and hit on the player,
// none while the player is god on its side (its death, its god time's Sync_ReplaceEvent), and the kill report (21, its
// score) where the room server's answer says the hit killed; killed while it carries the bomb (14), the C4 dropped at
// its body (Sync_ThrowWpon, as CombatModeTRB's death drops it); the bomb planted at the level's site and defused (109);
// its leave.
using System;
using System.Collections.Generic;
using System.Reflection;
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using Combat.Game;
using UnityEngine;

namespace Start
{
	public sealed class Peer
	{
		const int Rifle = 1010101, Skin = 5010101;
		const byte EnterBattle = (byte)PhotonNetS.EnterBattle, ReadyToFight = (byte)PhotonNetS.Ready, KillReport = (byte)ENetReceive.GameKill, SetBoomState = (byte)PhotonNetS.SetBoomState;
		const byte RoundStarts = (byte)PhotonNetR.RoundStart, RoundEnds = (byte)PhotonNetR.RoundFinish, SetBombCarrier = (byte)PhotonNetR.SetBombCarrier, SetBoomStateR = (byte)PhotonNetR.SetBoomState_R;
		static readonly int GodSeconds = (int)typeof(FightSubUIManager).GetField("MAX_WHOUDDAY_TIME", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

		public readonly RoomPeer Client;
		public readonly FightTeam Team;
		readonly Transform m_Spawn;
		readonly int m_View;
		// Its place, as its client's own body has it.
		Vector3 m_Place;
		int m_Score;
		// What it has heard of what reached it; the end of its god time; the bomb on it, its death, the player's god time.
		int m_Heard;
		DateTime m_GodEnds;
		bool m_Carries, m_Dead, m_PlayerGod;
		// Its client's CombatTool counts its drops from 10000.
		int m_Drops = 10000;

		Peer(RoomPeer client, FightTeam team, Transform spawn)
		{
			Client = client;
			Team = team;
			m_Spawn = spawn;
			LocalRoomServer.Ticked += Tick;
			Servers.OtherAccount other = GameStart.Game.Account.Other(int.Parse(client.Player.UserId));
			client.RaiseEvent(EnterBattle, new object[] { (byte)team, client.Player.name, 0, other != null ? other.Level : 1, (byte)0, 0, (byte)0, 0, 0, (byte)0 });
			client.RaiseEvent(ReadyToFight, null);
			m_View = client.Instantiate("FPSNet", spawn.position, spawn.rotation);
			Reborn();
		}

		public int ID
		{
			get { return Client.ID; }
		}

		// Joins the room of the fight on that side, born at the spawn point of that number (else the side's first); null
		// where the room server refuses.
		public static Peer Join(string name, string userId, FightTeam team, int point = -1)
		{
			RoomPeer client = PhotonNetwork.room == null ? null : RoomPeer.Join(PhotonNetwork.room.name, name, userId);
			if (client == null)
				return null;
			BattleSpawnPoint[] points = GameObject.Find("RoomSpawnPoints").GetComponentsInChildren<BattleSpawnPoint>();
			BattleSpawnPoint.Team side = team == FightTeam.TeamA ? BattleSpawnPoint.Team.A : BattleSpawnPoint.Team.B;
			return new Peer(client, team, point >= 0 ? points[point].transform : Array.Find(points, p => p.targetTeam == side).transform);
		}

		// The room's other account joins on its side in the room; where that is the player's own (the sides' balance off, the
		// wait room starts with one side empty), on the other side.
		public static Peer JoinOther()
		{
			PlayerData other = GameProData.Inst().playerDataList.Find(p => p.id != GameProData.Inst().player.me.playerID);
			if (other == null)
				return null;
			FightTeam side = (FightTeam)other.troops == PhotonTool.round.selfTeam ? (FightTeam)(3 - other.troops) : (FightTeam)other.troops;
			return Join(other.name.Trim('\0', ' '), other.id.ToString(), side);
		}

		public void Reborn()
		{
			Client.RPC(m_View, "Sync_Reborn", PhotonTargets.ReplaceCacheOther, m_Spawn.position, m_Spawn.eulerAngles, Skin, (byte)Team, 100, 100, 0,
				new int[3], -1, -1, -1, -1, (byte)RebornState.PLAYER_REBORN);
			Client.RPC(m_View, "Sync_SelectWpon", PhotonTargets.ReplaceCacheOther, Rifle, Skin, (int)EquipformType.Form1, (byte)Team, 0, new int[3], (int)EInfType.HumanNormal, (byte)0);
			m_Place = m_Spawn.position;
			m_Dead = false;
			Client.RPC(m_View, "Sync_ReplaceEvent", PhotonTargets.ReplaceCacheOther, ID, true);
			m_GodEnds = DateTime.UtcNow.AddSeconds(GodSeconds);
		}

		// Its walk to that place, streamed as its client's FightController streams its own (ECmd.Move: its number, its walk,
		// weapon, stance and direction, where, its fall, which way, its frame).
		public void Move(float x, float z)
		{
			m_Place = new Vector3(x, m_Place.y, z);
			CombatStream stream = new CombatStream();
			stream.SendNext((byte)ID);
			stream.SendNext(new byte[] { (byte)NewAnimBlend.EWalkType.Walk, (byte)NewAnimBlend.EWeaponsType.LongGun, (byte)NewAnimBlend.EStandType.Stand, (byte)NewAnimBlend.EDir.Forward });
			stream.SendNext(m_Place);
			stream.SendNext(0f);
			stream.SendNext(m_Spawn.eulerAngles);
			stream.SendNext(0);
			Client.RaiseEvent((byte)ECmd.Move, new object[] { stream.GetBuffer() });
		}

		// True while the player is god on its side.
		public bool PlayerGod
		{
			get
			{
				Hear();
				return m_PlayerGod;
			}
		}

		// Its client's frames (the room's clock): what reached it heard, its god time ended.
		void Tick()
		{
			Hear();
			if (m_GodEnds != DateTime.MinValue && DateTime.UtcNow >= m_GodEnds)
			{
				m_GodEnds = DateTime.MinValue;
				Client.RPC(m_View, "Sync_ReplaceEvent", PhotonTargets.ReplaceCacheOther, ID, false);
			}
		}

		// What reached it since it last looked, in order, as its client takes it: the bomb handed to it (14), taken from
		// all (28, a round's start or end); a hit that leaves no hp, on it (its death: the bomb it carries dropped) or on the
		// player (its mode makes the dead god); the player's god time (Sync_ReplaceEvent).
		void Hear()
		{
			for (; m_Heard < Client.Received.Count; m_Heard++)
			{
				object[] r = Client.Received[m_Heard];
				object[] data = r.Length > 3 ? r[3] as object[] : null;
				if ((string)r[0] == "Event" && (byte)r[1] == SetBombCarrier)
					m_Carries = (int)((object[])r[2])[0] == ID;
				else if ((string)r[0] == "Event" && ((byte)r[1] == SetBoomStateR || (byte)r[1] == RoundStarts || (byte)r[1] == RoundEnds))
					m_Carries = false;
				else if ((string)r[0] != "RPC" || data == null || data.Length < 2)
					continue;
				else if ((string)r[2] == "Sync_ReplaceEvent" && (int)data[0] == PhotonNetwork.player.ID)
					m_PlayerGod = (bool)data[1];
				else if ((string)r[2] == "Sync_DoDamage" && (int)data[0] <= 0 && (int)data[7] == PhotonNetwork.player.ID)
					m_PlayerGod = true;
				else if ((string)r[2] == "Sync_DoDamage" && (int)data[0] <= 0 && (int)data[7] == ID && !m_Dead)
					Killed();
			}
		}

		// Its death: the C4 it carries dropped at its body, as CombatBehaviourFirst.ThrowdownWpon sends it (the drop's number,
		// the weapon's server number, owner, id and rounds, where, which way, not dead).
		void Killed()
		{
			m_Dead = true;
			if (!m_Carries)
				return;
			m_Carries = false;
			FightRunData c4 = new FightRunData(BattleNormalConst.C4BurstID);
			Client.RPC(m_View, "Sync_ThrowWpon", PhotonTargets.AllViaServer, ++m_Drops, c4.serverID, c4.ownerID, c4.baseID, c4.RPCParam(),
				m_Place, m_Spawn.rotation * Vector3.forward, false, null, null);
		}

		// A hit on the player as the shooter's client sends it (CombatTool.Rpc_DoDamage: damage, the target's armour, head
		// shot, form, shooter (the room fills it), target, ...), none where the player is god on its side (its client skips
		// god targets: CombatBehaviourFirst.DoDamage); true where the hp left that comes back is none, and then the kill is
		// reported with the score the mode gives it (15 a kill).
		public bool Hit(int damage)
		{
			if (PlayerGod)
				return false;
			FightController target = (FightController)CombatTool.first;
			// Its shot first, as its client's rifle sends it (CombatNetRpcFirst): its upper body's Fire, then the tracer from its
			// eyes to the player's (the rifle's form, where it hits, whence, the layer its client gives the player's side's body,
			// the bullet, the hit's tag).
			Vector3 eyes = target.look.scenecamera.transform.position;
			Client.RPC(m_View, "Sync_UpperAnim", PhotonTargets.ReplaceCacheOther, (byte)NewAnimBlend.EUpperState.Fire, (byte)0);
			Client.RPC(m_View, "Sync_Fire", PhotonTargets.UnreliableOthers, Rifle, eyes, m_Place + eyes - target.position, null, Team == FightTeam.TeamA ? Utils.MaskDef.TeamBLayer : Utils.MaskDef.TeamALayer,
				Pool.PrefabType.BULLET, "bullet1", target.transform.root.tag);
			Client.RPC(target.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, damage, 0, 0, 0, false, Rifle, -1, target.ID, -1, (byte)0, (byte)0, 0, DeadType.Normal, false);
			object[] back = Client.Received.FindLast(r => (string)r[0] == "RPC" && (string)r[2] == "Sync_DoDamage");
			if (back == null || damage <= 0 || (int)((object[])back[3])[0] > 0)
				return false;
			m_Score += 15;
			Client.RaiseEvent(KillReport, new object[] { m_Score });
			return true;
		}

		// The bomb planted at the level's site (BS_SETTED, where, which way, the site's number).
		public void Plant()
		{
			BattleInstallExplosivesArea site = UnityEngine.Object.FindObjectOfType<BattleInstallExplosivesArea>();
			Client.RaiseEvent(SetBoomState, new object[] { (byte)NormalEnumClass.BoomState.BS_SETTED, site.transform.position, Quaternion.identity, site.areaId });
		}

		public void Defuse()
		{
			Client.RaiseEvent(SetBoomState, new object[] { (byte)NormalEnumClass.BoomState.BS_REMOVED });
		}

		public void Leave()
		{
			LocalRoomServer.Ticked -= Tick;
			Client.Leave();
		}

		// What its client received from the player, as a client reads it: each RPC by its name (InternalNet's Sync_ names)
		// with its number, how many came and the last one's values; the realtime stream (the event of one byte stream, its
		// code named as PhotonNetR reads it), how many came and the player's place in the last (after the view's byte and
		// the four of its walk, weapon, stance and direction).
		public List<string> FromPlayer()
		{
			List<string> names = new List<string>();
			Dictionary<string, object[]> last = new Dictionary<string, object[]>();
			Dictionary<string, int> count = new Dictionary<string, int>();
			object[] stream = null;
			int streams = 0;
			foreach (object[] r in Client.Received)
			{
				object[] content = r[0] as string == "Event" ? r[2] as object[] : null;
				if ((string)r[0] == "RPC" && (int)r[4] == PhotonNetwork.player.ID)
				{
					string name = (string)r[2];
					if (!last.ContainsKey(name))
						names.Add(name);
					last[name] = (object[])r[3];
					count[name] = count.ContainsKey(name) ? count[name] + 1 : 1;
				}
				else if (content != null && (int)r[3] == PhotonNetwork.player.ID && content.Length == 1 && content[0] is byte[])
				{
					stream = r;
					streams++;
				}
			}
			List<string> said = new List<string>();
			said.Add(names.Count == 0 ? "no RPC" : string.Join("; ", names.ConvertAll(n => n + " " + (Enum.IsDefined(typeof(InternalNet), n) ? ((ushort)Enum.Parse(typeof(InternalNet), n)).ToString() : "?")
				+ " x" + count[n] + " (" + string.Join(", ", Array.ConvertAll(last[n], Said)) + ")").ToArray()));
			if (stream == null)
				return said;
			byte[] bytes = (byte[])((object[])stream[2])[0];
			CombatStream read = new CombatStream();
			read.Stream.Write(bytes, 0, bytes.Length);
			read.ReceiveByte();
			byte[] state = read.ReceiveBytes(4);
			said.Add("the realtime stream " + (Combat.Game.PhotonNetR)(byte)stream[1] + " (" + (byte)stream[1] + ") x" + streams + ", the last: the player at " + read.ReceiveVector3() + ", " + (NewAnimBlend.EWalkType)state[0]);
			return said;
		}

		static string Said(object value)
		{
			Array values = value as Array;
			if (values == null)
				return value == null ? "null" : value.ToString();
			string[] each = new string[values.Length];
			for (int i = 0; i < each.Length; i++)
				each[i] = Said(values.GetValue(i));
			return "[" + string.Join(" ", each) + "]";
		}
	}
}
