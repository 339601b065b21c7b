/*
 * Decodes guild packets from the server into queued messages and builds one outgoing guild rename
 * request. Most receivers follow one path: a wrapper opens a NetBitStream on the packet, reads the
 * message id with TOID, and passes the stream to a message constructor. That constructor reads its
 * fields in fixed wire order and queues itself with MsgSender.Instance.AddMsg. Several setting
 * results share PlayerId and State through MsgGuildSaveSettingResult, and each subclass fills
 * those fields itself. The rename-result handler queues nothing and shows localized text through
 * InfoQueue instead. The new-name and active-rank messages also write into ProxyGuild.Instance
 * before queueing.
 */
using UnityEngine;
using CS.Net;

public class NetRceceiveGuildAble
{
    public NetRceceiveGuildAble(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        // TOID runs before any field read in every wrapper, so the message constructor starts
        // reading at the first body field.
        bs.TOID(out id);
        // Creating the message is the whole effect: its constructor reads the body and queues
        // itself, and the local is not used afterwards.
        MsgGuildJoinAble msg = new MsgGuildJoinAble(bs,id);
    }
}

/// <summary>
/// Join-ability setting for one guild, read as two ints: GuildId, then JoinAble.
/// </summary>
public class MsgGuildJoinAble : MsgBase
{
    public int GuildId;
    public int JoinAble;

    public MsgGuildJoinAble(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        GuildId = bs.ReadInt();
        JoinAble = bs.ReadInt();
        // AddMsg is called only after every field is read, so the queued object is already fully
        // filled.
        MsgSender.Instance.AddMsg(this);
    }
}

public class NetRceceiveGuildAbleResult
{
    public NetRceceiveGuildAbleResult(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildJoinAbleResult msg = new MsgGuildJoinAbleResult(bs, id);
    }
}



/// <summary>
/// Result of a join-ability change: the shared PlayerId and State, followed by the new JoinAble
/// value as the third int.
/// </summary>
public class MsgGuildJoinAbleResult : MsgGuildSaveSettingResult
{
    public int JoinAble;

    public MsgGuildJoinAbleResult(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The base constructor reads nothing, so this subclass reads the inherited PlayerId and
        // State itself, before its own field.
        PlayerId = bs.ReadInt();
        State = bs.ReadInt();
        JoinAble = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}



/// <summary>
/// Common base for guild setting results. It holds PlayerId and State but leaves reading them to
/// each subclass, whose own fields follow these two ints on the wire.
/// </summary>
public class MsgGuildSaveSettingResult : MsgBase
{

    public int PlayerId;
    public int State;

    public MsgGuildSaveSettingResult(ushort msgid)
        : base(msgid)
    { }
}

/// <summary>
/// Rename-result handler that builds no message object. It reads PlayerId and State and shows a
/// localized notice through InfoQueue.
/// </summary>
public class NetRceceiveGuildReName
{
    public NetRceceiveGuildReName(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        int PlayerId = bs.ReadInt();
        int State = bs.ReadInt();
        // State selects the text key: 0 is success, and 2 through 5 each map to their own key. Any
        // other value, 1 included, shows nothing. Example: State 4 enqueues the text for the
        // diamond key.
        switch (State)
        {
            case 0:
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGUILD_AGREE_MEMBER_SUCCESS")); break;
            case 2:
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGUILD_AGREE_MEMBER_NOIN_FT")); break;
            case 3:
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGUILD_AGREE_MEMBER_QUANXIAN")); break;
            case 4:
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGUILD_EXPAND_MEMBER_NO_ENOUGH_DIAMOND")); break;
            case 5:
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINGUILD_CREATE_TEAM_NICKNAME_EXIST")); break;
        }

    }
}

public class NetRceceiveGuildNewName
{
	public NetRceceiveGuildNewName(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildGuildNewName msg = new MsgGuildGuildNewName(bs, id);
    }
}

/// <summary>
/// Carries the guild's new name. Besides queueing itself, it writes the name into
/// ProxyGuild.Instance.MyGuildData.
/// </summary>
public class MsgGuildGuildNewName : MsgBase
{
    public MsgGuildGuildNewName(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // An int precedes the name on the wire and has to be read to reach the string.
        int length = bs.ReadInt();
		string name = bs.ReadString();
		// The cached guild data is updated before AddMsg, so anything reacting to the queued
		// message already sees the new name.
		ProxyGuild.Instance.MyGuildData.Name = name;
		MsgSender.Instance.AddMsg(this);
    }
}

/// <summary>
/// Builds and sends the rename request: the local player's id from GameProData, then the name.
/// </summary>
public class NetSendGuildReName
{
    public NetSendGuildReName(string name)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqMsgGuildRename);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        // Uses WriteString, not the fixed-width write that NetSendCreateTeam uses for the team
        // name.
        bs.WriteString(name);
        // EncodeHeader comes after the last field write and before Send, the same order every
        // sender in these files keeps.
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}


