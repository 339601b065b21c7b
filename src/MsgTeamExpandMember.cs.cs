/// <summary>
/// Reads two ints, user id and result, then queues the message on MsgSender for broadcast.
/// </summary>
public class MsgTeamExpandMember : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	
	public MsgTeamExpandMember(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
