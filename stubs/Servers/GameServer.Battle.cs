// Stand-in for the game's TCP game server, the battle part: the end of a bot mission (7571, sent by the bot mode's
// GameOver with the mission's id, the aimap row): a mission the server knows pays its rewards (the aimap row's items
// into the bag, 7222 each, its gold, 7110, its exp, which the result shows, 7492) and 7572 answers 0; an unknown
// mission answers 7572 with 1 and pays nothing.
// The kills the bot mode reports during a mission (7573: the mission and the weapon) are counted by mission; the client
// waits for no answer.
using System.Collections.Generic;
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The bot missions completed, by aimap id: how many times.
		public readonly Dictionary<int, int> MissionsDone = new Dictionary<int, int>();
		// The bots killed in the bot missions, by aimap id, as the kills were reported.
		public readonly Dictionary<int, int> MissionKills = new Dictionary<int, int>();
	}

	public sealed partial class GameServer
	{
		const int FightIn = 0x3e9;
		const int MissionDone = 0, MissionUnknown = 1;

		[Answers(7571)]
		void MissionComplete(NetworkStream stream, FrameReader frame)
		{
			int userId = frame.Int();
			int mission = frame.Int();
			// The mission's aimap row: item1/num1 ... item3/num3, item id and count; item 1 is gold.
			Dictionary<string, string> row = Tables.Row("aimap", "id", mission);
			if (row == null)
			{
				Send(stream, new FrameWriter(7572).Int(userId).Int(MissionUnknown));
				return;
			}
			int done;
			Account.MissionsDone.TryGetValue(mission, out done);
			Account.MissionsDone[mission] = done + 1;
			for (int i = 1; i <= 3; i++)
			{
				int item = Tables.Int(row, "item" + i), count = Tables.Int(row, "num" + i);
				if (item == 0)
					continue;
				if (item == GoldItem)
				{
					Account.Gold += count;
					Send(stream, new FrameWriter(7110).Int(userId).Int(Account.Gold).Int(FightIn));
					continue;
				}
				AddProp(stream, userId, item, count);
			}
			Send(stream, GainExp(Tables.Int(row, "exp")));
			Send(stream, new FrameWriter(7572).Int(userId).Int(MissionDone));
			Say("mission " + mission + " completed: rewards paid (7222, 7110, the row's experience 7492), 7572");
		}

		[Answers(7573)]
		void MissionKill(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int mission = frame.Int();
			int kills;
			Account.MissionKills.TryGetValue(mission, out kills);
			Account.MissionKills[mission] = kills + 1;
		}
	}
}
