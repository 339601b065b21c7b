/*
 * Decodes four leaderboard replies into DataRank entries for ProxyRankList. Each constructor reads
 * a header that picks the score type, then builds the local player's entry from GameProData plus
 * the rank, total and score sent by the server, and hands it to NetReceivePlayerRank. It then
 * reads a count and that many fixed-layout rows, numbered by their position, which go to
 * NetReceiveRankList. The consume, grid and sports replies share one row layout and map their
 * score type from small integer codes. The day reply casts the score type straight to the enum and
 * uses a different row layout.
 */
using UnityEngine;
using System.Collections.Generic;
using CS.Net;


/// <summary>
/// 请求消费榜（本周及本月）相关
/// </summary>
public class NetReceiveRankListConsume
{
    /// <summary>
    /// Consume ranking reply, filed under E_RANKTYPE.CONSUME with no mode type and all match types.
    /// </summary>
    public NetReceiveRankListConsume(NetPacket pack)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);

        // Read only to move the stream forward; the local entry takes its id from GameProData.
        int playerID = bs.ReadInt();//玩家编号
        int ScoreType = bs.ReadInt();
        // Codes 1, 2 and 3 map to week consume, month consume and super weapon; any other value
        // leaves DEFAULT.
        E_RANKSCORETYPE scoretype = E_RANKSCORETYPE.DEFAULT;
        if (ScoreType == 1)
        {
            scoretype = E_RANKSCORETYPE.WEEK_CONSUME;
        }
        else if (ScoreType == 2)
        {
            scoretype = E_RANKSCORETYPE.MONTH_CONSUME;
        }
        else if (ScoreType == 3)
        {
            scoretype = E_RANKSCORETYPE.SUPERWEAPON;
        }

        DataRank current = new DataRank();
        current.id = GameProData.Inst().player.me.playerID;
        // Wire order for the local player is rank, then the total number of ranked players, then
        // score.
        int rank = bs.ReadInt();
        int total = bs.ReadInt();
        int score = bs.ReadInt();

        // Ranks up to 100 are shown as numbers. Beyond that, StrRank also gets the rank as a
        // percentage of total, rounded to a whole number: rank 250 of 1000 gives "25", and rank
        // 101 of 3000 gives "3". A total of 0 divides to infinity instead of throwing, because the
        // division is done in float.
        if (rank <= 100)
        {
            current.rank = rank;
        }
        else
        {
            current.rank = rank;
            float num = ((float)rank) / total;
            num *= 100;
            current.StrRank = num.ToString("F0");
        }
        current.Score = score;
        current.ScoreType = scoretype;
        current.name = GameProData.Inst().player.me.playerName;
        current.level = GameProData.Inst().player.me.level;
        current.skin = GameProData.Inst().player.me.modelId;
        current.country = GameProData.Inst().player.me.CountryFlagId;



        // The local entry is delivered before the rows are read, so ProxyRankList receives it
        // ahead of the list.
        ProxyRankList.Instance.NetReceivePlayerRank(E_RANKTYPE.CONSUME, E_RANKMODETYPE.NONE, E_RANKMATCHTYPE.MODEALL, scoretype, current);

        // The row count is a signed short; a negative value skips the loop and sends an empty
        // list.
        int count = bs.ReadShort();
        List<DataRank> rankListTemp = new List<DataRank>();
        for (int i = 0; i < count; ++i)
        {
            int id = bs.ReadInt();//玩家编号
            int icon = bs.ReadInt();//玩家头像
            int level = bs.ReadByte();//玩家等级
            int vip = bs.ReadByte();//玩家VIP等级
            int vipact = bs.ReadByte();//玩家VIP激活
            int teamId = bs.ReadInt();//公会编号
            int scoreValue = bs.ReadInt();//积分
            // Each name takes a fixed length of 32 in the row, whatever the name's actual length.
            string name = bs.ReadFixLengthString(32);//玩家昵称
            int country = bs.ReadInt();
            int skin = bs.ReadInt();
            DataRank consumeRank = new DataRank();
            // Rank comes from row position, so rows are taken to be in rank order: the third row
            // becomes rank 3.
            consumeRank.rank = i + 1;
            consumeRank.id = id;
            consumeRank.name = name;
            consumeRank.icon = icon;
            consumeRank.level = level;
            // Consume rows carry no alive flag, so every entry is marked not live.
            consumeRank.Live = false;
            consumeRank.teamId = teamId;
            consumeRank.vip = vip;
            // Only the byte value 1 counts as activated; 0 or any other value gives false.
            consumeRank.VipActivation = vipact == 1 ? true : false;
            consumeRank.Score = scoreValue;
            consumeRank.ScoreType = scoretype;
            consumeRank.country = country;
            consumeRank.skin = skin;
            rankListTemp.Add(consumeRank);
        }
        ProxyRankList.Instance.NetReceiveRankList(E_RANKTYPE.CONSUME, E_RANKMODETYPE.NONE, E_RANKMATCHTYPE.MODEALL, scoretype, rankListTemp);
    }
}


