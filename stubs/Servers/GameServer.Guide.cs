// Stand-in for the game's TCP game server, the guide part: the account's server values (the guide steps reached) sent
// at the login (7642) and kept as the client saves them (7641: slot, value), each save answered with them all (7642).
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// Server values by slot (1-10, as 7642 lists them): 1-5 the part guides, 6 the step a skipped guide was left
		// at, 7 the forced guide's step reached (1000 and above: played to its end), 8 the first fight, 9 the UAV guide,
		// 10 the adverts seen. The test account has played the forced guide and the UAV guide (2); a new account sets
		// slots 7 and 9 to 0.
		public readonly int[] ServerValues = { 0, 0, 0, 0, 0, 0, 0, 1000, 0, 2, 0 };
	}

	public sealed partial class GameServer
	{
		[AtLogin]
		void SendServerValues(NetworkStream stream)
		{
			FrameWriter frame = new FrameWriter(7642).Int(Account.UserId);
			for (int slot = 1; slot < Account.ServerValues.Length; slot++)
				frame.Int(Account.ServerValues[slot]);
			Send(stream, frame);
		}

		[Answers(7641)]
		void UpdateServerValue(NetworkStream stream, FrameReader frame)
		{
			frame.Int();
			int slot = frame.Int();
			int value = frame.Int();
			if (slot < 1 || slot >= Account.ServerValues.Length)
			{
				Say("7641 server value: no slot " + slot);
				return;
			}
			Account.ServerValues[slot] = value;
			Say("7641 server value " + slot + " = " + value);
			SendServerValues(stream);
		}
	}
}
