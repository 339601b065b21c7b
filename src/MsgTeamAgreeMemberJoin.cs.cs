/// <summary>
/// Reads the accepted-join reply: user id, result, member id, team id, a fixed 32-length nickname,
/// then level, VIP level and team capacity as ints, and queues it.
/// </summary>
public class MsgTeamAgreeMemberJoin : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int Result;
	public int MemberId;
	public int TeamId;
	public string NickName; // 32
	public int Level;
	public int VipLevel;
	public int MaxUser;
	
	public MsgTeamAgreeMemberJoin(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		Result = bs.ReadInt();
		MemberId = bs.ReadInt();
		TeamId = bs.ReadInt();
		NickName = bs.ReadFixLengthString(32);
		Level = bs.ReadInt();
		VipLevel = bs.ReadInt();
		MaxUser = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
