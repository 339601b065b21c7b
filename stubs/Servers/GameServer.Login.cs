// Stand-in for the game's TCP game server, the part between the login and the main menu: the activation code (7011,
// refused: the test account needs none, and no code is valid), and the requests the main menu sends as it opens, the
// fight records (11003) and the qualifying records (11011) of the test account, which has played no fight yet.
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// Fight records, one per mode: mode, kills, head shots, knife kills, throw kills, deaths, wins, fights, score.
		public readonly List<int[]> FightRecords = new List<int[]>();
		// Qualifying records, one per mode: mode, kills, head shots, deaths, wins, escapes, fights, score.
		public readonly List<int[]> QualifyingRecords = new List<int[]>();
	}

	public sealed partial class GameServer
	{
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
