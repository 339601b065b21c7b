/*
 * Reads past the user ID and stores the next int, the role flag, unchanged in the player's hasRole
 * field.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveIsHasRole  {

    public NetReceiveIsHasRole(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int userId = readBset.ReadInt();
        int userHasRole = readBset.ReadInt();   //0没有  1有

        GameProData.Inst().player.hasRole = userHasRole;
    }
}
