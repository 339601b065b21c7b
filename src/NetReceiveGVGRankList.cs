/*
 * NetReceiveGVGRankList hands the stream to MsgGVGRankList, which builds the GvG guild ranking.
 * After the player id, guild id and a ushort count, each entry reads team id, level, cohorts,
 * player count, icon, a 32-char name, score, two skipped ints, country and skin. Ranks come from
 * position and every entry is tagged GUILD. The list is registered with ProxyRankList under the
 * GvG match type before the message is queued.
 */
using CS.Net;
using System.Collections.Generic;

public class NetReceiveGVGRankList
{
    public NetReceiveGVGRankList(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGVGRankList msg = new MsgGVGRankList(bs, msgid);

    }

}

public class MsgGVGRankList : MsgBase
{
    public int playerId;
    public int GuildId;
    public ushort RankCount;
    public List<DataRank> ListData;

    public MsgGVGRankList(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        GuildId = bs.ReadInt();
        RankCount = bs.ReadUShort();
        ListData = new List<DataRank>();

        // A count of 0 leaves the list empty, and the empty list is still passed to SetRankList.
        if (RankCount > 0)
        {
            for (int i = 0; i < RankCount; i++)
            {
                DataRank rankData = new DataRank();

                rankData.IsGuildData = true;
                // Rank is position plus one, so the first entry read is rank 1.
                rankData.rank = (i + 1);
                rankData.teamId = bs.ReadInt();
                rankData.level = bs.ReadInt();
                rankData.cohorts = bs.ReadInt();
                rankData.playerNum = bs.ReadInt();
                rankData.icon = bs.ReadInt();
                rankData.name = bs.ReadFixLengthString(32);
                rankData.Score = bs.ReadInt();
                // These two ints are read and dropped so that country and skin line up.
                bs.ReadInt();
                bs.ReadInt();
                rankData.country = bs.ReadInt();
                rankData.skin = bs.ReadInt();

                rankData.ScoreType = E_RANKSCORETYPE.GUILD;

                ListData.Add(rankData);
            }
        }

        ProxyRankList.Instance.SetRankList(ListData, E_RANKTYPE.GUILD, E_RANKMODETYPE.GUILD, E_RANKMATCHTYPE.GUILD_GVG, E_RANKSCORETYPE.GUILD);

        MsgSender.Instance.AddMsg(this);

    }

}
