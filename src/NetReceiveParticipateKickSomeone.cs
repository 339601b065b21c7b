/*
 * Reads a user ID and a result code. Only result 3 shows a text popup, and every other result is
 * ignored.
 */
using UnityEngine;

using CS.Net;

public class NetReceiveParticipateKickSomeone
{
    public NetReceiveParticipateKickSomeone(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int userId = readBset.ReadInt();
        int result = readBset.ReadInt();
        if (result == 3)
        {
            TextInfoPopupManager.instance.AddTextInfo(LanguageManager.GetText(LanguageKey.GAME_TIP_KICKHASBEKICKERROR));
        }
    }
}
