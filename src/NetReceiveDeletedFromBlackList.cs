/*
 * Handles the reply to taking a player off the blacklist: after the header int, the player id is
 * removed through FriendListManager and a success tip is shown, with no result code checked.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveDeletedFromBlackList
{

    public NetReceiveDeletedFromBlackList(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream inputStream = new CS.Net.NetBitStream();
        inputStream.BeginRead(package);

        int msdConnID = inputStream.ReadInt();

        int playerId = inputStream.ReadInt();

        Debug.Log("玩家将某人移出黑名单返回 == " + playerId);

        GameProData.Inst().FriendListManager.RemoveBlackFormListByID(playerId);
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.DEL_BLACK_LIST_SUCCESSFUL) });
    }
}
