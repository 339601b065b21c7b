/// <summary>
/// Reads user id, result and removed member id as three ints, then queues the message for
/// broadcast.
/// </summary>
public class MsgTeamDeleteMember : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	public int MemberId;
	
	public MsgTeamDeleteMember(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		MemberId = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
