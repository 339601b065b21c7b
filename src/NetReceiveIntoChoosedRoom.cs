/*
 * Reads three ints from a room-entry reply and acts only on the third, a result code. Codes 1 to 4
 * each log their own failure message. Any other value, including 0 and negatives, falls to the
 * default branch and logs success.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveIntoChoosedRoom  {

    public NetReceiveIntoChoosedRoom(NetPacket packet)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(packet);
        int player = readBset.ReadInt();
        int megicnum = readBset.ReadInt();
        int arg = readBset.ReadInt();
        switch (arg)
        {
            case 1:
                UnityEngine.Debug.Log("进入房间出错");
                break;
            case 2:
                UnityEngine.Debug.Log("进入房间出错----没有这个房间了");
                break;
            case 3:
                UnityEngine.Debug.Log("进入房间出错----房间已满");
                break;
            case 4:
                UnityEngine.Debug.Log("进入房间出错----已经在房间中");
                break;
            default:
                UnityEngine.Debug.Log("进入房间成功");
                break;
        }
    }

}
