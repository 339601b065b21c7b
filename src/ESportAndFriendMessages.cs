/*
 * Decodes packets the server sends for e-sport matches, currency exchange and friend notices, and
 * encodes one exchange request. Each NetReceive* constructor opens a NetBitStream over the packet
 * and reads the message id with TOID. Most e-sport handlers then read three header ints (source
 * version, destination version, result) and hand the stream, now at the payload, to a Msg*
 * constructor that reads the remaining fields in wire order before Send() dispatches it. Some
 * handlers skip the message step and write straight into shared state:
 * GameProData.Inst().DataManagerES, GameRunningData.Instance, the static score fields on
 * Combat.Game modes, or the friend manager. Every read advances the same stream, so inserting,
 * removing or reordering one read shifts every later field.
 */
using System;
using System.Globalization;
using CS.Net;
/// <summary>
/// 消息返回
/// </summary>
public class MsgESTodayIncomeList : MsgBase
{
    /// <summary>
    /// Keeps the stream and id passed to the constructor. All parsing happens inside the
    /// constructor, so the public fields are filled once construction returns.
    /// </summary>
    private NetBitStream bs;
    private UInt16 msgid;
    public EIncomeListType type;
    public int myrank;
    public int myval;
    public ESTodayIncomePlayerData[] data;
    /// <summary>
    /// Expects bs to sit just past the three header ints. The value is read before the rank, which
    /// is the reverse of the order in which the fields are declared.
    /// </summary>
    public MsgESTodayIncomeList(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        type = (EIncomeListType)bs.ReadInt();
        myval = bs.ReadInt();
        myrank = bs.ReadInt();
        
        // The entry count is a short. Zero yields an empty array, and a negative value makes the
        // array allocation throw before any entry is read.
        int count= bs.ReadShort();
        data = new ESTodayIncomePlayerData[count];
        // Each entry has a fixed layout: int id, int icon, byte level, byte vip, two unused bytes,
        // a 32-character name, two ints and an int value.
        for (int i = 0; i < count;i++ )
        {
            int id = bs.ReadInt();
            int headicon = bs.ReadInt();
            int level = bs.ReadByte();
            int vip = bs.ReadByte();
            // These two bytes are consumed only to keep the stream aligned with the name that
            // follows.
            bs.ReadByte();
            bs.ReadByte();
            string name = string.Empty;
            // The name occupies a fixed 32-character slot and is passed through GetNormalName
            // before it is stored.
            bs.ReadCharArray(out name,32);
            name = GameStaticData.GetNormalName(name);
            // Only the second of these two ints is stored, as country. The first is read so that
            // val lands on the correct offset.
            int countryid = bs.ReadInt();
            int country = bs.ReadInt();
            var val = bs.ReadInt();

            // The rank comes from the entry's position, not from the wire, so the server's
            // ordering decides it. Index 0 becomes rank 1 and index 4 becomes rank 5.
            data[i].rank = i + 1;
            data[i].playerid = id;
            data[i].playername = name;
            data[i].headicon = headicon;
            data[i].country = country;
            data[i].level = level;
            data[i].vip = vip;
            // vipAct is set to true for every entry built from this message, whatever the vip byte
            // says.
            data[i].vipAct = true;
            data[i].type = type;
            data[i].val = val;
        }
    }
}
/// <summary>
/// 将要进入ES时返回
/// </summary>
public class NetReceiveESInto
{
    private NetPacket pack;
    /// <summary>
    /// Follows the common pattern: read the id and header, then build MsgIntoES from the rest of
    /// the stream and dispatch it.
    /// </summary>
    public NetReceiveESInto(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        // msgID is an out argument, so TOID replaces the MaxValue placeholder with the id taken
        // from the packet.
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        // The three header ints are read only to move the stream to the payload, because the Msg
        // constructor starts reading at the current position.
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgIntoES msgESInto = new MsgIntoES(bs, msgID);
        msgESInto.Send();
    }
}

