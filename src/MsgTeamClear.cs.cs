/// <summary>
/// Reads the user id and team id as two ints, then queues the message on MsgSender.
/// </summary>
public class MsgTeamClear : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int TeamId;
	
	public MsgTeamClear(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		TeamId = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
