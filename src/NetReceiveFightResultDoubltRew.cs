/*
 * Shows a tip for the double-reward claim reply. The first int is the protocol number and the
 * second is the status code.
 */
using UnityEngine;

using CS.Net;
public class NetReceiveFightResultDoubltRew
{
    public NetReceiveFightResultDoubltRew(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        //读协议号
        int giveNum = inputStream.ReadInt();
        int msdConnID = inputStream.ReadInt();

        // Status 0 picks the already-claimed text and 1 the failure text. Any other status leaves
        // tipString null, and null is enqueued.
        string tipString = null;
        //已领取
        if(msdConnID == 0)
        {
            tipString = LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_4);
        }
        //领取失败
        else if(msdConnID == 1)
        {
            tipString = LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_5);
        }
        InfoQueue.I.Enqueue(tipString);
    }
}