class MsgIntoES : MsgBase
{
    public int result;
    private NetBitStream bs;
    private UInt16 msgid;
    public MsgIntoES(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        // The result int is the only payload field in this message.
        result = bs.ReadInt();
    }
}
/// <summary>
/// Reads the standard header and then lets MsgESMatchCancel parse the match id and name before
/// dispatching.
/// </summary>
class NetReceiveESMatchCancel
{
    private NetPacket pack;
    public NetReceiveESMatchCancel(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESMatchCancel msgESMatchCancel = new MsgESMatchCancel(bs, msgID);
        msgESMatchCancel.Send();
    }
}
/// <summary>
/// 退出比赛消息返回
/// </summary>
class MsgESMatchCancel:MsgBase
{
    public int matchId;
    public string matchName;
    private NetBitStream bs;
    private UInt16 msgid;
    public MsgESMatchCancel(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        // The payload is a match id followed by a fixed 32-character name, and the name is
        // normalised before it is stored.
        matchId = bs.ReadInt() ;
        bs.ReadCharArray(out matchName,32);
        matchName = GameStaticData.GetNormalName(matchName);
    }
}
/// <summary>
/// 获取比赛倒计时
/// </summary>
public class NetReceiveESMatchTime
{
    private NetPacket pack;
    /// <summary>
    /// Sends no message. Instead it creates or refreshes the countdown tip node for a match in
    /// DataManagerES and may queue it for display.
    /// </summary>
    public NetReceiveESMatchTime(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        // The payload order after the header is player id, seconds left, match id, then a fixed
        // 32-character name.
        int playerId = bs.ReadInt();
        int leftTime = bs.ReadInt(); 
        int matchId = bs.ReadInt();
        string matchName = string.Empty;
        bs.ReadCharArray(out matchName, 32);
        matchName = GameStaticData.GetNormalName(matchName);

        NodeESTip node=null;
        // Nodes are keyed by match id. A repeated countdown for the same match updates the
        // existing node rather than adding a second one, and a new node is registered before its
        // fields are set.
        if (GameProData.Inst().DataManagerES.esTipNodes.ContainsKey(matchId))
        {
            node = GameProData.Inst().DataManagerES.esTipNodes[matchId];
        }
        else
        {
            node = new NodeESTip();
            node.matchId = matchId;
            GameProData.Inst().DataManagerES.esTipNodes.Add(matchId,node);
        }
        node.leftTime= leftTime;
        // Pairs leftTime with the local clock at the moment of receipt, so both values always
        // describe the same instant.
        node.initTime = DateTime.Now;
        node.matchName = matchName;
        // The lower bound is exclusive and the upper bound is inclusive. The flag is only ever set
        // here and never cleared, so on a reused node it stays true once set.
        if(leftTime<=ESportManager.TimeTipIntoBattle&&leftTime>ESportManager.TimeAheadToFight)
        {
            node.need5MinTip = true;
        }
        // Only positive countdowns are queued. The queue does not remove duplicates, so the same
        // node can be enqueued again by each later update.
        if (leftTime > 0)
        {
            GameProData.Inst().DataManagerES.queueESTopTips.Enqueue(node);
        }
    }
}
/// <summary>
/// Carries a match countdown built from values passed in rather than read from a stream.
/// </summary>
public class MsgMatchTime : MsgBase
{
    public int leftTime;
    public int matchId;
    public string matchName;
    public MsgMatchTime(
        UInt16 msgType,string matchName,
        int matchId, int leftTime)
        : base(msgType)
    {
        this.matchName = matchName;
        this.matchId = matchId;
        this.leftTime = leftTime;
    }
}
/// <summary>
/// 获取下场比赛倒计时
/// </summary>
public class NetReceiveESNextMatchTime
{
    private NetPacket pack;
    /// <summary>
    /// Follows the standard header pattern and hands the payload to MsgESNextTime.
    /// </summary>
    public NetReceiveESNextMatchTime(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESNextTime msgESNextTime = new MsgESNextTime(bs, msgID);
        msgESNextTime.Send();
    }
}
class MsgESNextTime:MsgBase
{
    public int matchid;
    public int leftTime;
    private NetBitStream bs;
    private UInt16 msgid;
	
	
    /// <summary>
    /// Besides filling its own fields, it copies leftTime into GameRunningData and raises
    /// needGetESNextTime. Other code therefore sees the new value as soon as the message is
    /// constructed, before Send.
    /// </summary>
    public MsgESNextTime(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        matchid = bs.ReadInt();
        leftTime = bs.ReadInt();
        GameRunningData.Instance.ESportlefttime = leftTime;
        GameRunningData.Instance.needGetESNextTime = true;
    }
}

