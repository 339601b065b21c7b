/// <summary>
/// Reads the details of a player applying to a team. The wrapper reads the message id, then
/// MsgQualifyingTeamPlayerInfo reads eight ints and one 32-length name in wire order and queues
/// itself with MsgSender.
/// </summary>
public class NetReceiveApplyQualifyingTeamPlayerInfo
{
    #region


	public NetReceiveApplyQualifyingTeamPlayerInfo(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

        MsgQualifyingTeamPlayerInfo netenter = new MsgQualifyingTeamPlayerInfo(netStream, id);
	}

    #endregion
}

public class MsgQualifyingTeamPlayerInfo : MsgBase
{
    #region 属性

    public int PlayerId;

    public int TeamId;

    public int ApplyPlayerId;

    public int icon;

    public int ApplyPlayerLevel;

    public int PlayerPMlevel;

    public string ApplyPlayerName;

    public int countryID;

    public int skinID;
    #endregion

    #region 构造函数

    public MsgQualifyingTeamPlayerInfo(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        TeamId = bs.ReadInt();
        ApplyPlayerId = bs.ReadInt();
        icon = bs.ReadInt();
        ApplyPlayerLevel = bs.ReadInt();
        PlayerPMlevel = bs.ReadInt();
        // The name sits between the level fields and countryID; its fixed 32-length width keeps
        // countryID and skinID at fixed positions.
        ApplyPlayerName = bs.ReadFixLengthString(32);
        countryID = bs.ReadInt();
        skinID = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    #endregion
}
