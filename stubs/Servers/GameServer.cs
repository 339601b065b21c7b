// Stand-in for the game's TCP game server: answers the login 7001 (the account of the uid it names) with 7002 (flag 0),
// then pushes 7102 (has a role), 7004 (role data, the country flag) and 7008 (data complete); answers the heartbeat
// 7021 with 7022. It asks for an activation code (7002 flag 5) only when AskActivationCode is set, and DropClient resets
// the connection. Fields as the NetReceive* classes read them. The answers of each part of the game live in a file of
// their own (GameServer.<Part>.cs, a partial class):
// a method marked [Answers(id)] answers that message id, from what was sent and the account's state (Account), which is
// then written to its file where it has changed (Accounts.cs).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;

namespace Servers
{
	// Marks a GameServer method, void M(NetworkStream stream, FrameReader frame), that answers the message id.
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class AnswersAttribute : Attribute
	{
		public AnswersAttribute(ushort id)
		{
			Id = id;
		}

		public ushort Id { get; private set; }
	}

	// Marks a GameServer method, void M(NetworkStream stream), that sends its part's data of the account at the login,
	// before 7008 (data complete), as the server sends all of the player's data then.
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class AtLoginAttribute : Attribute
	{
	}

	// An account's state that the game server keeps (Accounts.cs keeps it in the data folder); each part's file adds its
	// own fields (a partial class). The test account's values; a new one's are set where it is made.
	public sealed partial class Account
	{
		public string Uid = TestAccount.Uid;
		public int UserId = TestAccount.UserId;
		public string Name = TestAccount.Name;
		public int Gold = 1000;
		public int Diamonds = 0;
		public int Level = 10;
		public int Exp;
	}

	public sealed partial class GameServer : TcpServer
	{
		readonly Dictionary<ushort, MethodInfo> m_Answers = new Dictionary<ushort, MethodInfo>();
		readonly List<MethodInfo> m_AtLogin = new List<MethodInfo>();
		volatile NetworkStream m_Client;
		readonly string m_Folder = UnityEngine.EngineHost.DataPath;
		string m_Kept;
		// Held while the account is changed and written: by the game server's thread answering, the room server's paying
		// a fight or a raid (GameServer.Match.cs, GameServer.Pve.cs).
		readonly object m_AccountLock = new object();

		// The account of the uid that logs in (the SDK's, until one does).
		public Account Account;

		// Set by a test: the login then answers 7002 flag 5 (an activation code is needed) and sends no role data.
		public volatile bool AskActivationCode;

		public GameServer()
		{
			foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				foreach (AnswersAttribute a in m.GetCustomAttributes(typeof(AnswersAttribute), false))
					m_Answers[a.Id] = m;
				if (m.IsDefined(typeof(AtLoginAttribute), false))
					m_AtLogin.Add(m);
			}
			Account = Accounts.Load(m_Folder, TestAccount.SignedIn);
		}

		protected override void OnConnect(NetworkStream stream)
		{
			m_Client = stream;
			Say("client connected");
		}

		protected override void OnFrame(NetworkStream stream, FrameReader frame)
		{
			MethodInfo answer;
			if (m_Answers.TryGetValue(frame.Id, out answer))
			{
				lock (m_AccountLock)
				{
					try
					{
						answer.Invoke(this, new object[] { stream, frame });
					}
					catch (TargetInvocationException e)
					{
						Say("message " + frame.Id + " failed: " + e.InnerException);
					}
					Keep();
				}
			}
			else
				Say("ignored message " + frame.Id);
		}

		// Writes the account to its file where it has changed (under m_AccountLock); where another thread (a test's) changes
		// it meanwhile, the next frame writes it.
		void Keep()
		{
			string text;
			try
			{
				text = Accounts.Text(Account);
			}
			catch (Exception)
			{
				return;
			}
			if (text == m_Kept)
				return;
			Accounts.Save(m_Folder, Account, text);
			m_Kept = text;
		}

		// Drops the connected client as a failing server does: the connection is reset, not closed in order.
		public void DropClient()
		{
			NetworkStream client = m_Client;
			m_Client = null;
			if (client == null)
				return;
			Socket socket = (Socket)typeof(NetworkStream).GetProperty("Socket", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(client, null);
			socket.LingerState = new LingerOption(true, 0);
			socket.Close();
			Say("client dropped");
		}

		// Sends a message to the connected client unasked, as the server pushes news.
		public void Push(FrameWriter frame)
		{
			NetworkStream client = m_Client;
			if (client != null)
				Send(client, frame);
		}

		[Answers(7021)]
		void Heartbeat(NetworkStream stream, FrameReader frame)
		{
			Send(stream, new FrameWriter(7022).Int((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds));
		}

		[Answers(7001)]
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
			string uid = serverUid.Substring(serverUid.LastIndexOf('-') + 1);
			if (uid != Account.Uid)
			{
				Keep();
				Account = Accounts.Load(m_Folder, uid);
				m_Kept = null;
			}

			if (AskActivationCode)
			{
				Send(stream, new FrameWriter(7002).Int(Account.UserId).Int(5));
				Say("sent 7002 (activation code needed)");
				return;
			}
			Send(stream, new FrameWriter(7002).Int(Account.UserId).Int(0));
			Send(stream, new FrameWriter(7102).Int(Account.UserId).Int(1));
			Send(stream, new FrameWriter(7004)
				.Int(Account.UserId)       // userID
				.Int(Account.CountryId)    // countryId
				.Int(1)                    // icon
				.Int(1)                    // name changed
				.FixString(Account.Name, 32)
				.Int(0)                    // sex
				.Int(Account.Gold)         // gold
				.Int(Account.Diamonds)     // diamonds
				.Int(0)                    // honor
				.Int(Account.Level)        // level
				.Int(Account.Exp)          // exp
				.Int(0)                    // unused
				.Int(0)                    // praised
				.Int(0)                    // kicked to blacklist
				.Int(100)                  // gun slots
				.Int(100)                  // prop slots
				.Int(100));                // debris slots
			SendEquipment(stream);
			foreach (MethodInfo m in m_AtLogin)
				m.Invoke(this, new object[] { stream });
			Send(stream, new FrameWriter(7008).Int(0));
			Say("sent 7002 (ok), 7102, 7004, the equipment and 7008");
		}
	}
}