/// <summary>
/// 请求排行（今日，季度，赛季）相关
/// </summary>
public class NetReceiveRankListGrid
{
    /// <summary>
    /// Grid ranking reply, filed under E_RANKTYPE.GRID; its row layout matches the consume reply.
    /// </summary>
    public NetReceiveRankListGrid(NetPacket pack)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);
        int playerID = bs.ReadInt();//玩家编号
        int ScoreType = bs.ReadInt();
        E_RANKSCORETYPE scoretype = E_RANKSCORETYPE.DEFAULT;
        // Codes 0, 1 and 2 map to season, previous season and first two seasons, so here 0 is a
        // real type rather than a fallback; other values leave DEFAULT.
        if (ScoreType == 0)
        {
            scoretype = E_RANKSCORETYPE.SEASON;
        }
        else if (ScoreType == 1)
        {
            scoretype = E_RANKSCORETYPE.PRE_SEASON;
        }
        else if (ScoreType == 2)
        {
            scoretype = E_RANKSCORETYPE.FIRSTTWOSEASON;
        }

        // Season time left in seconds sits between the score type and the local rank, so skipping
        // this read would shift every later field.
        int wleftGrade = bs.ReadInt();//赛季剩余时间，单位：秒
        DataRank current = new DataRank();
        current.id = GameProData.Inst().player.me.playerID;
        int rank = bs.ReadInt();
        int total = bs.ReadInt();
        int score = bs.ReadInt();
        if (rank <= 100)
        {
            current.rank = rank;
        }
        else
        {
            current.rank = rank;
            float num = ((float)rank) / total;
            num *= 100;
            current.StrRank = num.ToString("F0");
        }
        current.Score = score;
        current.ScoreType = scoretype;
        current.name = GameProData.Inst().player.me.playerName;
        current.level = GameProData.Inst().player.me.level;
        current.skin = GameProData.Inst().player.me.modelId;
        current.country = GameProData.Inst().player.me.CountryFlagId;



        ProxyRankList.Instance.NetReceivePlayerRank(E_RANKTYPE.GRID, E_RANKMODETYPE.NONE, E_RANKMATCHTYPE.MODEALL, scoretype, current);
        int count = bs.ReadShort();
        List<DataRank> rankListTemp = new List<DataRank>();
        for (int i = 0; i < count; ++i)
        {
            int id = bs.ReadInt();//玩家编号
            int icon = bs.ReadInt();//玩家头像
            int level = bs.ReadByte();//玩家等级
            int vip = bs.ReadByte();//玩家VIP等级
            int vipact = bs.ReadByte();//玩家VIP激活
            int teamId = bs.ReadInt();//公会编号
            int scoreValue = bs.ReadInt();//积分
            string name = bs.ReadFixLengthString(32);//玩家昵称
            int country = bs.ReadInt();
            int skin = bs.ReadInt();
            DataRank gridRank = new DataRank();
            gridRank.rank = i + 1;
            gridRank.id = id;
            gridRank.icon = icon;
            gridRank.name = name;
            gridRank.level = level;
            gridRank.Live = false;
            gridRank.vip = vip;
            gridRank.VipActivation = vipact == 1 ? true : false;
            gridRank.Score = scoreValue;
            gridRank.ScoreType = scoretype;
            gridRank.country = country;
            gridRank.skin = skin;
            rankListTemp.Add(gridRank);
        }
        ProxyRankList.Instance.NetReceiveRankList(E_RANKTYPE.GRID, E_RANKMODETYPE.NONE, E_RANKMATCHTYPE.MODEALL, scoretype, rankListTemp);
    }
}


