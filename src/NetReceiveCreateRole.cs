/*
 * Handles the role creation reply. MsgCreateRole reads the player id and result id. It shows the
 * NAME_ERROR tip for results 1 and 2 and the NAME_REPEAT tip for 3. It queues itself with
 * MsgSender for every result, so listeners receive successes and failures alike.
 */
using System;
using CS.Net;
using UnityEngine;

public class NetReceiveCreateRole
{
    public NetReceiveCreateRole(NetPacket pack)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(pack);
        UInt16 id = 0;
        mReceiveNetBitStream.TOID(out id);
        MsgCreateRole msg = new MsgCreateRole(mReceiveNetBitStream, id);
    }
}
public class MsgCreateRole : MsgBase
{
    public int PlayerId;
    public int ResultId;
    public MsgCreateRole(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ResultId = bs.ReadInt();
        Debug.Log("NetReceiveCreateRole 1->" + PlayerId + " - " + ResultId);
        switch (ResultId)
        {
            case 1:
            case 2:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.NAME_ERROR));
                break;
            case 3:
                TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.NAME_REPEAT));
                break;
            default:

                break;
        }
        MsgSender.Instance.AddMsg(this);
    }
}
