/// <summary>
/// Reads four ints, user id, result, member id and job id, in that order, then queues the message
/// for broadcast.
/// </summary>
public class MsgTeamAppointMember : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	public int MemberId;
	public int JobId;
	
	public MsgTeamAppointMember(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		MemberId = bs.ReadInt();
		JobId = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
