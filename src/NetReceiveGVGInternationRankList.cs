/*
 * NetReceiveGVGInternationRankList hands the stream to MsgGVGInternationRankList, which builds the
 * international GvG guild ranking. After the player id and a ushort entry count, each entry gives
 * a score, one skipped int, a 32-char name, country, icon, level and an in-guild flag. Ranks are
 * not sent but come from position. The finished list is registered with ProxyRankList under the
 * international GvG match type, and then the message is queued on MsgSender.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveGVGInternationRankList
{
    public NetReceiveGVGInternationRankList(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGVGInternationRankList msg = new MsgGVGInternationRankList(bs, msgid);

    }

}

public class MsgGVGInternationRankList : MsgBase
{
    public int playerId;
    public int GuildId;
    public ushort RankCount;
    public List<DataRank> ListData;

    public MsgGVGInternationRankList(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        // GuildId is not on the wire for this packet, so it is always 0.
        GuildId = 0;
        RankCount = bs.ReadUShort();
        ListData = new List<DataRank>();

        // With a count of 0 the list stays empty, but it is still passed to SetRankList below.
        if (RankCount > 0)
        {
            for (int i = 0; i < RankCount; i++)
            {
                DataRank rankData = new DataRank();

                rankData.IsGuildData = true;
                // Rank is the 1-based position, e.g. the third entry read gets rank 3.
                rankData.rank = (i + 1);
                rankData.Score = bs.ReadInt();
                // This int is read and dropped so that the name after it lines up.
                bs.ReadInt();
                rankData.teamId = 0;
                rankData.level = 1;
                rankData.cohorts = 0;
                rankData.playerNum = 0;
                rankData.name = bs.ReadFixLengthString(32);
                rankData.country = bs.ReadInt();
                rankData.icon = bs.ReadInt();

                rankData.level = bs.ReadInt();


                //是否在公会
                int isInGuild = bs.ReadInt();

                // Only a flag of 1 gives the entry the player's own guild id as teamId, and every
                // other value leaves it at 0.
                if (isInGuild == 1)
                {
                    rankData.teamId = ProxyGuild.Instance.MyGuildData.GuildId;
                }

                // Each entry is tagged GUILD_INTERNATION, even though the list itself is
                // registered with the GUILD score type.
                rankData.ScoreType = E_RANKSCORETYPE.GUILD_INTERNATION;

                ListData.Add(rankData);
            }
        }

        ProxyRankList.Instance.SetRankList(ListData, E_RANKTYPE.GUILD, E_RANKMODETYPE.GUILD, E_RANKMATCHTYPE.GUILD_GVG_INTERNATION, E_RANKSCORETYPE.GUILD);

        MsgSender.Instance.AddMsg(this);

    }

}