/// <summary>
/// Reads one extra player-id int after the header before MsgESRank reads its own three ints. The
/// player id therefore appears twice on the wire, and the message stores the second copy.
/// </summary>
class NetReceiveESRank
{
    private NetPacket pack;
    public NetReceiveESRank(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        int playerId = bs.ReadInt();

        MsgESRank msgESRank = new MsgESRank(bs, msgID);
        msgESRank.Send();
    }
}
class MsgESRank:MsgBase
{
    public int currRank;
    public int totalRank;
    public int playerId;
    private NetBitStream bs;
    private UInt16 msgid;
    public MsgESRank(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        currRank = bs.ReadInt();
        totalRank = bs.ReadInt();
        playerId = bs.ReadInt();
        // Logs the parsed values at error level every time this message is constructed.
        UnityEngine.Debug.LogError("NetReceiveESRank:cur:" + currRank + ",total:" + totalRank + ",playerID:" + playerId);
    }
}
/// <summary>
/// 房间信息返回
/// </summary>
class NetReceiveESRoomInfo
{
    private NetPacket pack;
    /// <summary>
    /// Builds an ESRoomData from the packet, stores it through SetRoomData, adjusts the match state
    /// and posts notification 41. It does not create or send a Msg object.
    /// </summary>
    public NetReceiveESRoomInfo(NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        // The payload order is match id, left time, team id, map id, match type, required players,
        // last-fight flag, a 32-character name and a ushort player count.
        int matchId = bs.ReadInt();
        int leftTime = bs.ReadInt();
        int myTeamId = bs.ReadInt();
        int mapId = bs.ReadInt();
        int matchType = bs.ReadInt();
        int needOnlineNum = bs.ReadInt();
        int lastFight = bs.ReadInt();
        string matchName = string.Empty;
        bs.ReadCharArray(out matchName, 32);
        matchName = GameStaticData.GetNormalName(matchName);
        // The count is unsigned, so it cannot be negative. Zero produces an empty players array.
        ushort playerCount = bs.ReadUShort();

        ESRoomData room = new ESRoomData();
        room.modelId = myTeamId;
        room.mapId = mapId;
        room.MatchType = (EESMatchType)matchType;
        room.needPlayers = needOnlineNum;
		// Any positive value means true, and zero or a negative value means false.
		room.lastFight = lastFight>0;
        room.matchName = matchName;
        room.leftTime = leftTime;
        room.players = new PlayerData[playerCount];
        // Each player record is int id, int icon, byte level, byte vip, one unused byte, byte
        // camp, a 32-character name, four ints and a GM byte.
        for (int i = 0; i < playerCount; i++)
		{
            PlayerData pd = new PlayerData();
            pd.id = bs.ReadInt();
            pd.icon = bs.ReadInt();
            pd.lv = bs.ReadByte();
            pd.vipLv = bs.ReadByte();
            bs.ReadByte();
            // The single camp byte is written to both postion and troops.
            byte camp = bs.ReadByte();
            pd.postion = camp;
            pd.troops = camp;
            string name = string.Empty;
            bs.ReadCharArray(out name, 32);
            pd.name = GameStaticData.GetNormalName(name);
			pd.skinid = bs.ReadInt();
			pd.CountryId = bs.ReadInt();
            pd.uavid = bs.ReadInt();
            pd.uavLv = bs.ReadInt();
            pd.IsGM = bs.ReadByte();
            room.players[i] = pd;
		}
        GameProData.Inst().DataManagerES.SetRoomData(room);
        //对战赛直接显示比赛准备中
        if (room.MatchType == EESMatchType.CM||(room.MatchType==EESMatchType.RT&&playerCount>=room.needPlayers))
        {
            GameProData.Inst().DataManagerES.State = EESState.MatchSuccess;
        }
        // Every room update turns fighting off. NetReceiveESStartFight is what turns it back on.
        GameProData.Inst().DataManagerES.enableFight = false;
        // The notification is posted only after the room data and state are stored, so anything
        // that reacts to it reads the new room.
        ReceiveNotify.AddMessage(41);
    }
}

/// <summary>
/// 开始战斗返回
/// </summary>
class NetReceiveESStartFight
{
    private NetPacket pack;
    /// <summary>
    /// Stores the fight message, enables fighting and copies the scores into both the person and
    /// team combat modes, all before Send. Receivers of Send therefore see those values already in
    /// place.
    /// </summary>
    public NetReceiveESStartFight(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESStartFight msgESStartFight = new MsgESStartFight(bs, msgID);
        GameProData.Inst().DataManagerES.enableFight = true;
        GameProData.Inst().DataManagerES.fightData = msgESStartFight;

        // The same baseScore and initScore go to both CombatModePerson and CombatModePerTeam.
        Combat.Game.CombatModePerson.mBaseScore = msgESStartFight.baseScore;
        Combat.Game.CombatModePerson.mInitScore = msgESStartFight.initScore;
        Combat.Game.CombatModePerTeam.mBaseScore = msgESStartFight.baseScore;
        Combat.Game.CombatModePerTeam.mInitScore = msgESStartFight.initScore;
        msgESStartFight.Send();
    }
}
public class MsgESStartFight : MsgBase
{
    public int playerId;
    public int roomId;
    public int modeId;
    public int mapId;
    public string photonId;
    public UInt16 photonPort;
    private NetBitStream bs;
    private UInt16 msgid;
    public int gameId;
    public int round;
    public int initScore;
    public int firstScore;
    public int baseScore;
    public int nextScore;
    public int matchId;
    /// <summary>
    /// 0不2局,1上半局,2下半局
    /// </summary>
    public int camp;
    /// <summary>
    /// The port is read right after mapId. The photon id comes last and is read with ReadString,
    /// unlike MsgESToJudg, which reads it as a fixed 32-character field before the port.
    /// </summary>
    public MsgESStartFight(NetBitStream bs, UInt16 msgid): base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        playerId = bs.ReadInt();
        roomId = bs.ReadInt();
        modeId = bs.ReadInt();
        mapId = bs.ReadInt();
        photonPort = bs.ReadUShort();
        gameId = bs.ReadInt();
        round = bs.ReadInt();
        initScore = bs.ReadInt();
        firstScore = bs.ReadInt();
        baseScore = bs.ReadInt();
        nextScore = bs.ReadInt();
        matchId = bs.ReadInt();
        // camp takes up a single byte on the wire, and its values follow the summary above.
        camp = bs.ReadByte();
        photonId = bs.ReadString();
    }
}

