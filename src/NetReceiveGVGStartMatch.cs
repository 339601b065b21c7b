/*
 * Reads a GvG start-match reply. Result 0 marks the client as matching and posts the start-match
 * notify. Results 1 to 7 queue the FIGHT_TIP_RAID_EnterTeam tip with the same number, and 14
 * queues the TEAM_IS_UN_NUM tip. Any other code shows nothing and leaves IsMatching as it was.
 */
using CS.Net;

public class NetReceiveGVGStartMatch
{
    public NetReceiveGVGStartMatch(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
        int iResult = bs.ReadInt();

        // Success is handled here, before the switch, whose case 0 does nothing.
        if (iResult == 0)
        {
            GameProData.Inst().IsMatching = true;
            ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_3002_STARTMATCH_NOTIFY);
        }


        // For example, result 14 queues the TEAM_IS_UN_NUM text, while result 15 matches no case.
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
            case 14:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.TEAM_IS_UN_NUM));
                break;
        }

    }
}
