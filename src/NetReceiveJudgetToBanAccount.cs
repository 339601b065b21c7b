/*
 * Reads an ID, a flag and a time value. Flag 0 picks the success text and flag 1 the failure text,
 * and either is formatted with the time. Any other flag leaves the string empty, and an empty
 * string is not enqueued into InfoQueue.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveJudgetToBanAccount  {

    public NetReceiveJudgetToBanAccount(NetPacket packet)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(packet);
        int vAuthId = readBset.ReadInt();
        int vFlag = readBset.ReadInt();
        int vTime = readBset.ReadInt();

        string str = string.Empty;
        if (vFlag == 0)
        {
            str = string.Format(LanguageManager.GetText(LanguageKey.Judget_ToBanAccout_Succeed), vTime);
        }
        else if (vFlag == 1)
        {
            str = string.Format(LanguageManager.GetText(LanguageKey.Judget_ToBanAccout_Faile), vTime);
        }

        if (str != string.Empty)
        {
            InfoQueue.I.Enqueue(str);
        }
    }

}
