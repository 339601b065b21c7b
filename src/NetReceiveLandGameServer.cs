/*
 * Reads a user ID and a login result flag. Flag 0 logs success and returns before any message is
 * created. Flag 5 queues an activation-code tip, flag 6 does nothing extra, and any other flag
 * logs the failure. For every nonzero flag, a GetReceiveLandGameServerMsg carrying that flag is
 * then queued.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveLandGameServer
{

    public NetReceiveLandGameServer(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int vUserId = readBset.ReadInt();
        int vFlag = readBset.ReadInt();

        switch (vFlag)
        {
            case 0:
                Debug.Log("LINK GAME SERVER SUCCESSFUL");
                return;
            case 5:
                TipExpand.AddTipMsg(this, TipType.ActivationCode, new string[] { LanguageManager.GetText(LanguageKey.ACTIVATION_CODE) }, null);
                break;
            case 6:
                break;
            default :
                Debug.Log(">>LINK GAME SERVER FAILURE id = " + vFlag);
                break;
        }

        GetReceiveLandGameServerMsg msg = new GetReceiveLandGameServerMsg(vFlag);
    }
}

public class GetReceiveLandGameServerMsg : MsgBase
{
    public int vErrorId;

    public GetReceiveLandGameServerMsg(int vErrorId)
    {
        // The type is assigned in the body instead of passed to a base constructor, so every
        // instance carries 7002.
        msgType = 7002;
        this.vErrorId = vErrorId;
        MsgSender.Instance.AddMsg(this);
    }
}
