/// <summary>
/// Reads the create-team reply in wire order, user id, result code and a fixed 32-length team name,
/// then queues itself on MsgSender.
/// </summary>
public class MsgCreateTeam : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	public string TeamNickName; // 32
	
	public MsgCreateTeam(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		TeamNickName = bs.ReadFixLengthString(32);
		MsgSender.Instance.AddMsg(this);
	}
}