public class NetRceceiveGuildTerm
{
    public NetRceceiveGuildTerm(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildTerm msg = new MsgGuildTerm(bs, id);
    }
}

/// <summary>
/// Joining requirement for a guild, read as three ints in order: GuildId, JoinTerm, JoinValue.
/// </summary>
public class MsgGuildTerm : MsgBase
{
    public int GuildId;
    public int JoinTerm;
    public int JoinValue;

    public MsgGuildTerm(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        GuildId = bs.ReadInt();
        JoinTerm = bs.ReadInt();
        JoinValue = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}



public class NetRceceiveGuildTermResult
{
    public NetRceceiveGuildTermResult(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildTermResult msg = new MsgGuildTermResult(bs, id);
    }
}

/// <summary>
/// Result of a join-requirement change: the shared PlayerId and State, then the new JoinTerm and
/// JoinValue.
/// </summary>
public class MsgGuildTermResult : MsgGuildSaveSettingResult
{
    public int JoinTerm;
    public int JoinValue;

    public MsgGuildTermResult(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        State = bs.ReadInt();
        JoinTerm = bs.ReadInt();
        JoinValue = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}



public class NetReceiveGuildActiveRank
{
    public NetReceiveGuildActiveRank(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildActiveRank msg = new MsgGuildActiveRank(bs, id);
    }
}
/// <summary>
/// 接收军团列表
/// </summary>
public class MsgGuildActiveRank : MsgBase
{

    /// <summary>
    /// Built by the constructor in wire order, one GuildData per entry.
    /// </summary>
    public System.Collections.Generic.List<GuildData> GuildList;

    public MsgGuildActiveRank(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    { 
        // A leading int is read and dropped to advance the stream.
        bs.ReadInt();
        // count is stored as the server-wide guild total, while len drives the loop. Example:
        // count 120 with len 10 sets ServerGuildCount to 120 and yields a 10-entry GuildList.
        int count = bs.ReadInt();
        ProxyGuild.Instance.ServerGuildCount = count;
        GuildList = new System.Collections.Generic.List<GuildData>();
        int len = bs.ReadInt();
        // A short after len is read and dropped before the first entry.
        bs.ReadShort();


        for (int i = 0; i < len; i++)
        {

            GuildData data = new GuildData();

            data.GuildId = bs.ReadInt();
            data.Level = bs.ReadInt();
            data.IconId = bs.ReadInt();
            // JoinAble and JoinTerm are cast straight from ints to ProxyGuild enums. A C# enum
            // cast does not check that the value is a defined member.
            data.JoinAble = (ProxyGuild.GuildJoinAble)bs.ReadInt();
            data.JoinTerm = (ProxyGuild.GuildJoinTerm)bs.ReadInt();
            data.JoinValue = bs.ReadInt();
            // Name and statement each carry a short length prefix, cast to ushort before
            // ReadFixLengthString. A negative short becomes a large width, e.g. -1 becomes 65535.
            ushort nameLen = (ushort)bs.ReadShort();
            data.Name = bs.ReadFixLengthString(nameLen);
            ushort stateMentLen = (ushort)bs.ReadShort();
            data.StateMent = bs.ReadFixLengthString(stateMentLen);
            data.TeamExp = bs.ReadInt();
            data.CurrentCount = bs.ReadInt();
            data.MaxCount = bs.ReadInt();

            GuildList.Add(data);

        }
        MsgSender.Instance.AddMsg(this);
    }

}

public class NetReceiveGuildActiveRankResult
{
    public NetReceiveGuildActiveRankResult(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildActiveRankResult msg = new MsgGuildActiveRankResult(bs, id);
    }
}

/// <summary>
/// Active-rank result with only PlayerId and State. Unlike the setting results, it reads them
/// itself and does not derive from MsgGuildSaveSettingResult.
/// </summary>
public class MsgGuildActiveRankResult : MsgBase
{
    public int PlayerId;
    public int State;

    public MsgGuildActiveRankResult(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        State = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}



public class NetReceiveGuildIcon
{
    public NetReceiveGuildIcon(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildIcon msg = new MsgGuildIcon(bs, id);
    }
}

/// <summary>
/// New icon for a guild, read as GuildId then IconId.
/// </summary>
public class MsgGuildIcon : MsgBase
{
    public int GuildId;
    public int IconId;

    public MsgGuildIcon(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        GuildId = bs.ReadInt();
        IconId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}



public class NetReceiveGuildIconResult
{
    public NetReceiveGuildIconResult(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildIconResult msg = new MsgGuildIconResult(bs, id);
    }
}

/// <summary>
/// Result of an icon change: the shared PlayerId and State, then the IconId that was set.
/// </summary>
public class MsgGuildIconResult : MsgGuildSaveSettingResult
{
    public int IconId;

