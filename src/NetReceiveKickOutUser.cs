/*
 * Reads the kick-from-room reply, an int followed by an error code, and queues a localized tip for
 * codes 1 to 4. Codes 1 and 3 share the same unknown-error text.
 */
using CS.Net;
using System;
using UnityEngine;

/// <summary>
/// 被踢出房间错误原因
/// </summary>
public class NetReceiveKickOutUser
{
    //被踢出房间接收协议
    public NetReceiveKickOutUser(NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);

        int ip = bs.ReadInt();
        int errorID = bs.ReadInt();
        string errorTips = string.Empty;

        switch (errorID)
        {
            // Code 0 and any unlisted code leave errorTips empty, so nothing is queued.
            case 0:
                break;
            case 1:
                errorTips = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case 2:
                errorTips = LanguageManager.GetText(LanguageKey.NO_HOST_NO_PERMISSIONS);
                break;
            case 3:
                errorTips = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case 4:
                errorTips = LanguageManager.GetText(LanguageKey.NOT_KILL_OUT_ONESELF);
                break;
        }

        if (!string.Empty.Equals(errorTips))
        {
            InfoQueue.I.Enqueue(errorTips);
        }
    }
}
