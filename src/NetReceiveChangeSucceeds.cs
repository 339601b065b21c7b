/*
 * Reads the server's result for a change-troops request and puts a localized tip in the info queue
 * for the parameter-error and not-host codes; success or any other code shows nothing and raises
 * no notification.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 客户端接收修改队伍(成功或大于4人)
/// </summary>
public class NetReceiveChangeSucceeds
{
    public NetReceiveChangeSucceeds(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);

        // The player id is read only to reach the result code.
        int nsPlayerId = bitStream.ReadInt();
        int nsResult = bitStream.ReadInt();
        string tip = string.Empty;
        switch (nsResult)
        {
            case (int)ChangeTroopsNetResult.CTSUCCEES:

                break;
            case (int)ChangeTroopsNetResult.CTERROR_PARAM:
                tip = LanguageManager.GetText(LanguageKey.GAME_TIP_KICKUNKNOWERROR);
                break;
            case (int)ChangeTroopsNetResult.CTERROR_NOT_MASTER:
                tip = LanguageManager.GetText(LanguageKey.NO_HOST_NO_PERMISSIONS);
                break;
        }

        if (tip != string.Empty)
        {
            InfoQueue.I.Enqueue(tip);
        }
    }
}
