/*
 * Handles the server's check of a chosen nickname. Status 1 (unknown error) and status 2 (name
 * exists) are only logged. Any other status counts as success and stores the returned name in
 * GameStaticData.RandomName.
 */
using System;
using CS.Net;
using UnityEngine;

public class NetReceiveCheckNameIsOk
{
    public NetReceiveCheckNameIsOk(NetPacket pack)
    {
        Debug.Log("\t验证玩家昵称是否合法返回，服务器发送给客户端");
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(pack);
        Int32 size = mReceiveNetBitStream.ReadInt();
        string name = mReceiveNetBitStream.ReadFixLengthString(32);
        Int32 vNameStat = mReceiveNetBitStream.ReadInt();
        switch (vNameStat)
        {
            case 1:
                Debug.Log("表示未知错误");
                break;
            case 2:
                Debug.Log(",表示昵称存在");
                break;
            default:
                Debug.Log("成功");
                GameStaticData.RandomName = name;
                break;
        }
    }
}
