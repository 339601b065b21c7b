// Stand-in for the game's TCP login server (gateway): on connect it pushes the account-check reply that sends the
// client on to the game server, fields as NetReceiveLoginServer reads them. The client sends nothing first.
using System.Net.Sockets;

namespace Servers
{
	public sealed class LoginServer : TcpServer
	{
		readonly ushort m_ReplyId;

		// replyId: the message id the client routes to NetReceiveLoginServer (its ServerCommand value).
		public LoginServer(ushort replyId, string gameHost, int gamePort)
		{
			m_ReplyId = replyId;
			GameHost = gameHost;
			GamePort = gamePort;
		}

		public string GameHost { get; private set; }
		public int GamePort { get; private set; }

		protected override void OnConnect(NetworkStream stream)
		{
			Say("client connected; sending it to the game server " + GameHost + ":" + GamePort);
			FrameWriter reply = new FrameWriter(m_ReplyId)
				.UShort(m_ReplyId)
				.Int(TestAccount.UserId)
				.Int(GamePort)
				.Int(0)
				.Int(0)
				.String(GameHost)
				.String(GameHost);
			Send(stream, reply);
		}

		protected override void OnFrame(NetworkStream stream, FrameReader frame)
		{
			Say("ignored message " + frame.Id);
		}
	}
}