/// <summary>
/// 请求竞技排行相关....日排行
/// </summary>
public class NetReceiveRankListSports
{
    /// <summary>
    /// Sports ranking reply, filed under E_RANKTYPE.SPORTS, with the same row layout as consume and
    /// grid.
    /// </summary>
    public NetReceiveRankListSports(NetPacket pack)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);
        int playerID = bs.ReadInt();//玩家编号
        int ScoreType = bs.ReadInt();//请求排行类型
        E_RANKSCORETYPE scoretype = E_RANKSCORETYPE.DEFAULT;
        // Codes 1, 2 and 3 map to kills, headshots and kill/death ratio; other values leave
        // DEFAULT.
        if (ScoreType == 1)
        {
            scoretype = E_RANKSCORETYPE.KILL;
        }
        else if (ScoreType == 2)
        {
            scoretype = E_RANKSCORETYPE.HEADSHOT;
        }
        else if (ScoreType == 3)
        {
            scoretype = E_RANKSCORETYPE.KDRATIO;
        }
        DataRank current = new DataRank();
        current.id = GameProData.Inst().player.me.playerID;
        int rank = bs.ReadInt();
        int total = bs.ReadInt();
        int score = bs.ReadInt();
        if (rank <= 100)
        {
            current.rank = rank;
        }
        else
        {
            current.rank = rank;
            float num = ((float)rank) / total;
            num *= 100;
            current.StrRank = num.ToString("F0");
        }
        current.Score = score;
        current.ScoreType = scoretype;
        current.name = GameProData.Inst().player.me.playerName;
        current.level = GameProData.Inst().player.me.level;
        current.skin = GameProData.Inst().player.me.modelId;
        current.country = GameProData.Inst().player.me.CountryFlagId;



        ProxyRankList.Instance.NetReceivePlayerRank(E_RANKTYPE.SPORTS, E_RANKMODETYPE.NONE, E_RANKMATCHTYPE.MODEALL, scoretype, current);
        int count = bs.ReadShort();
        List<DataRank> rankListTemp = new List<DataRank>();
        for (int i = 0; i < count; ++i)
        {
            int id = bs.ReadInt();//玩家编号
            int icon = bs.ReadInt();//玩家头像
            int level = bs.ReadByte();//玩家等级
            int vip = bs.ReadByte();//玩家VIP等级
            int vipact = bs.ReadByte();//玩家VIP激活
            int teamId = bs.ReadInt();//公会编号
            int scoreValue = bs.ReadInt();//积分
            string name = bs.ReadFixLengthString(32);//玩家昵称
            int country = bs.ReadInt();
            int skin = bs.ReadInt();
            DataRank sportsRank = new DataRank();
            sportsRank.rank = i + 1;
            sportsRank.id = id;
            sportsRank.name = name;
            sportsRank.icon = icon;
            sportsRank.level = level;
            sportsRank.Live = false;
            sportsRank.vip = vip;
            sportsRank.VipActivation = vipact == 1 ? true : false;
            sportsRank.Score = scoreValue;
            sportsRank.ScoreType = scoretype;
            sportsRank.country = country;
            sportsRank.skin = skin;
            rankListTemp.Add(sportsRank);
        }
        ProxyRankList.Instance.NetReceiveRankList(E_RANKTYPE.SPORTS, E_RANKMODETYPE.NONE, E_RANKMATCHTYPE.MODEALL, scoretype, rankListTemp);
    }
}


