using System.IO;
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
            w.Write((ushort)(4 + body.Length));
            w.Write(id);
            w.Write(body);
            return ms.ToArray();
        }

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
            n.CopyTo(name, 0);
            w.Write(name);
            byte[] t = Encoding.UTF8.GetBytes(text);
            w.Write((ushort)t.Length);
            w.Write(t);
            return ms.ToArray();
        }

        [Fact]
        public void PublicChatFrameArrivesOnTheBusUnderItsListenersKey()
        {
            EngineHost.Reset();
            string key = ((ushort)NetEvent.NOT_PUBLIC_CHAT).ToString();
            BroadcastMsg.Instance.AddListener<MsgBase>(key, OnPublicChat);
            try
            {
                // MsgSender is drained by GameRunningData's per-frame loop.
                new GameObject("GameRunningData").AddComponent<GameRunningData>();

                byte[] frame = Frame(7688, PublicChatBody(42, 3, 17, 2, 900, "Ann", "hello"));
                CSStream stream = new CSStream();
                stream.Write(frame, 0, frame.Length);
                new TcpReceive().OnReceiveSocketFinish(stream);

                Assert.Null(got);
                EngineHost.RunUntil(() => got != null, 10);

                Assert.NotNull(got);
                Assert.Equal((ushort)7688, got.MsgType);
                Assert.Equal(42, got.UserId);
                Assert.Equal(3, got.icon);
                Assert.Equal(17, got.MemberLevel);
                Assert.Equal(2, got.VipLevel);
                Assert.Equal(900, got.MemberStrength);
                Assert.Equal("Ann", got.MemberNickName.TrimEnd('\0'));
                Assert.Equal("hello", got.MemberContent);
                Assert.Equal(0, stream.Length);
            }
            finally
            {
                BroadcastMsg.Instance.ReleaseListener<MsgBase>(key, OnPublicChat);
                EngineHost.Reset();
            }
        }
    }
}
