/*
 * Reads a result code and a player id from the chat deletion reply. Result 1 is logged as an
 * unknown error; every other code has no effect.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveDeletedFriendChat
{

    public NetReceiveDeletedFriendChat(NetPacket pack)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        int result = inputStream.ReadInt();
        int playerId = inputStream.ReadInt();

        switch (result)
        {
            case 0:

                break;
            case 1:

                Debug.Log("未知错误");
                break;

        }
    }
}