/// <summary>
/// Follows the standard header pattern and hands the payload to MsgESStartMatch.
/// </summary>
class NetReceiveESStartMatch
{
    private NetPacket pack;
    public NetReceiveESStartMatch(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESStartMatch msgESStartMatch = new MsgESStartMatch(bs, msgID);
        msgESStartMatch.Send();
    }
}
class MsgESStartMatch:MsgBase
{
    public int result;
    public int matchId;
    public int leftTime;
    public int proItemLimit;
    public int modeId;
    private NetBitStream bs;
    private UInt16 msgid;
    /// <summary>
    /// The payload is five consecutive ints: result, match id, left time, item limit and mode id.
    /// </summary>
    public MsgESStartMatch(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        result = bs.ReadInt() ;
        matchId = bs.ReadInt();
        leftTime = bs.ReadInt();
        proItemLimit = bs.ReadInt();
        modeId = bs.ReadInt();
    }
}
/// <summary>
/// Follows the standard header pattern and hands the payload to MsgESToJudg.
/// </summary>
class NetReceiveESToJudg
{
    private NetPacket pack;
    public NetReceiveESToJudg(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESToJudg msgESToJudg = new MsgESToJudg(bs, msgID);
        msgESToJudg.Send();
    }
}
public  class MsgESToJudg : MsgBase
{
    public int result;
    public int playerTargetId;
    public int playerId;
    public int roomId;
    public int modeId;
    public int mapId;
    public string photonId;
    public UInt16 photonPort;
    private NetBitStream bs;
    private UInt16 msgid;
    public int gameId;
    public int round;
    public int initScore;
    public int firstScore;
    public int baseScore;
    public int nextScore;
    public int matchId;
    /// <summary>
    /// It begins like the start-fight layout but with result and target-player ints first. The
    /// photon id is a fixed 32-character field placed between mapId and the port.
    /// </summary>
    public MsgESToJudg(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        result = bs.ReadInt();
        playerTargetId = bs.ReadInt();
        playerId = bs.ReadInt();
        roomId = bs.ReadInt();
        modeId = bs.ReadInt();
        mapId = bs.ReadInt();
        bs.ReadCharArray(out photonId, 32);
        photonPort = bs.ReadUShort();
        gameId = bs.ReadInt();
        round = bs.ReadInt();
        initScore = bs.ReadInt();
        firstScore = bs.ReadInt();
        baseScore = bs.ReadInt();
        nextScore = bs.ReadInt();
        matchId = bs.ReadInt();
    }
}
/// <summary>
/// 报名操作返回
/// </summary>
public class NetReceiveESWithdraw
{
    private NetPacket pack;
    /// <summary>
    /// Follows the standard header pattern and hands the payload to MsgESWithdraw.
    /// </summary>
    public NetReceiveESWithdraw(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESWithdraw msgESWithdraw = new MsgESWithdraw(bs, msgID);
        msgESWithdraw.Send();
    }
}
class MsgESWithdraw : MsgBase
{
    public int result;
    public int matchId;
    private NetBitStream bs;
    private UInt16 msgid;
    /// <summary>
    /// The payload is a result int followed by the match id.
    /// </summary>
    public MsgESWithdraw(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        result = bs.ReadInt();
        matchId = bs.ReadInt();

    }
}
/// <summary>
/// es现金收益
/// </summary>
public class NetReceiveESportCoin
{
    /// <summary>
    /// There are no version or result header ints here: the payload starts right after the message
    /// id. Result 0 dispatches the message, result 4 shows the diamond-insufficient prompt instead,
    /// and any other result is dropped without notice.
    /// </summary>
    public NetReceiveESportCoin(NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        UInt16 msgid = UInt16.MaxValue;
        bs.TOID(out msgid);
        MsgReceiveESportCoin msgReceiveESportCoin = new MsgReceiveESportCoin(bs, msgid);
        if (msgReceiveESportCoin.Result == 0)
        {
            msgReceiveESportCoin.Send();
        }
        else if (msgReceiveESportCoin.Result == 4)
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
            return;
        }
    }
}
/// <summary>
/// Exchange result carrying up to two granted items. The codes are listed in the comment on Result.
/// </summary>
public class MsgReceiveESportCoin : MsgBase
{
    public Int32 UserId;
    /// <summary> // 兑换结果 0：模块不开启 有协议 1：配置列表没找道对应id 2：兑换次数已满 3：余额不足 4：库存不足（不会出 提前判断库存 根据返回结果 手动刷新或直接判断库存）5：真实兑换次数不足（人不会为空）6：支持现金兑换（不会有）
    public int Result;
    public Int32 GoodId;
    public Int32  Item_1_Id;
    public Int32  Item_1_Num;
    public Int32 Item_2_Id;
    public Int32 Item_2_Num;
    /// <summary>
    /// Reads seven ints in declaration order, starting with UserId.
    /// </summary>
    public MsgReceiveESportCoin(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        GoodId = bs.ReadInt();
        Item_1_Id = bs.ReadInt();
        Item_1_Num = bs.ReadInt();
        Item_2_Id = bs.ReadInt();
        Item_2_Num = bs.ReadInt();
    }
}
/// <summary>
/// 减半积分
/// </summary>
public class NetReceiveESportsBattleInfo
{
    private NetPacket pack;
    /// <summary>
    /// Copies the score-purchase figures into DataManagerES.mBattleScoreInfo and sends no message.
    /// </summary>
    public NetReceiveESportsBattleInfo(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        // The match id is read so that the following seven ints line up. Only those seven are
        // stored.
        int matchId = bs.ReadInt();
        int canbuycount = bs.ReadInt();
        int buycount = bs.ReadInt();
        int thiscanbuycount = bs.ReadInt();
        int thisbuycount = bs.ReadInt();
        int jjbnum = bs.ReadInt();
        int basescore = bs.ReadInt();
        // isbuydouble is kept as a raw int rather than converted to a bool.
        int isbuydouble = bs.ReadInt();

        GameProData.Inst().DataManagerES.mBattleScoreInfo.canbuycount = canbuycount;
        GameProData.Inst().DataManagerES.mBattleScoreInfo.buycount = buycount;
        GameProData.Inst().DataManagerES.mBattleScoreInfo.thiscanbuycount = thiscanbuycount;
        GameProData.Inst().DataManagerES.mBattleScoreInfo.thisbuycount = thisbuycount;
        GameProData.Inst().DataManagerES.mBattleScoreInfo.jjbnum = jjbnum;
        GameProData.Inst().DataManagerES.mBattleScoreInfo.basescore = basescore;
        GameProData.Inst().DataManagerES.mBattleScoreInfo.isbuydouble = isbuydouble;

    }
}
/// <summary>
/// 减半积分
/// </summary>
public class NetReceiveESportsBuyScore
{
    private NetPacket pack;
    /// <summary>
    /// Branches on the payload result. 0 notifies the Photon server with event 125 and the match id
    /// and then dispatches an empty message. 2, 3 and 4 each show a differently worded tip whose
    /// callback is ExitGameCallBack. Any other value does nothing.
    /// </summary>
    public NetReceiveESportsBuyScore(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        int result = bs.ReadInt();
        int matchId = bs.ReadInt();
        int nBuytype = bs.ReadInt();
        if (result == 0)
        {
            // The Photon event goes out before the local message is sent.
            PhotonEventCall.SendToServer(125, new object[] { matchId });

            MsgReceiveESportsBuyScore msgESWithdraw = new MsgReceiveESportsBuyScore(bs, msgID);
            msgESWithdraw.Send();
        }
        else if (result == 2)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINLUCK_TEXT_GOLD) },
                  new Callback<object>(ExitGameCallBack), null);
        }
        else if (result == 3)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.THE_BUREAU_WILL_NOT_BUY) },
                   new Callback<object>(ExitGameCallBack), null);
        }
        else if (result == 4)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.THE_BUREAU_BUY_FULL) },
                    new Callback<object>(ExitGameCallBack), null);
        }


    }

    /// <summary>
    /// This is the callback for the tips shown on results 2, 3 and 4. Each of them broadcasts event
    /// 116 with argument 2.
    /// </summary>
    private void ExitGameCallBack(object param)
    {
        EventNotify.Broadcastmsg(116, 2);
    }

    /// <summary>
    /// Carries no payload and reads nothing from the stream. It exists only to be dispatched.
    /// </summary>
    public class MsgReceiveESportsBuyScore : MsgBase
    {
        private NetBitStream bs;
        private UInt16 msgid;

        public MsgReceiveESportsBuyScore(NetBitStream bs, UInt16 msgid)
            : base(msgid)
        {
            this.bs = bs;
            this.msgid = msgid;
        }
    }
}
/// <summary>
/// 当前积分
/// </summary>
public class NetReceiveESportsCurrScore
{
    private NetPacket pack;
    public NetReceiveESportsCurrScore(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgESportsCurrScore msgESportsCurrScore = new MsgESportsCurrScore(bs, msgID);
        msgESportsCurrScore.Send();
    }
}
/// <summary>
/// Current-score message. Parsing it also updates the combat mode's score.
/// </summary>
public class MsgESportsCurrScore : MsgBase
{
    private NetBitStream bs;
    private UInt16 msgid;
    public int currscore;

