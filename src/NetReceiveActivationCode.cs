/*
 * Reads a player id, a type and a result code from an incoming packet, shows a localized
 * ACTIVATION_CODE_ERROR tip for codes 1 to 3, and queues a message carrying the code through
 * MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveActivationCode {

    public NetReceiveActivationCode(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        int result = 0;
        // If reading throws, the exception is logged and result stays 0, which the switch below
        // then treats as the success case.
        try
        {
            bs.BeginRead(package);
            int play_id = bs.ReadInt();
            int type = bs.ReadInt();
            result = bs.ReadInt();
        }
        catch (System.Exception et )
        {
            Debug.LogException(et);
        }
        switch (result)
        {
            case 0:
                Debug.Log("成功");
                break;
            case 1:
            case 2:
            case 3:
                TipExpand.AddTipMsg(this, TipType.DEFAULT,new object[] { LanguageManager.GetText(LanguageKey.ACTIVATION_CODE_ERROR)});
                break;
        }
        NetReceiveActivationCodeMsg msg = new NetReceiveActivationCodeMsg(result);
    }
}
public class NetReceiveActivationCodeMsg : MsgBase
{
    public int vErrorId;
    public NetReceiveActivationCodeMsg(int vErrorId)
    {
        msgType = (int)NetReceiveMessageID.RECEIVE_ACTIVATION_CODE;
        this.vErrorId = vErrorId;
        MsgSender.Instance.AddMsg(this);
    }
}
