/*
 * Reads a blacklist-add reply, parses the friend record through
 * FriendListManager.GetDataFriendByStream, and always shows the add-to-blacklist success tip.
 */
using CS.Net;

public class NetReceiveAddToBlackList
{
	public NetReceiveAddToBlackList(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        int size = mReceiveNetBitStream.ReadInt();
        DataFriend mToData = GameProData.Inst().FriendListManager.GetDataFriendByStream(mReceiveNetBitStream);
        TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.ADD_BLACK_LIST_SUCCESSFUL));
    }
}