    /// <summary>
    /// Writes the score into CombatModePerson.mCurrMyScore during construction, so the static field
    /// changes before Send. CombatModePerTeam is not touched.
    /// </summary>
    public MsgESportsCurrScore(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        currscore = bs.ReadInt();
        Combat.Game.CombatModePerson.mCurrMyScore = currscore;
    }
}


/// <summary>
/// 赛场直通车返回
/// </summary>
public class NetReceiveESportsEnterBattle
{
    private NetPacket pack;
    /// <summary>
    /// Reads only the message id and the two version ints, with no result int, and produces no
    /// message or state change.
    /// </summary>
    public NetReceiveESportsEnterBattle(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();

    }
}


/// <summary>
/// 赛事详情
/// </summary>
public class NetReceiveESportsMatchDetail
{
    private NetPacket pack;
    public NetReceiveESportsMatchDetail(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgGetESMatchDetail msgGetESMatchDetail = new MsgGetESMatchDetail(bs, msgID);
        msgGetESMatchDetail.Send();
    }
}
public class MsgGetESMatchDetail : MsgBase
{
    private NetBitStream bs;
    private UInt16 msgid;
    public int matchId;
    public int iApply;//报名结果；1：成功；2：失败
    public int iStartApplyTime;
    public int iEndApplyTime;
    public int modelId;
    public int mapId;
    public ESMatchRewardInfoNode[] rewards;
    /// <summary>
    /// Reads the match fields and then a ushort count of reward tiers. Each tier is two rank ints
    /// followed by three interleaved pairs of item id and count.
    /// </summary>
    public MsgGetESMatchDetail(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        matchId = bs.ReadInt();
        iApply = bs.ReadInt();
        iStartApplyTime = bs.ReadInt();
        iEndApplyTime = bs.ReadInt();
        modelId = bs.ReadInt();
        mapId = bs.ReadInt();
        UInt16 rewardcount=bs.ReadUShort();
        rewards = new ESMatchRewardInfoNode[rewardcount];
        for (int i = 0; i < rewardcount;i++ )
        {
            int minRank = bs.ReadInt();
            int maxRank = bs.ReadInt();
            int[] itemIds = new int[3];
            int[] itemCounts = new int[3];
            // The pairs are interleaved: id, count, id, count, id, count. Each tier therefore
            // takes eight ints including the two ranks.
            for (int j = 0; j < 3; j++)
            {
                itemIds[j] = bs.ReadInt();
                itemCounts[j] = bs.ReadInt();
            }

            ESMatchRewardInfoNode rewardNode = new ESMatchRewardInfoNode(
                minRank
                , maxRank
                , itemIds
                , itemCounts);
            rewards[i] = rewardNode;
        }
    }
}
/// <summary>
/// Describes the reward for the ranks minRank to maxRank, with parallel item-id and count arrays.
/// </summary>
public struct ESMatchRewardInfoNode
{
    public int minRank;
    public int maxRank;
    public int[] itemIds;
    public int[] itemCounts;

