// Stand-in for the game's TCP game server, the PVE part: a story stage asked to be entered (7605, the chapters window's
// start) is let in (7606, 0, the stage) when the account has cleared it or the stage before it, else refused (1); a
// PVE mission won (7575, sent by the PVE mode's GameOver with the mode's id) pays the mode's rewards (items into the
// bag, 7222 each; gold, 7110) and is counted; a mode the server holds no rewards for pays nothing.
using System.Collections.Generic;
using System.Net.Sockets;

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
			if (!s_PveRewards.TryGetValue(mode, out rewards))
			{
				Say("7575 PVE mode " + mode + " unknown: nothing paid");
				return;
			}
			int won;
			Account.PveWon.TryGetValue(mode, out won);
			Account.PveWon[mode] = won + 1;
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
			Say("7575 PVE mode " + mode + " won: rewards paid (7222, 7110)");
		}
	}
}
