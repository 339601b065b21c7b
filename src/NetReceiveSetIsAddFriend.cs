/*
 * Stores whether others may add the player as a friend: state 1 gives true and any other value
 * gives false.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveSetIsAddFriend
{
    public NetReceiveSetIsAddFriend(NetPacket package)
    {
        NetBitStream _buf = new NetBitStream();
        _buf.BeginRead(package);

        int playerID = _buf.ReadInt();

        int state = _buf.ReadInt();

        Debug.Log("是否添加好友 == " + state.ToString());
        GameProData.Inst().player.me.isAddFriend = state == 1 ? true : false;
    }
}