    /// <summary>
    /// Stores the array references it is given, so the node shares arrays with the caller rather
    /// than holding copies.
    /// </summary>
    public ESMatchRewardInfoNode(
        int minRank
        , int maxRank
        , int[] itemIds
        , int[] itemCounts)
    {
        this.minRank = minRank;
        this.maxRank = maxRank;
        this.itemIds = itemIds;
        this.itemCounts = itemCounts;
    }
}

/// <summary>
/// 航海赛程
/// </summary>
public class NetReceiveESportsMatchInfos
{
    private NetPacket pack;
    /// <summary>
    /// Replaces winData with a new ESWinData on every packet, so the previous schedule is dropped
    /// before the new entries are added.
    /// </summary>
    public NetReceiveESportsMatchInfos(NetPacket pack)
    {
        this.pack = pack;
        var bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        GameProData.Inst().DataManagerES.winData = new ESWinData();
        // The first payload int is a Unix timestamp that GTool converts to serverTime.
        GameProData.Inst().DataManagerES.winData.serverTime =GTool.UnixToDateTime( bs.ReadInt());
        int year = bs.ReadInt();
        int month = bs.ReadInt();
        int day = bs.ReadInt();
        int hour = bs.ReadInt();
        int minute = bs.ReadInt();
        int second = bs.ReadInt();
        // The six ints are joined month first, and DateTime.Parse with InvariantCulture also reads
        // that layout month first.
        string d=string.Format("{0}/{1}/{2} {3}:{4}:{5}",month,day,year,hour, minute,second);
        GameProData.Inst().DataManagerES.winData.UtcServerTime=DateTime.Parse(d, CultureInfo.InvariantCulture);
        // This short is read only to advance the stream. The number of entries comes from the int
        // that follows it.
        int mainCount= bs.ReadShort();
        int infocount = bs.ReadInt();
        for (int i = 0; i < infocount;i++ )
        {
            int id = bs.ReadInt();
            int type = bs.ReadInt();
            // The int begin time is read and skipped. timeBegin is instead taken from the
            // startTime string, which is parsed with the current culture.
            var timeBegin = bs.ReadInt();
            string startTime = bs.ReadString();
            int itemIdPriceInto = bs.ReadInt();
            int priceInto = bs.ReadInt();
            int itemIdServer = bs.ReadInt();
            int priceServer = bs.ReadInt();
            int itemNeed = bs.ReadInt();
            int itemNeedCount = bs.ReadInt();
            int levelNeed = bs.ReadInt();
            int gradingNeed = bs.ReadInt();
            int vipNeed = bs.ReadInt();
            int numPlayerOfRT = bs.ReadInt();
            int recommend = bs.ReadInt();
            int stick = bs.ReadInt();
            int quality = bs.ReadInt();
            int hasApply = bs.ReadInt();
            var name = bs.ReadString();

            ESprotMatchData eSprotMatch = new ESprotMatchData();
            eSprotMatch.id = id;
            eSprotMatch.type =(EESMatchType) type;
            eSprotMatch.timeBegin = DateTime.Parse(startTime);
            // hasApply and recommend become bools when they are greater than zero.
            eSprotMatch.hasApply = hasApply>0;
            eSprotMatch.name = name;
            eSprotMatch.isRecommend = recommend > 0;
            eSprotMatch.stickVal = stick;
            eSprotMatch.quality = quality;
            eSprotMatch.itemIdPriceInto = itemIdPriceInto;
            eSprotMatch.priceInto = priceInto;
            eSprotMatch.itemIdServer = itemIdServer;
            eSprotMatch.priceServer = priceServer;
            eSprotMatch.levelNeed = levelNeed;
            eSprotMatch.gradingNeed = gradingNeed;
            eSprotMatch.vipNeed = vipNeed;
            eSprotMatch.itemNeed = itemNeed;
            eSprotMatch.itemNeedCount = itemNeedCount;
            eSprotMatch.numPlayerOfRT = numPlayerOfRT;
            // Each parsed entry is added to winData.
            GameProData.Inst().DataManagerES.winData.AddMatchInfoData(eSprotMatch);
        }
        // The stream has no further fields for this message. Dispatching it signals that winData
        // is complete.
        MsgESportsMatchInfos msgESportsMatchInfos = new MsgESportsMatchInfos(bs, msgID);
        msgESportsMatchInfos.Send();
    }
}
/// <summary>
/// Carries no payload. It only marks that the match schedule has been loaded.
/// </summary>
class MsgESportsMatchInfos : MsgBase
{
    private NetBitStream bs;
    private UInt16 msgid;
    public MsgESportsMatchInfos(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
    }
}
/// <summary>
/// Follows the standard header pattern and hands the payload to MsgESMatchRule.
/// </summary>
public class NetReceiveGetESMatchRule
{
    private NetPacket pack;
    public NetReceiveGetESMatchRule(NetPacket pack)
    {
        this.pack = pack;
        var bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();
        MsgESMatchRule msgeSMatchRule = new MsgESMatchRule(bs, msgID);
        msgeSMatchRule.Send();
    }
}


