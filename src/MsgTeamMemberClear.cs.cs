/// <summary>
/// Reads the user id and team id as two ints, then queues the message for broadcast.
/// </summary>
public class MsgTeamMemberClear : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int TeamId;
	
	public MsgTeamMemberClear(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		TeamId = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
