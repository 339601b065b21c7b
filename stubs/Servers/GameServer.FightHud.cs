// Stand-in for the game's TCP game server, the fight HUD part: the account's switch of the fight's tactics (their
// voice and buttons), sent at the login (7846: 1 on, 0 off), as NetReveiveTacticsOnOff reads it.
using System.Net.Sockets;

namespace Servers
{
	public sealed partial class Account
	{
		// The fight's tactics switched on for the account (1) or off (0).
		public int TacticsSound = 1;
	}

	public sealed partial class GameServer
	{
		[AtLogin]
		void TacticsOnOff(NetworkStream stream)
		{
			Send(stream, new FrameWriter(7846).Int(Account.UserId).Int(Account.TacticsSound));
			Say("sent the tactics switch (7846): " + Account.TacticsSound);
		}
	}
}
