/*
 * Loads the local player's friend settings: after the header int, three ints give the add-friend,
 * receive-message and receive-invite switches.
 */
using UnityEngine;

using CS.Net;
public class NetReceiveFriendSetting
{
    public NetReceiveFriendSetting(NetPacket package)
    {
        CS.Net.NetBitStream inputStream = new CS.Net.NetBitStream();
        inputStream.BeginRead(package);
        int msdConnID = inputStream.ReadInt();

        int addfriend = inputStream.ReadInt();
        int receiveMessage = inputStream.ReadInt();
        int receiveInvite = inputStream.ReadInt();

        // Only a value of exactly 1 turns a switch on; 0, 2 or any other value turns it off.
        GameProData.Inst().player.me.isAddFriend = addfriend == 1 ? true : false;
        GameProData.Inst().player.me.isReceiveMessage = receiveMessage == 1 ? true : false;
        GameProData.Inst().player.me.isReceiveInvite = receiveInvite == 1 ? true : false;
    }
}
