using CS.Net;
using Xunit;

namespace Tests.Guild
{
    public class ProxyGuildTests
    {
        /// <summary>
        /// Builds the packet as the server sends it and hands it to the client's receive side,
        /// as TcpReceive does for message 3004.
        /// </summary>
        static NetPacket TeamDataPacket()
        {
            NetBitStream w = new NetBitStream();
            w.BeginWrite(UnityNetwork.MessageIdentifiers.NET_RECEIVE_TEAM_DATA);
            w.WriteInt(1001);            // UserId
            w.WriteInt(42);              // TeamId
            w.WriteInt(7);               // IconId
            w.WriteInt(3);               // TeamLevel
            w.WriteInt(150);             // TeamExp
            w.WriteInt(300);             // NeedTeamExp
            w.WriteInt(12);              // CurMemberCount
            w.WriteInt(30);              // MaxMemberCount
            w.WriteFixLengthString("Wolves", 32);
            w.WriteFixLengthString("Captain", 32);
            w.WriteInt(1);               // JoinTerm
            w.WriteInt(20);              // JoinValue
            w.WriteInt(0);               // JoinAble
            w.WriteFixLengthString("Hello", 64);
            w.WriteInt(100);             // RenameDiamond
            w.EncodeHeader();
            CSStream stream = new CSStream();
            stream.Write(w.BYTES, 0, w.Length);
            NetPacket packet = new NetPacket();
            packet.Init(stream);
            return packet;
        }

        [Fact]
        public void GuildDataFromTheServerMessageReachesTheReader()
        {
            // The proxy is up before the message comes, as the lobby has it.
            ProxyGuild proxy = ProxyGuild.Instance;
            try
            {
                new NetReceiveTeamData(TeamDataPacket());
                MsgSender.Instance.Update();

                GuildData guild = proxy.MyGuildData;
                Assert.Equal(42, guild.GuildId);
                Assert.Equal(3, guild.Level);
                Assert.Equal(7, guild.IconId);
                Assert.Equal(ProxyGuild.GuildJoinTerm.Level, guild.JoinTerm);
                Assert.Equal(20, guild.JoinValue);
                Assert.Equal(12, guild.CurrentCount);
            }
            finally
            {
                proxy.End();
            }
        }
    }
}
