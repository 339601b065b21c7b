/// <summary>
/// Reads an incoming team invitation. The wrapper reads the message id, then
/// MsgInviteQualifyingTeamPlayerInfo reads ids, levels, a 32-length player name, the team id and a
/// 32-length team name, and queues itself with MsgSender. The wire order differs from the field
/// declaration order, so reads must follow the constructor body, not the declarations.
/// </summary>
public class NetReceiveInviteQualifyingTeamPlayerInfo 
{
    #region 构造函数
    public NetReceiveInviteQualifyingTeamPlayerInfo(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
       
		ushort id = 0;
		netStream.TOID(out id);

		MsgInviteQualifyingTeamPlayerInfo netenter = new MsgInviteQualifyingTeamPlayerInfo(netStream, id);
	}
	#endregion

}

public class MsgInviteQualifyingTeamPlayerInfo : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int PlayerId;
    /// <summary>
    /// 被邀请玩家ID
    /// </summary>
    public int InvitePlayerId;

    /// <summary>
    /// 邀请玩家等级
    /// </summary>
    public int InvitePlayerLevel;

    /// <summary>
    /// 被邀请玩家PM等级
    /// </summary>
    public int InvitePlayerPMLevel;

    /// <summary>
    /// 被邀请玩家姓名
    /// </summary>
    public string InvitePlayerName;

    /// <summary>
    /// 队伍Id
    /// </summary>
    public int TeamId;
    /// <summary>
    /// 队伍名
    /// </summary>
    public string TeamName;
    /// <summary>
    /// Icon
    /// </summary>
    public int icon;

    /// <summary>
    /// 消息发出时间
    /// </summary>
    public int MsgTime = GTool.GetCurTimeStamp();
    #endregion
       

    #region 构造函数
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgInviteQualifyingTeamPlayerInfo(CS.Net.NetBitStream bs, ushort msgid): base(msgid)
    {
        // MsgTime is already set by its field initializer, which runs before this body, so it
        // records when the message object was built.
        PlayerId = bs.ReadInt();
        InvitePlayerId = bs.ReadInt();
        // icon is third on the wire, before the levels, even though it is declared last among the
        // received fields.
        icon = bs.ReadInt();
        InvitePlayerLevel = bs.ReadInt();
        InvitePlayerPMLevel = bs.ReadInt();
        InvitePlayerName = bs.ReadFixLengthString(32);
        TeamId = bs.ReadInt();
        TeamName = bs.ReadFixLengthString(32);
        MsgSender.Instance.AddMsg(this);
    }
	#endregion
}