/// <summary>
/// 请求排行相关....周排行
/// </summary>
public class NetReceiveRankListDay
{
    /// <summary>
    /// Day ranking reply, filed under E_RANKTYPE.DAYS with the match type from the packet and the
    /// mode type ProxyRankList is waiting for.
    /// </summary>
    public NetReceiveRankListDay(NetPacket pack)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);
        int playerID = bs.ReadInt();//玩家编号
        int matchType = bs.ReadInt();//赛制类别
        // The int is cast straight to the enum, so this reply carries enum values themselves
        // rather than the small codes the other replies map.
        E_RANKSCORETYPE ScoreType = (E_RANKSCORETYPE)bs.ReadInt();
        // Kill rankings in medium matches are stored as total kills: MEDIUM_MATCH with KILL
        // becomes TOTALKILL, while KILL under any other match type stays KILL.
        if (matchType == (int)E_RANKMATCHTYPE.MEDIUM_MATCH && ScoreType == E_RANKSCORETYPE.KILL)
        {
            ScoreType = E_RANKSCORETYPE.TOTALKILL;
        }
        DataRank current = new DataRank();
        current.id = GameProData.Inst().player.me.playerID;
        int rank = bs.ReadInt();
        int total = bs.ReadInt();

        if (rank <= 100)
        {
            current.rank = rank;
        }
        else
        {
            current.rank = rank;
            float num = ((float)rank) / total;
            num *= 100;
            current.StrRank = num.ToString("F0");
        }

        // Score still follows rank and total in the stream, the same order as in the other
        // replies, even though it is read after the percentage step.
        int score = bs.ReadInt();
        current.Score = score;
        current.ScoreType = ScoreType;

        current.name = GameProData.Inst().player.me.playerName;
        current.level = GameProData.Inst().player.me.level;
        current.skin = GameProData.Inst().player.me.modelId;
        current.country = GameProData.Inst().player.me.CountryFlagId;



        // The mode type is taken from ProxyRankList.Instance.WaitNetModeType at this moment, not
        // from the packet.
        ProxyRankList.Instance.NetReceivePlayerRank(E_RANKTYPE.DAYS, ProxyRankList.Instance.WaitNetModeType, (E_RANKMATCHTYPE)matchType, ScoreType, current);
        int count = bs.ReadShort();
        List<DataRank> rankListTemp = new List<DataRank>();
        for (int i = 0; i < count; ++i)
        {
            // Day rows differ from the other three layouts: the name follows the id, a live byte
            // comes after the level, and there is no team id.
            int id = bs.ReadInt();//玩家编号
            string name = bs.ReadFixLengthString(32);//玩家昵称
            int icon = bs.ReadInt();//玩家头像
            int level = bs.ReadByte();//玩家等级
            int live = bs.ReadByte();//玩家存活
            int vip = bs.ReadByte();//玩家VIP等级
            int vipact = bs.ReadByte();//玩家VIP激活
            int scoreValue = bs.ReadInt();//积分
            int country = bs.ReadInt();
            int skin = bs.ReadInt();
            DataRank dayRank = new DataRank();
            dayRank.rank = i + 1;
            dayRank.id = id;
            dayRank.name = name;
            dayRank.icon = icon;
            dayRank.level = level;
            // Only the byte value 1 means alive; this is the only reply whose rows set Live from
            // data.
            dayRank.Live = live == 1 ? true : false;
            dayRank.vip = vip;
            dayRank.VipActivation = vipact == 1 ? true : false;
            dayRank.Score = scoreValue;
            dayRank.ScoreType = ScoreType;
            dayRank.country = country;
            dayRank.skin = skin;
            rankListTemp.Add(dayRank);
        }
        ProxyRankList.Instance.NetReceiveRankList(E_RANKTYPE.DAYS, ProxyRankList.Instance.WaitNetModeType, (E_RANKMATCHTYPE)matchType, ScoreType, rankListTemp);
    }
}
