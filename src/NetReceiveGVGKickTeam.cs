/*
 * Reads a kick-from-team reply holding the user id, result code, team id and the kicked player's
 * photon id. Results 1 to 7 each queue the matching localized tip, reusing the
 * FIGHT_TIP_RAID_EnterTeam keys. A result of 0, or any code outside 1 to 7, shows nothing. The
 * team and player ids are read but not acted on.
 */
using CS.Net;

/// <summary>
/// 踢出小队返回
/// </summary>
public class NetReceiveGVGKickTeam
{
    public NetReceiveGVGKickTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int userId = bs.ReadInt();
        int iResult = bs.ReadInt();
        int reference = bs.ReadInt();//TeamId
        int photonPlayerId = bs.ReadInt();//被踢玩家
        // Code n picks the key FIGHT_TIP_RAID_EnterTeam_n, e.g. result 3 queues the text for
        // FIGHT_TIP_RAID_EnterTeam_3.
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
