/// <summary>
/// Reads the delete-team reply as three ints, user id, result and team id, in that order, then
/// queues itself for broadcast.
/// </summary>
public class MsgDeleteTeam : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	public int TeamId;
	
	public MsgDeleteTeam(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		TeamId = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
