/*
 * Decodes the e-sports battle leaderboard. The receiver reads the message id and skips four header
 * ints. MsgESBattleRank then reads the player's own rank and score, followed by a ushort-counted
 * list of entries that it turns into ESBattleRankItem objects. After that the receiver calls Send.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[电子竞技战斗排行榜] </summary>
public class NetReceiveESBattleRank
{
    private NetPacket pack;
    public NetReceiveESBattleRank(NetPacket pack)
    {
        this.pack = pack;
		NetBitStream bs = new NetBitStream();
		bs.BeginRead(pack);
		ushort msgType = 0;
		bs.TOID(out msgType);

        int m_GameID = bs.ReadInt();
        int m_iPlayerIDNow = bs.ReadInt();
        int p_iRankNow = bs.ReadInt();
        int m_IRankType = bs.ReadInt();

        MsgESBattleRank msg = new MsgESBattleRank(bs, msgType);
        msg.Send();
    }
}

public class MsgESBattleRank : MsgBase
{
    public int MyRank;
    public int MyScore;
    public int TotalRank;
    public ESBattleRankItem[] Ranks;

    private NetBitStream bs;
    private ushort msgid;

    public MsgESBattleRank(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        MyRank = bs.ReadInt();
        MyScore = bs.ReadInt();

        // Each entry on the wire is id and icon ints, four single bytes, a 32-char name, then
        // skin, country and score ints. For num 3, the loop consumes three such blocks in that
        // order.
        int num = bs.ReadUShort();
        Ranks = new ESBattleRankItem[num];
        for (int i = 0; i < num; i++)
        {
            int id = bs.ReadInt();
            int icon = bs.ReadInt();
            int level = bs.ReadByte();
            int vipLevel = bs.ReadByte();
            int kingLv = bs.ReadByte();
            int rank = bs.ReadByte();
            string name = string.Empty;
            bs.ReadCharArray(out name, 32);

            // The read order is skin, country, score, which differs from the field order in
            // ESBattleRankItem, so keep this sequence when changing either.
            int skin = bs.ReadInt();
            int country = bs.ReadInt();
            int score = bs.ReadInt();

            ESBattleRankItem item = new ESBattleRankItem();
            item.id = id;
            item.icon = icon;
            item.level = level;
            item.viplevel = vipLevel;
            // The item rank is set from the rank byte; the king-level byte is not stored.
            item.rank = rank;
            item.name = name;
            item.score = score;
            item.skin = skin;
            item.country = country;
            Ranks[i] = item;
        }
    }
}

public class ESBattleRankItem
{
    public int id;
    public int icon;
    public int level;
    public int viplevel;
    public int rank;
    public int score;
    public string name;
    public int skin;
    public int country;
}
