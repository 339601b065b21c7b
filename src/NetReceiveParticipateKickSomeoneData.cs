/*
 * Reads a kick vote update: three IDs, two 32-character names, an agree flag, agree and disagree
 * totals, and eight reason bytes. It dispatches event 91 to all fight chat. The text is built from
 * either the agree or the disagree template, filled with the source name after GetNormalName and
 * both totals.
 */
using UnityEngine;
using System.Collections.Generic;

using CS.Net;

public class NetReceiveParticipateKickSomeoneData
{
    public NetReceiveParticipateKickSomeoneData(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int userId = readBset.ReadInt();
        int TargetPlayerID = readBset.ReadInt();
        int DstPlayerID = readBset.ReadInt();
        string DstPlayerName = readBset.ReadFixLengthString(32);
        string SrcPlayerName = readBset.ReadFixLengthString(32);
        // Only 1 counts as agree. Any other value takes the disagree template below.
        bool mAgree = readBset.ReadInt() == 1 ? true : false;
        int AgreeTotalNum = readBset.ReadInt();
        int disAgreeTotalNum = readBset.ReadInt();
        int index = 0;
        List<int> kickReasonList = new List<int>();
        // Exactly eight bytes are read, each widened to int, before they go to
        // GameException.GetKickReson.
        for (; index < 8; index++)
        {
            kickReasonList.Add(readBset.ReadByte());
        }
        string str1 = GameException.GetKickReson(kickReasonList);
    
        if (mAgree)
        {
            FightEventManager.Instance.DispatchEvent("91", new object[]{string.Format(LanguageManager.GetText(LanguageKey.GAME_TIP_KICKAGREERESULT),
           GameStaticData.GetNormalName(SrcPlayerName),AgreeTotalNum,disAgreeTotalNum),AllChatType.FightChat_All});
            return;
        }

        FightEventManager.Instance.DispatchEvent("91", new object[]{string.Format(LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNAGREERESULT),
              GameStaticData.GetNormalName(SrcPlayerName),AgreeTotalNum,disAgreeTotalNum),AllChatType.FightChat_All});
    }


}
