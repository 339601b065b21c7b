/// <summary>
/// Reads the user id and result code as two ints, then queues the message.
/// </summary>
public class MsgTeamExit : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	
	public MsgTeamExit(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
