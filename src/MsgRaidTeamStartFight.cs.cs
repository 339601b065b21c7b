/// <summary>
/// Reads user id and error id; error id 8 and 9 each trigger a different WinCreateRoomRaid tip
/// before the message is queued, and other values show no tip.
/// </summary>
public class MsgRaidTeamStartFight : MsgBase
{
    public int userId;
	public int errorId;
	
    public MsgRaidTeamStartFight(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
		userId = bs.ReadInt();
		errorId = bs.ReadInt();
		UnityEngine.Debug.Log("MsgRaidTeamStartFight >> "+errorId);
		if(errorId == 8)
		{
			WinCreateRoomRaid.OnFightLowTip();
		}
		else if(errorId == 9)
		{
			WinCreateRoomRaid.OnFightCountTip();
		}
		MsgSender.Instance.AddMsg(this);
    }
}
