/*
 * Handles a server notice for the local player. It reads a player id and a tip id. If the client
 * connection is not closed, it clears PhonePlatformEvent.LoginSuccess and picks a tip to show
 * through AppStartManager based on the tip id.
 */
using AppStart;
using CS.Net;
using UnityEngine;

public class NetReceiveOfflineLocalPlayer
{
    int TipsId;

    public NetReceiveOfflineLocalPlayer(NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);

        // Reading starts right after BeginRead, with no TOID call before the first int.
        int playerId = bs.ReadInt();
        TipsId = bs.ReadInt();

        if (PhotonTool.clinet.state != NetState.Closed)
        {
            Socketerror tXmlsocketerror = XmlsManager.Inst.socketerror.GetDataByID(10058);
            PhonePlatformEvent.LoginSuccess = false;
            switch (TipsId)
            {
                case 0:
                    AppStartManager.Inst.SetTipContent(tXmlsocketerror);
                    break;
                case 1:
                    AppStartManager.Inst.SetTipContent(tXmlsocketerror);
                    break;
                // Tip id 2 and any unlisted id show nothing, though LoginSuccess has already been
                // cleared above.
                case 2:
                    break;
                case 3:
                    AppStartManager.Inst.SetTipContent(tXmlsocketerror, LanguageManager.GetText(LanguageKey.GAME_TIP_NETEXCEPTION_2));
                    break;
                default:
                    break;
            }
        }
    }
}
