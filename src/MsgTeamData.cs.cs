/// <summary>
/// Reads a full team record in wire order and queues it; the two 32-length names sit between the
/// counters and the join settings, and the 64-length statement comes before the rename cost.
/// </summary>
public class MsgTeamData : MsgBase
{
	///--------------------------------------------S->C---------------------------------------------
	public int UserId;
	public int TeamId;
	public int IconId;
	public int TeamLevel;
	public int TeamExp;
	public int NeedTeamExp;
	public int CurMemberCount;
	public int MaxMemberCount;
	public string TeamNick; // 32
	public string TeamCaptainName; // 32
	public int JoinAble;
	public int JoinTerm;
	public int JoinValue;
	public string StateMent; // 64
	public int RenameDiamond;
	
	public MsgTeamData(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
	{
		UserId = bs.ReadInt();
		TeamId = bs.ReadInt();
		IconId = bs.ReadInt();
		TeamLevel = bs.ReadInt();
		TeamExp = bs.ReadInt();
		NeedTeamExp = bs.ReadInt();
		CurMemberCount = bs.ReadInt();
		MaxMemberCount = bs.ReadInt();
		TeamNick = bs.ReadFixLengthString(32);
		TeamCaptainName = bs.ReadFixLengthString(32);
		// The wire order is term, value, then able, which differs from the field declaration
		// order; keep the reads in this sequence.
		JoinTerm = bs.ReadInt();
		JoinValue = bs.ReadInt();
		JoinAble = bs.ReadInt();
		StateMent = bs.ReadFixLengthString(64);
		RenameDiamond = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}
