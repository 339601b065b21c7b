/*
 * Parses a friend-search reply into the friend manager's add list. A leading int gives the entry
 * count. Each entry is five ints followed by a 32-char name, and the name is normalized before the
 * entry is stored under its friend id.
 */
using CS.Net;
/// <summary>
/// 搜索玩家编号
/// </summary>
public class MsgSearchFriends : MsgBase
{
    private NetBitStream bs;
    private ushort msgid;

    public MsgSearchFriends(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        // A count of zero or less skips the loop, so nothing is added.
        int count = bs.ReadInt();
        for (int i = 0; i < count; i++)
        {
            FriendAddData data = new FriendAddData();
            data.friendId = bs.ReadInt();
            data.icon = bs.ReadInt();
            data.level = bs.ReadInt();
            data.viplevel = bs.ReadInt();
            data.countryId = bs.ReadInt();
            string playerName = string.Empty;
            // The name takes a fixed 32 chars on the wire whatever its real length, so the next
            // entry starts right after it.
            bs.ReadCharArray(out playerName, 32);
            data.name = GameStaticData.GetNormalName(playerName);
            GameProData.Inst().mFriendManager.mFriendAddList.Add(data.friendId, data);
        }
    }
}
