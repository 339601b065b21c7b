/*
 * Drives the client's game-server connection against a loopback listener and checks the bytes it
 * writes. The client connects, the test accepts the connection and waits for the TCP state to read
 * Connected, then sends four requests. They all share one TCP stream, so the frames arrive in the
 * order they were sent; ReadFrame takes them one at a time and NetBitStream reads each field back
 * in the order it was written.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CS;
using CS.Net;
using Xunit;

namespace Tests.Net
{
    public class NetSendRequestTests
    {
        // Reads exactly count bytes from the accepted socket, or fails after the timeout.
        static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] result = new byte[count];
            int got = 0;
            // A single Read may return fewer bytes than asked for, so it keeps reading until count
            // bytes are in.
            while (got < count)
            {
                int n = stream.Read(result, got, count - got);
                // Read returns 0 only once the peer has closed; without this check the loop would
                // never end.
                Assert.True(n > 0, "the client closed before the whole frame arrived");
                got += n;
            }
            return result;
        }

        // The next frame the client wrote, read back the way the client's receive path reads one.
        static NetPacket ReadFrame(NetworkStream ns)
        {
            byte[] head = ReadExactly(ns, 2);
            // The two-byte length, read in BitConverter's machine byte order, counts the whole
            // frame, these two bytes included.
            int length = System.BitConverter.ToUInt16(head, 0);
            // Only length - 2 bytes follow; for the landing request's 38-byte frame that is 36.
            byte[] rest = ReadExactly(ns, length - 2);
            byte[] frame = new byte[length];
            Array.Copy(head, frame, 2);
            Array.Copy(rest, 0, frame, 2, rest.Length);
            CSStream stream = new CSStream();
            stream.Write(frame, 0, frame.Length);
            NetPacket pack = new NetPacket();
            pack.Init(stream);
            return pack;
        }

        [Fact]
        public void GameServerRequestsAreFramedWithTheirIdsAndFieldsInOrder()
        {
            // A listener on 127.0.0.1 stands for the game server; the bytes the client writes to
            // its socket are the lowest point the request reaches.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The listener was bound to port 0, which lets the system pick a free port, so the
                // real port is read back from its endpoint.
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                GameClient.InterNetworkType = InterNetworkType.IPV4;
                PhotonTool.clinet.Connect("127.0.0.1", port, CS.ServerType.GameServer);
                // Poll waits up to 5,000,000 microseconds (5 s) for a pending connection, so a
                // client that never connects fails here instead of blocking in Accept.
                Assert.True(listener.Server.Poll(5000000, SelectMode.SelectRead), "no connection from the client");
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    server.ReceiveTimeout = 5000;
                    // The client's state can still lag behind the accepted socket; this waits up
                    // to 50 × 100 ms before checking it.
                    for (int i = 0; i < 50 && PhotonTool.clinet.TCP.netState != NetState.Connected; i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Equal(NetState.Connected, PhotonTool.clinet.TCP.netState);

                    // Each request below writes this player id as its first int.
                    GameProData.Inst().player.me.playerID = 4321;
                    new NetSendLandGameServer(77u, "plat", 3);

                    NetworkStream ns = server.GetStream();
                    NetPacket pack = ReadFrame(ns);
                    Assert.Equal(UnityNetwork.MessageIdentifiers.NET_SEND_LAND_TO_Game_SERVER, pack.GetIdentifier());
                    // length, id, seven ints, string length and "plat"
                    Assert.Equal((ushort)(2 + 2 + 7 * 4 + 2 + 4), pack.GetLength());

                    NetBitStream bs = new NetBitStream();
                    bs.BeginRead(pack);
                    // The fields come back in write order: player id, the third constructor
                    // argument, 0, language, game id, core value, then 77 and the string.
                    Assert.Equal(4321, bs.ReadInt());
                    Assert.Equal(3, bs.ReadInt());
                    Assert.Equal(0, bs.ReadInt());
                    Assert.Equal((int)LanguageManager.CurrentLanguage, bs.ReadInt());
                    Assert.Equal(PhonePlatformEvent.gameid, bs.ReadInt());
                    Assert.Equal(GameStaticData.coreValue, bs.ReadInt());
                    Assert.Equal(77u, bs.ReadUInt());
                    Assert.Equal("plat", bs.ReadString());

                    // The chat server's address is asked for with the player's id.
                    new NetSendChatServer();
                    pack = ReadFrame(ns);
                    Assert.Equal(UnityNetwork.MessageIdentifiers.NET_SEND_CHAT_SERVER, pack.GetIdentifier());
                    bs = new NetBitStream();
                    bs.BeginRead(pack);
                    Assert.Equal(4321, bs.ReadInt());

                    // Friend privacy with messages turned off.
                    new NetSendFriendSetting(1, 0, 1);
                    pack = ReadFrame(ns);
                    Assert.Equal(UnityNetwork.MessageIdentifiers.NET_SEND_FRIEND_SETTING, pack.GetIdentifier());
                    bs = new NetBitStream();
                    bs.BeginRead(pack);
                    // Array elements are evaluated left to right, so the four reads keep the
                    // stream's order.
                    Assert.Equal(new[] { 4321, 1, 0, 1 }, new[] { bs.ReadInt(), bs.ReadInt(), bs.ReadInt(), bs.ReadInt() });

                    // A monster headshot goes on its own id, not the plain kill's (which carries a mode).
                    new NetSendTaskHeadShotMonsterCount(5, 9);
                    pack = ReadFrame(ns);
                    Assert.Equal(UnityNetwork.MessageIdentifiers.NET_SEND_HEAD_SHOT_MONSTER_COUNT, pack.GetIdentifier());
                    bs = new NetBitStream();
                    bs.BeginRead(pack);
                    Assert.Equal(4321, bs.ReadInt());
                    Assert.Equal(5, bs.ReadInt());
                    Assert.Equal(9, bs.ReadInt());
                }
            }
            finally
            {
                // Runs even when an assert fails, so the shared client socket and the listener are
                // released.
                PhotonTool.clinet.Close();
                listener.Stop();
            }
        }
    }
}
