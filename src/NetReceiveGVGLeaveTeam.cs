/*
 * Reads a leave-team reply and turns its result code into an on-screen tip. Codes 1 to 7 queue the
 * localized FIGHT_TIP_RAID_EnterTeam text with the same number. A result of 0, or any other value,
 * queues nothing, and no team state is changed here.
 */
using CS.Net;

/// <summary>
/// 离开当前队伍返回
/// </summary>
public class NetReceiveGVGLeaveTeam
{
    public NetReceiveGVGLeaveTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int userId = bs.ReadInt();
        int iResult = bs.ReadInt();
        // For example, result 5 queues the text for FIGHT_TIP_RAID_EnterTeam_5, while result 8
        // falls through with no tip.
        switch (iResult)
        {
            case 0:
                //成功
                break;
            case 1:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_1));
                break;
            case 2:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_2));
                break;
            case 3:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_3));
                break;
            case 4:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_4));
                break;
            case 5:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_5));
                break;
            case 6:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_6));
                break;
            case 7:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_7));
                break;
        }
    }
}
