// Another player's client in the room of the player's fight, played through the room server stand-in's RoomPeer as that
// client plays: it enters the fight on its side, gets ready and is born at a spawn point of its side with the rifle; its
// reborn; its hit on the player, and the kill report (21, its score) where the room server's answer says the hit
// killed; the bomb planted at the level's site and defused (109); its leave.
using System;
using System.Collections.Generic;
using Combat;
using Combat.Controller;
using Combat.Enum;
using UnityEngine;

namespace Start
{
	public sealed class Peer
	{
		const int Rifle = 1010101, Skin = 5010101;
		const byte EnterBattle = 103, ReadyToFight = 121, KillReport = 21, SetBoomState = 109;

		public readonly RoomPeer Client;
		public readonly FightTeam Team;
		readonly Transform m_Spawn;
		readonly int m_View;
		int m_Score;

		Peer(RoomPeer client, FightTeam team, Transform spawn)
		{
			Client = client;
			Team = team;
			m_Spawn = spawn;
			Servers.OtherAccount other = GameStart.Game.Account.Other(int.Parse(client.Player.UserId));
			client.RaiseEvent(EnterBattle, new object[] { (byte)team, client.Player.name, 0, other != null ? other.Level : 1, (byte)0, 0, (byte)0, 0, 0, (byte)0 });
			client.RaiseEvent(ReadyToFight, null);
			m_View = client.Instantiate("FPSNet", spawn.position, spawn.rotation);
			Reborn();
			client.RPC(m_View, "Sync_SelectWpon", PhotonTargets.ReplaceCacheOther, Rifle, Skin, (int)EquipformType.Form1, (byte)team, 0, new int[3], (int)EInfType.HumanNormal, (byte)0);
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
		}

		// A hit on the player as the shooter's client sends it (CombatTool.Rpc_DoDamage: damage, the target's armour, head
		// shot, form, shooter (the room fills it), target, ...); true where the hp left that comes back is none, and then
		// the kill is reported with the score the mode gives it (15 a kill).
		public bool Hit(int damage)
		{
			FightController target = (FightController)CombatTool.first;
			Client.RPC(target.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, damage, 0, 0, 0, false, 1010101, -1, target.ID, -1, (byte)0, (byte)0, 0, DeadType.Normal, false);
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
