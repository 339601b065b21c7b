/*
 * Decodes guild list replies for recommendation and search, plus the reply to a guild search
 * request. Each receive class reads the message id and constructs a message whose constructor
 * parses the rest and queues itself with MsgSender. The recommend and search lists share one
 * layout: a count, a short, then for each guild six ints, a length-prefixed name, a
 * length-prefixed statement and three ints.
 */
using CS.Net;

/// <summary>
/// 联盟(推荐，搜索 合用）
/// </summary>
public class NetReceiveGuildRecommend
{
    public NetReceiveGuildRecommend(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgGuildRecommend msg = new MsgGuildRecommend(bitStream, msgId);
    }
}
public class MsgGuildRecommend : MsgBase
{
    public int GuildCount;
    public GuildData[] guilds;
    public MsgGuildRecommend(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        GuildCount = bs.ReadInt();
        int length = bs.ReadShort();
        // The array is sized from the count, so a count of 0 gives an empty array and reads no
        // entries; each entry must be read in full before the next one starts.
        guilds = new GuildData[GuildCount];
        for (int i = 0; i < GuildCount; i++)
        {
            GuildData data = new GuildData();
            data.GuildId = bs.ReadInt();
            data.Level = bs.ReadInt();
            data.IconId = bs.ReadInt();
            // The join permission and join restriction ints are cast directly to the ProxyGuild
            // enum types.
            data.JoinAble = (ProxyGuild.GuildJoinAble)bs.ReadInt();
            data.JoinTerm = (ProxyGuild.GuildJoinTerm)bs.ReadInt();
            data.JoinValue = bs.ReadInt();

            short len = bs.ReadShort();
            // Each string is prefixed by a short that is cast to ushort for the read; for example,
            // a prefix of 12 reads a 12-wide name.
            data.Name = bs.ReadFixLengthString((ushort)len);
            short statementCount = bs.ReadShort();
            data.StateMent = bs.ReadFixLengthString((ushort)statementCount);
            data.TeamExp = bs.ReadInt();
            data.CurrentCount = bs.ReadInt();
            data.MaxCount = bs.ReadInt();
            guilds[i] = data;
        }
        MsgSender.Instance.AddMsg(this);
    }
}
public class NetReceiveGuildSearch
{
    public NetReceiveGuildSearch(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgGuildSearch msg = new MsgGuildSearch(bitStream, msgId);
    }
}
public class MsgGuildSearch : MsgBase
{
    public int GuildCount;

    public GuildData[] guilds;
    public MsgGuildSearch(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        GuildCount = bs.ReadInt();
        short dataLength = bs.ReadShort();
        // This parse repeats the recommend layout field for field, so any change to the layout has
        // to be made in both places.
        guilds = new GuildData[GuildCount];
        for (int i = 0; i < GuildCount; i++)
        {
            GuildData data = new GuildData();
            data.GuildId = bs.ReadInt();
            data.Level = bs.ReadInt();
            data.IconId = bs.ReadInt();
            data.JoinAble = (ProxyGuild.GuildJoinAble)bs.ReadInt();
            data.JoinTerm = (ProxyGuild.GuildJoinTerm)bs.ReadInt();
            data.JoinValue = bs.ReadInt();

            short len = bs.ReadShort();
            data.Name = bs.ReadFixLengthString((ushort)len);
            short statementCount = bs.ReadShort();
            data.StateMent = bs.ReadFixLengthString((ushort)statementCount);
            data.TeamExp = bs.ReadInt();
            data.CurrentCount = bs.ReadInt();
            data.MaxCount = bs.ReadInt();
            guilds[i] = data;
        }
        MsgSender.Instance.AddMsg(this);
    }
}
/// <summary>
/// 接收联盟搜索结果
/// </summary>
public class NetSendGuildSearchResult
{
    public NetSendGuildSearchResult(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgGuildSearchResult msg = new MsgGuildSearchResult(bitStream, msgId);
    }
}
/// <summary>
/// This message is passed to MsgSender when it is constructed.
/// </summary>
public class MsgGuildSearchResult : MsgBase
{
    public int Player;
    public int State;
    public string GuildName;
    public MsgGuildSearchResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        Player = bs.ReadInt();
        State = bs.ReadInt();
        // The guild name here has a fixed width of 32, unlike the length-prefixed names in the
        // list messages.
        GuildName = bs.ReadFixLengthString(32);
        MsgSender.Instance.AddMsg(this);
    }
}