class MsgESMatchRule:MsgBase
{
    public int matchId;
    public string rule;
    private NetBitStream bs;
    private UInt16 msgid;
    public MsgESMatchRule(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        matchId = bs.ReadInt();
        // The rule text is read with ReadString rather than as a fixed 32-character field.
        rule = bs.ReadString();
    }
}
/// <summary>
/// Caches the unfinished-match message in DataManagerES.msgESUnfinishCache before sending it, so
/// the cache is already set when receivers run.
/// </summary>
class NetReceiveUnFinishMatch
{
    private NetPacket pack;
    public NetReceiveUnFinishMatch(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int srcVER = bs.ReadInt();
        int dstVER = bs.ReadInt();
        int Res = bs.ReadInt();

        MsgUnfinishMatch msgESUnfinishMatch = new MsgUnfinishMatch(bs, msgID);
		GameProData.Inst().DataManagerES.msgESUnfinishCache = msgESUnfinishMatch;
		msgESUnfinishMatch.Send();
    }
}
public class MsgUnfinishMatch : MsgBase
{
    public int matchId;
    public string matchName;
    private NetBitStream bs;
    private UInt16 msgid;
    /// <summary>
    /// The name is read with ReadString and then passed through GetNormalName.
    /// </summary>
    public MsgUnfinishMatch(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        matchId = bs.ReadInt();
        matchName = bs.ReadString();
        matchName = GameStaticData.GetNormalName(matchName);
    }
}

