/*
 * Parses one raid level's full definition. After a discarded error int and ushort, MsgRaidLevel
 * reads a fixed run of ints, eight length-prefixed strings, the player's challenge data and the
 * VIP sweep values. It copies most of these into a new RaidLevelDetails, and the receiver then
 * calls Send on the message.
 */
using CS.Net;
using System;

/// <summary>进入关卡</summary>
class NetReceiveRaidLevel
{
    NetPacket pack;

    public NetReceiveRaidLevel(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        int errorCode = recvMsg.ReadInt();

        // This ushort is consumed and not used, so the level id is read right after it.
        UInt16 tcourseCount = recvMsg.ReadUShort();

        MsgRaidLevel msg = new MsgRaidLevel(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidLevel : MsgBase
{
    NetBitStream bs;
    ushort msgid;
    public RaidLevelDetails mDetails;
    public int playerChallengeTimes;

    public int playerChallengeTimesMax;

    public int priceByChallengeTimesNext;

    public MsgRaidLevel(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;

        this.msgid = msgid;

        // Every local below is read strictly in wire order, and the assignments come later.
        // Reordering any read moves every following value.
        int id = bs.ReadInt();
        int uiid = bs.ReadInt();
        int chapterid = bs.ReadInt();
        int hardid = bs.ReadInt();
        int beforeid = bs.ReadInt();
        int exp = bs.ReadInt();
        int gold = bs.ReadInt();
        int minman = bs.ReadInt();
        int maxman = bs.ReadInt();
        int goodid = bs.ReadInt();
        int goodnum = bs.ReadInt();
        // The two reserved ints are read only to advance the stream and are never stored.
        int reserved0 = bs.ReadInt();
        int scoretime0 = bs.ReadInt();
        int scoretime1 = bs.ReadInt();
        int scoretime2 = bs.ReadInt();
        int scoretime3 = bs.ReadInt();
        int scoretime4 = bs.ReadInt();
        int mopuptype = bs.ReadInt();
        int mopup_1 = bs.ReadInt();
        int mopup_2 = bs.ReadInt();
        int mopup_3 = bs.ReadInt();
        int mopup_4 = bs.ReadInt();
        int mopup_5 = bs.ReadInt();
        int raidtype = bs.ReadInt();
        int reserved1 = bs.ReadInt();
        int fighting = bs.ReadInt();
        int openreward_maxnum = bs.ReadInt();
        // Each string is a ushort length followed by ReadFixLengthString of that length. A length
        // of 5 followed by 5 units of text gives goodsstr, and the name length is read next.
        ushort goodsstrLenth = bs.ReadUShort();
        string goodsstr = bs.ReadFixLengthString(goodsstrLenth);
        ushort nameLenth = bs.ReadUShort();
        string name = bs.ReadFixLengthString(nameLenth);
        ushort descLenth = bs.ReadUShort();
        string desc = bs.ReadFixLengthString(descLenth);
        ushort bgnameLenth = bs.ReadUShort();
        string bgname = bs.ReadFixLengthString(bgnameLenth);
        ushort loadbgLenth = bs.ReadUShort();
        string loadbg = bs.ReadFixLengthString(loadbgLenth);
        ushort sbgnameLenth = bs.ReadUShort();
        string sbgname = bs.ReadFixLengthString(sbgnameLenth);
        ushort boss_iconLenth = bs.ReadUShort();
        string boss_icon = bs.ReadFixLengthString(boss_iconLenth);
        ushort boss_descLenth = bs.ReadUShort();
        string boss_desc = bs.ReadFixLengthString(boss_descLenth);

        // These three values stay on the message itself and are not copied into mDetails.
        playerChallengeTimes = bs.ReadInt();
        playerChallengeTimesMax = bs.ReadInt();
        priceByChallengeTimesNext = bs.ReadInt();

        // MopupCount and the five VIP sweep values follow the challenge data on the wire, but they
        // are stored in mDetails.
        int MopupCount = bs.ReadInt();
        int mopup_1_vip = bs.ReadInt();
        int mopup_2_vip = bs.ReadInt();
        int mopup_3_vip = bs.ReadInt();
        int mopup_4_vip = bs.ReadInt();
        int mopup_5_vip = bs.ReadInt();

        // mDetails is created only after every read succeeds.
        this.mDetails = new RaidLevelDetails();
        mDetails.id = id;
        mDetails.uiid = uiid;
        mDetails.chapterid = chapterid;
        mDetails.hardid = hardid;
        mDetails.beforeid = beforeid;
        mDetails.exp = exp;
        mDetails.gold = gold;
        mDetails.minman = minman;
        mDetails.maxman = maxman;
        mDetails.goodid = goodid;
        mDetails.goodnum = goodnum;
        mDetails.scoretime0 = scoretime0;
        mDetails.scoretime1 = scoretime1;
        mDetails.scoretime2 = scoretime2;
        mDetails.scoretime3 = scoretime3;
        mDetails.scoretime4 = scoretime4;
        mDetails.mopuptype = mopuptype;
        mDetails.mopup_1 = mopup_1;
        mDetails.mopup_2 = mopup_2;
        mDetails.mopup_3 = mopup_3;
        mDetails.mopup_4 = mopup_4;
        mDetails.mopup_5 = mopup_5;
        mDetails.mopup_1_vip = mopup_1_vip;
        mDetails.mopup_2_vip = mopup_2_vip;
        mDetails.mopup_3_vip = mopup_3_vip;
        mDetails.mopup_4_vip = mopup_4_vip;
        mDetails.mopup_5_vip = mopup_5_vip;
        mDetails.raidtype = raidtype;
        mDetails.MopupCount = MopupCount;
        mDetails.openreward_maxnum = openreward_maxnum;
        mDetails.fighting = fighting;
        mDetails.goodsstr = goodsstr;
        mDetails.name = name;
        mDetails.desc = desc;
        mDetails.bgname = bgname;
        mDetails.loadbg = loadbg;
        mDetails.sbgname = sbgname;
        mDetails.boss_icon = boss_icon;
        mDetails.boss_desc = boss_desc;
    }
}
