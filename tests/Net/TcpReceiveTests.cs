/*
 * Builds server frames by hand and feeds them to TcpReceive.OnReceiveSocketFinish through a
 * CSStream, then checks what the parsed messages produce. Chat and rank messages are checked on
 * the BroadcastMsg bus, which a GameRunningData component and EngineHost frames must run for. A
 * refused match entry is checked as a translated tip in InfoQueue. Each of these tests resets
 * EngineHost before and after, and releases its listener in finally so later tests start with no
 * stale state. The UDP test uses loopback sockets only.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Broadcast;
using CS.Net;
using CS.Net.Reveive;
using UnityEngine;
using Xunit;

namespace Tests.Net
{
    public class TcpReceiveTests
    {
        /// <summary>
        /// Set by OnPublicChat; the as-cast leaves it null for any message that is not a
        /// MsgPublicChat, so the test's null checks also catch a wrong type.
        /// </summary>
        MsgPublicChat got;

        void OnPublicChat(MsgBase msg)
        {
            got = msg as MsgPublicChat;
        }

        // One frame as the game server sends it: [u16 total length incl. itself][u16 id][body], little-endian.
        static byte[] Frame(ushort id, byte[] body)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            // The length counts the two u16 header fields, so a 59-byte body gives 63; bodies over
            // 65531 bytes would wrap the ushort. BinaryWriter writes little-endian.
            w.Write((ushort)(4 + body.Length));
            w.Write(id);
            w.Write(body);
            return ms.ToArray();
        }

        /// <summary>
        /// Lays out five ints (20 bytes), a 32-byte zero-padded name, a u16 byte count and the
        /// UTF-8 text; for "Ann" and "hello" that is 20+32+2+5 = 59 bytes.
        /// </summary>
        static byte[] PublicChatBody(int userId, int icon, int level, int vip, int strength, string nick, string text)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(userId);
            w.Write(icon);
            w.Write(level);
            w.Write(vip);
            w.Write(strength);
            byte[] name = new byte[32];
            byte[] n = Encoding.UTF8.GetBytes(nick);
            // A nick longer than 32 UTF-8 bytes makes CopyTo throw; shorter ones leave trailing
            // zeros, which the test trims off.
            n.CopyTo(name, 0);
            w.Write(name);
            byte[] t = Encoding.UTF8.GetBytes(text);
            // The prefix is the UTF-8 byte count, not the character count, so multi-byte text
            // still reads back whole.
            w.Write((ushort)t.Length);
            w.Write(t);
            return ms.ToArray();
        }

        [Fact]
        public void PublicChatFrameArrivesOnTheBusUnderItsListenersKey()
        {
            EngineHost.Reset();
            // The listener key is the NetEvent value as a decimal string, not the frame's message
            // id.
            string key = ((ushort)NetEvent.NOT_PUBLIC_CHAT).ToString();
            BroadcastMsg.Instance.AddListener<MsgBase>(key, OnPublicChat);
            try
            {
                // MsgSender is drained by GameRunningData's per-frame loop.
                new GameObject("GameRunningData").AddComponent<GameRunningData>();

                byte[] frame = Frame(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PUBLIC_CHAT_MESSAGE, PublicChatBody(42, 3, 17, 2, 900, "Ann", "hello"));
                CSStream stream = new CSStream();
                stream.Write(frame, 0, frame.Length);
                new TcpReceive().OnReceiveSocketFinish(stream);

                // Still null right after parsing: the message is only delivered once EngineHost
                // runs the game loop.
                Assert.Null(got);
                EngineHost.RunUntil(() => got != null, 10);

                Assert.NotNull(got);
                Assert.Equal(UnityNetwork.MessageIdentifiers.NET_RECEIVE_PUBLIC_CHAT_MESSAGE, got.MsgType);
                Assert.Equal(42, got.UserId);
                Assert.Equal(3, got.icon);
                Assert.Equal(17, got.MemberLevel);
                Assert.Equal(2, got.VipLevel);
                Assert.Equal(900, got.MemberStrength);
                Assert.Equal("Ann", got.MemberNickName.TrimEnd('\0'));
                Assert.Equal("hello", got.MemberContent);
                // Zero length shows the whole frame was consumed, with no bytes left for a next
                // read.
                Assert.Equal(0, stream.Length);
            }
            finally
            {
                BroadcastMsg.Instance.ReleaseListener<MsgBase>(key, OnPublicChat);
                EngineHost.Reset();
            }
        }

        [Fact]
        public void ARefusedMatchModeChangeShowsItsTip()
        {
            EngineHost.Reset();
            new GameObject("LanguageCache").AddComponent<LanguageCache>();
            LanguageCache.I.TranslatePack.AddNewString("PASSWORD_ERROR", "Wrong password");
            // Cleared first so the array assertion sees only the tip from this frame.
            InfoQueue.I.infos.Clear();
            try
            {
                // Player, then the result: 2, the wrong password.
                var ms = new MemoryStream();
                var w = new BinaryWriter(ms);
                w.Write(42);
                w.Write(2);
                byte[] frame = Frame(UnityNetwork.MessageIdentifiers.NET_RECEIVE_IS_MATCHING_ENTER, ms.ToArray());
                CSStream stream = new CSStream();
                stream.Write(frame, 0, frame.Length);
                new TcpReceive().OnReceiveSocketFinish(stream);

                // Checked with no frames run, so the tip is queued during OnReceiveSocketFinish,
                // already turned from the PASSWORD_ERROR key into the cached text.
                Assert.Equal(new[] { "Wrong password" }, InfoQueue.I.infos.ToArray());
            }
            finally
            {
                InfoQueue.I.infos.Clear();
                EngineHost.Reset();
            }
        }

        MsgESBattleRank gotRank;

        void OnBattleRank(MsgBase msg)
        {
            gotRank = msg as MsgESBattleRank;
        }

        [Fact]
        public void BattleRankRowsKeepTheirRankNotTheKingLevel()
        {
            EngineHost.Reset();
            // Unlike the chat test, this key is the message id itself.
            string key = UnityNetwork.MessageIdentifiers.NET_RECEIVE_ES_BATTLE_RANK.ToString();
            BroadcastMsg.Instance.AddListener<MsgBase>(key, OnBattleRank);
            try
            {
                new GameObject("GameRunningData").AddComponent<GameRunningData>();

                // Game, player, rank now and rank type; my rank and score; one row: id, icon,
                // level, VIP level, king level 7, rank 3, name, skin, country, score.
                var ms = new MemoryStream();
                var w = new BinaryWriter(ms);
                foreach (int v in new[] { 1, 42, 3, 0, 3, 250 })
                    w.Write(v);
                w.Write((ushort)1);
                w.Write(42);
                w.Write(5);
                // These four bytes are the row's level, VIP level, king level 7 and rank 3; the
                // row is 4+4+4+32+12 = 56 bytes, and with the 24-byte header and the u16 count the
                // body is 82.
                w.Write(new byte[] { 20, 1, 7, 3 });
                byte[] name = new byte[32];
                Encoding.UTF8.GetBytes("Ann").CopyTo(name, 0);
                w.Write(name);
                w.Write(0);
                w.Write(1);
                w.Write(250);

                byte[] frame = Frame(UnityNetwork.MessageIdentifiers.NET_RECEIVE_ES_BATTLE_RANK, ms.ToArray());
                CSStream stream = new CSStream();
                stream.Write(frame, 0, frame.Length);
                new TcpReceive().OnReceiveSocketFinish(stream);
                EngineHost.RunUntil(() => gotRank != null, 10);

                Assert.NotNull(gotRank);
                Assert.Single(gotRank.Ranks);
                // Rank 3 rather than 7 shows the parser reads the fourth byte, not the third, as
                // the rank.
                Assert.Equal(3, gotRank.Ranks[0].rank);
                Assert.Equal(250, gotRank.Ranks[0].score);
            }
            finally
            {
                BroadcastMsg.Instance.ReleaseListener<MsgBase>(key, OnBattleRank);
                EngineHost.Reset();
            }
        }

        [Fact]
        public void UdpSendsStayWithTheServerAfterAnotherHostWrites()
        {
            // UdpClients on 127.0.0.1 stand for the server and for another host; the server
            // learns the client's port from its first datagram.
            var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var other = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            // Port 0 lets the OS pick free ports; the timeout keeps server.Receive from blocking
            // the test forever.
            server.Client.ReceiveTimeout = 5000;
            var udp = new UDPProtocol();
            try
            {
                var received = new System.Threading.ManualResetEvent(false);
                // The callback runs when the client gets a datagram; the event lets the test
                // thread wait for it.
                udp.onReceiveFinish = s => received.Set();
                udp.SetIPAddressaAndPort("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port);
                udp.Connect();
                udp.Send(new byte[] { 1 });
                IPEndPoint client = null;
                // The first datagram tells the server the client's endpoint, which the other host
                // then writes to.
                server.Receive(ref client);

                other.Send(new byte[] { 9 }, 1, client);
                Assert.True(received.WaitOne(5000), "the client received nothing");
                udp.Send(new byte[] { 2 });

                IPEndPoint from = null;
                Assert.Equal(new byte[] { 2 }, server.Receive(ref from));
                // Nothing waiting at the other host shows the second send still went to the server
                // and not to the last sender.
                Assert.Equal(0, other.Available);
            }
            finally
            {
                // Closed in finally so the sockets are freed even when an assertion fails.
                udp.Close();
                server.Close();
                other.Close();
            }
        }
    }
}