    public MsgGuildIconResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        State = bs.ReadInt();
        IconId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveGuildIconLock
{
	public NetReceiveGuildIconLock(NetPacket package)
	{
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(package);
		ushort id;
        bs.TOID(out id);
        MsgGuildIconLock msg = new MsgGuildIconLock(bs, id);
	}
}

/// <summary>
/// 军团头像锁定信息
/// </summary>
public class MsgGuildIconLock : MsgBase
{
    /// <summary>
    /// Id of the user the lock list belongs to, read first.
    /// </summary>
    public int UserId;
	public GuildIconLock[] guildicons;

    public MsgGuildIconLock(NetBitStream bs, ushort msgid)
        : base(msgid)
    {

        UserId = bs.ReadInt();
		int result = bs.ReadInt();
		// The entry count is a short that sizes the array. A count of 0 gives an empty array, and
		// no entries are read.
		short length =bs.ReadShort();
		guildicons = new GuildIconLock[length];
		for(int i1 = 0; i1 < length;i1 ++)
		{
			GuildIconLock guildicon = new GuildIconLock();
			// Each entry is five ints in fixed order: icon id, lock value, then the three
			// parameters.
			guildicon.GuildIconId = bs.ReadInt();
			guildicon.Lock = bs.ReadInt();
			guildicon.parameter1 = bs.ReadInt();
			guildicon.parameter2 = bs.ReadInt();
			guildicon.parameter3 = bs.ReadInt();
			
			guildicons[i1] = guildicon;
		}
        MsgSender.Instance.AddMsg(this);
    }
}

/// <summary>
/// Plain holder for one icon-lock entry, filled only by MsgGuildIconLock.
/// </summary>
public class GuildIconLock
{
    public int GuildIconId;
	public int Lock;
	public int parameter1;
	public int parameter2;
	public int parameter3;
}


public class NetReceiveGuildLogBook
{
    public NetReceiveGuildLogBook(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildLogBook msg = new MsgGuildLogBook(bs, id);
    }
}

/// <summary>
/// 接收军团日志
/// </summary>
public class MsgGuildLogBook : MsgBase
{
    /// <summary>
    /// Entry count read from the stream, kept on the message after the loop.
    /// </summary>
    public ushort length;
    public System.Collections.Generic.List<GuildLogBook> LogBookList = new System.Collections.Generic.List<GuildLogBook>();

    public MsgGuildLogBook(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {

        // A leading int is read and dropped before the entry count.
        bs.ReadInt();
        length = bs.ReadUShort();
        LogBookList.Clear();
        for (int i = 0; i < length; i++)
        {
            GuildLogBook log;
            log = new GuildLogBook();
            log.Id = bs.ReadInt();
            log.GuildId = bs.ReadInt();
            log.LogId = bs.ReadInt();
            // Time stays a raw int here, unlike LastTime on member rows, which is converted to a
            // DateTime.
            log.Time = bs.ReadInt();
            log.PlayerAId = bs.ReadInt();
            // Both player names are fixed 32-width strings. Each goes through
            // GameStaticData.GetNormalName before it is stored.
            log.PlayerAName = bs.ReadFixLengthString(32);
            log.PlayerAName = GameStaticData.GetNormalName(log.PlayerAName);
            log.PlayerBId = bs.ReadInt();
            log.PlayerBName = bs.ReadFixLengthString(32);
            log.PlayerBName = GameStaticData.GetNormalName(log.PlayerBName);
            log.Param = bs.ReadInt();

            LogBookList.Add(log);
        }

        MsgSender.Instance.AddMsg(this);
    }
}

public class NetReceiveGuildPropaganda
{
    public NetReceiveGuildPropaganda(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgGuildPropaganda msg = new MsgGuildPropaganda(bs, id);
    }
}


/// <summary>
/// A player's recruiting post: five ints, a fixed 32-width nickname, then a length-prefixed
/// declaration string.
/// </summary>
public class MsgGuildPropaganda : MsgBase
{

    public int PlayerId; //玩家Id
    public int Icon;     //头像Id
    public int Level;    //等级
    public int VipLevel; //VIP等级
    public int FightData;//战力
    public string NickName;//昵称
    public string Char; //宣言
    public MsgGuildPropaganda(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        Icon = bs.ReadInt();
        Level = bs.ReadInt();
        VipLevel = bs.ReadInt();
        FightData = bs.ReadInt();
        NickName = bs.ReadFixLengthString(32);
        // The declaration length is a short, cast to ushort and passed as the width to
        // ReadFixLengthString.
        ushort strLen = (ushort)bs.ReadShort();
        Char = bs.ReadFixLengthString(strLen);

        MsgSender.Instance.AddMsg(this);
    }
}
