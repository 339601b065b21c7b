/// <summary>
/// Reads five ints, user id, result, team id, team level and team experience, in that order, then
/// queues the message for broadcast.
/// </summary>
public class MsgTeamLevelUpdate : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	public int TeamId;
	public int TeamLevel;
	public int TeamExp;
	
	public MsgTeamLevelUpdate(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		TeamId = bs.ReadInt();
		TeamLevel = bs.ReadInt();
		TeamExp = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
