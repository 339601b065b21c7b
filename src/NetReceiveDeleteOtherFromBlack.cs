/*
 * Handles the server's reply to taking a player off the blacklist: it reads an id, a result code
 * and the player id, and only a result of 0 changes any state.
 */
using System.Collections.Generic;
using UnityEngine;
using CS.Net;

public class NetReceiveDeleteOtherFromBlack
{

    public NetReceiveDeleteOtherFromBlack(NetPacket package)
    {
        
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        int id = inputStream.ReadInt();
        int result = inputStream.ReadInt();
        int playerID = inputStream.ReadInt();
		// On 0 the player is dropped from the local blacklist. If the friend window's blacklist
		// tab is current, the id and tab type are also recorded in WinFriend's static fields.
		// Other codes are ignored.
		switch (result)
		{
		    case 0: 
            {

                if (GameProData.Inst().mFriendManager.mBlackList.ContainsKey(playerID))
                {
                    GameProData.Inst().mFriendManager.mBlackList.Remove(playerID);
                }
                if (WinFriend.currEFriendTabType == WinFriend.EFriendTabType.Blacklist)
                {
                    WinFriend.deleteFriendId = playerID;
                    WinFriend.deleteFriendTabType = WinFriend.EFriendTabType.Blacklist;
                }
            }
            break;

        }

	}
}