/// <summary>
/// 道具兑换现金返回
/// </summary>
public class NetReceiveExchangeCoin
{
    /// <summary>
    /// Has no version or result header. Construction is the only step, because the message queues
    /// itself.
    /// </summary>
    public NetReceiveExchangeCoin(NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        UInt16 msgid = UInt16.MaxValue;
        bs.TOID(out msgid);
        MsgReceiveExchangeCoin msgReceiveExchangeCoin = new MsgReceiveExchangeCoin(bs, msgid);
    }
}
public class MsgReceiveExchangeCoin : MsgBase
{
    public Int32 UserId;
    /// <summary> // 兑换结果 0：模块不开启 有协议 1：配置列表没找道对应id 2：兑换次数已满 3：余额不足 4：库存不足（不会出 提前判断库存 根据返回结果 手动刷新或直接判断库存）5：真实兑换次数不足（人不会为空）6：支持现金兑换（不会有）
    public int Result;
    public Int32 ShopId;

    public MsgReceiveExchangeCoin(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        ShopId = bs.ReadInt();
        // Queues itself with MsgSender during construction rather than through Send, so every
        // result code is delivered.
        MsgSender.Instance.AddMsg(this);
    }
}
/// <summary>
/// 道具兑换现金请求
/// </summary>
public class NetSendExchangeCoin
{
    /// <summary>
    /// Writes message id 7413, then UserId, then ShopId, encodes the header and sends the packet
    /// through PhotonTool.clinet.
    /// </summary>
    public NetSendExchangeCoin(ReqSendExchangeCoin msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite(7413);
        // The field order has to match the order in which the receiving side reads them.
        bs.WriteInt(msg.UserId);
		bs.WriteInt(msg.ShopId);

        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
/// <summary>
/// Plain holder for the user and shop ids that NetSendExchangeCoin writes.
/// </summary>
public class ReqSendExchangeCoin
{
    public Int32 UserId;
    public Int32 ShopId;
}


/// <summary>
/// 关注好友
/// </summary>
public class NetReceiveFollowFriend
{
    private NetPacket pack;
    /// <summary>
    /// The friend header is the message id plus one reason int, not the three-int e-sport header.
    /// </summary>
    public NetReceiveFollowFriend(NetPacket pack)
    {
        this.pack = pack;
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int Reason = bs.ReadInt();


        MsgFollowFriend msgFollowFriend = new MsgFollowFriend(bs, msgID);
        // Send runs before the friend list is updated, so receivers of Send still see the previous
        // isfollow value. Only friends already in the list are updated.
        msgFollowFriend.Send();
        if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(msgFollowFriend.friendId))
        {
            GameProData.Inst().mFriendManager.mFriendList[msgFollowFriend.friendId].isfollow = msgFollowFriend.isFollow;
        }
    }
}
public class MsgFollowFriend : MsgBase
{
    private NetBitStream bs;
    private UInt16 msgid;
    public int friendId;
    public int isFollow;
  
    public MsgFollowFriend(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        friendId = bs.ReadInt();
        // The follow flag is one byte on the wire, stored as an int.
        isFollow = bs.ReadByte();


    }
} 
/// <summary>
/// 上线提示
/// </summary>
public class NetReceiveFriendOnline
{
    private NetPacket pack;
    /// <summary>
    /// Reads the friend header and then builds and dispatches MsgFriendOnline.
    /// </summary>
    public NetReceiveFriendOnline(NetPacket pack)
    {
        this.pack = pack;
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int Reason = bs.ReadInt();

        MsgFriendOnline msgFriendOnline = new MsgFriendOnline(bs, msgID);
        msgFriendOnline.Send();
    }
}
public class MsgFriendOnline : MsgBase
{
    private NetBitStream bs;
    private UInt16 msgid;
    public int friendId;
    public string friendName;
  

    public MsgFriendOnline(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        friendId = bs.ReadInt();
        // The name is a fixed 32-character field, normalised before it is stored.
        friendName = GameStaticData.GetNormalName( bs.ReadFixLengthString(32));


    }
}
/// <summary>
/// 获取搜索好友数据
/// </summary>
public class NetReceiveSearchFriend
{
    private NetPacket pack;
    /// <summary>
    /// Uses the friend header. mFriendAddList is cleared before the search message is built and
    /// sent.
    /// </summary>
    public NetReceiveSearchFriend(NetPacket pack)
    {
        this.pack = pack;
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(pack);
        var msgID = UInt16.MaxValue;
        bs.TOID(out msgID);
        int Reason = bs.ReadInt();
        GameProData.Inst().mFriendManager.mFriendAddList.Clear();
        MsgSearchFriends msgSearchFriend = new MsgSearchFriends(bs, msgID);
        msgSearchFriend.Send();
    }
}
