// Stand-in for the game's TCP game server, the part between the login and the main menu: the role's equipment sent
// at the login (7206 for each thing it owns, then 7302 its loadouts), the activation code (7011, refused: the test
// account needs none, and no code is valid), and the requests the main menu sends as it opens, the fight records
// (11003) and the qualifying records (11011) of the test account, which has played no fight yet.
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// What the role owns: server id, table id (a rifle, a knife, a skin, a grenade).
		public readonly List<int[]> Equips = new List<int[]> { new[] { 1, 1010101 }, new[] { 2, 2010101 }, new[] { 3, 5010101 }, new[] { 4, 3010101 } };
		// The loadouts by server id: seven weapon groups of six weapons and a drone, then the looks (the skin fifth).
		public readonly int[][] Loadouts =
		{
			new[] { 1, 2, 0, 4, 0, 0, 0 }, new int[7], new int[7], new int[7], new int[7], new int[7], new int[7],
			new[] { 0, 0, 3, 0, 0, 0, 0 },
		};
		// Fight records, one per mode: mode, kills, head shots, knife kills, throw kills, deaths, wins, fights, score.
		public readonly List<int[]> FightRecords = new List<int[]>();
		// Qualifying records, one per mode: mode, kills, head shots, deaths, wins, escapes, fights, score.
		public readonly List<int[]> QualifyingRecords = new List<int[]>();
	}

	public sealed partial class GameServer
	{
		// The role's equipment, as the login sends it before 7008.
		void SendEquipment(NetworkStream stream)
		{
			foreach (int[] equip in Account.Equips)
				Send(stream, EquipFrame(equip[0], equip[1]));
			FrameWriter loadouts = new FrameWriter(7302).Int(Account.UserId);
			foreach (int[] group in Account.Loadouts)
				foreach (int serverId in group)
					loadouts.Int(serverId);
			Send(stream, loadouts);
		}

		[Answers(7011)]
		void ActivationCode(NetworkStream stream, FrameReader frame)
		{
			int playerId = frame.Int();
			int type = frame.Int();
			string code = frame.FixString(32);
			Say("7011 activation code '" + code + "': refused");
			Send(stream, new FrameWriter(7012).Int(playerId).Int(type).Int(1));
		}

		[Answers(11003)]
		void FightRecords(NetworkStream stream, FrameReader frame)
		{
			Send(stream, Records(new FrameWriter(11004), Account.FightRecords));
		}

		[Answers(11011)]
		void QualifyingRecords(NetworkStream stream, FrameReader frame)
		{
			int matchType = frame.Int();
			Send(stream, Records(new FrameWriter(11012).Int(Account.UserId).Int(matchType).Int(0), Account.QualifyingRecords));
		}

		static FrameWriter Records(FrameWriter frame, List<int[]> records)
		{
			frame.UShort((ushort)records.Count);
			foreach (int[] record in records)
				foreach (int value in record)
					frame.Int(value);
			return frame;
		}
	}
}
