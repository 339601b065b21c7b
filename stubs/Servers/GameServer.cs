// Stand-in for the game's TCP game server: answers the login 7001 with 7002 (flag 0), then pushes 7102 (has a role),
// 7004 (role data) and 7008 (data complete); answers the heartbeat 7021 with 7022. Fields as the NetReceive* classes
// read them. No game logic: other messages are only logged.
using System;
using System.Net.Sockets;

namespace Servers
{
	public sealed class GameServer : TcpServer
	{
		protected override void OnConnect(NetworkStream stream)
		{
			Say("client connected");
		}

		protected override void OnFrame(NetworkStream stream, FrameReader frame)
		{
			switch (frame.Id)
			{
				case 7001:
					Login(stream, frame);
					break;
				case 7021:
					Send(stream, new FrameWriter(7022).Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds));
					break;
				default:
					Say("ignored message " + frame.Id);
					break;
			}
		}

		void Login(NetworkStream stream, FrameReader frame)
		{
			int playerId = frame.Int();
			int channel = frame.Int();
			frame.Int();
			int language = frame.Int();
			int gameId = frame.Int();
			int coreValue = frame.Int();
			uint platform = frame.UInt();
			string serverUid = frame.String();
			Say(string.Format("7001 login: player={0} channel={1} language={2} gameid={3} core={4} platform={5} uid={6}",
				playerId, channel, language, gameId, coreValue, platform, serverUid));

			Send(stream, new FrameWriter(7002).Int(TestAccount.UserId).Int(0));
			Send(stream, new FrameWriter(7102).Int(TestAccount.UserId).Int(1));
			Send(stream, new FrameWriter(7004)
				.Int(TestAccount.UserId)   // userID
				.Int(0)                    // countryId
				.Int(1)                    // icon
				.Int(1)                    // name changed
				.FixString(TestAccount.Name, 32)
				.Int(0)                    // sex
				.Int(1000)                 // gold
				.Int(0)                    // diamonds
				.Int(0)                    // honor
				.Int(1)                    // level
				.Int(0)                    // exp
				.Int(0)                    // unused
				.Int(0)                    // praised
				.Int(0)                    // kicked to blacklist
				.Int(100)                  // gun slots
				.Int(100)                  // prop slots
				.Int(100));                // debris slots
			Send(stream, new FrameWriter(7008).Int(0));
			Say("sent 7002 (ok), 7102, 7004 and 7008");
		}
	}
}
