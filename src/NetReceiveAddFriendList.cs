/*
 * Decodes one friend record from an incoming packet and adds it to the friend manager held by
 * GameProData. The constructor does all the work. It reads the fields in the order the packet lays
 * them out, copies them into a new FriendData, and passes that to AddFriendData. Reading is
 * positional, so every read must stay in step with the sender's layout.
 */
using CS.Net;

public class NetReceiveAddFriendList
{
    public NetReceiveAddFriendList(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        // BeginRead binds the stream to this packet, and every Read call below depends on it.
        mReceiveNetBitStream.BeginRead(package);
        int result = mReceiveNetBitStream.ReadInt();
        int state = mReceiveNetBitStream.ReadInt();
        int icon = mReceiveNetBitStream.ReadInt();
        int level = mReceiveNetBitStream.ReadInt();
        int unionId = mReceiveNetBitStream.ReadInt();
        int isOnline = mReceiveNetBitStream.ReadInt();

        // The name takes a fixed 32-length slot, so the ints after it start at the same offset
        // whatever the name's text.
        string name = mReceiveNetBitStream.ReadFixLengthString(32);
        int fightTeamId = mReceiveNetBitStream.ReadInt();
        int vipLevel = mReceiveNetBitStream.ReadInt();
        int stateType = mReceiveNetBitStream.ReadInt();
        int winCount = mReceiveNetBitStream.ReadInt();
        int lastLogin = mReceiveNetBitStream.ReadInt();
        int danGrading = mReceiveNetBitStream.ReadInt();
        int star = mReceiveNetBitStream.ReadInt();
        int maxScore = mReceiveNetBitStream.ReadInt();
        // This field is read as a single byte, unlike its neighbours. Reading it as an int would
        // shift every field after it.
        int isfollow = mReceiveNetBitStream.ReadByte();
        int addtime = mReceiveNetBitStream.ReadInt();
        int uavid = mReceiveNetBitStream.ReadInt();
        int uavLv = mReceiveNetBitStream.ReadInt();
        int countryId = mReceiveNetBitStream.ReadInt();

        FriendData mFriendData = new FriendData();
        // friendId comes from the int read into state, and the record's state comes from
        // stateType.
        mFriendData.friendId = state;
        mFriendData.isOnline = isOnline;
        mFriendData.name = GameStaticData.GetNormalName(name);
        mFriendData.fightTeamId = fightTeamId;
        mFriendData.unionId = unionId;
        mFriendData.level = level;
        mFriendData.vipLevel = vipLevel;
        mFriendData.icon = icon;
        mFriendData.lastLogin = lastLogin;
        mFriendData.state = stateType;
        mFriendData.winCount = winCount;
        mFriendData.danGrading = danGrading;
        mFriendData.star = star;
        mFriendData.maxScore = maxScore;
        mFriendData.isfollow = isfollow;
        mFriendData.addtime = addtime;
        mFriendData.uavid = uavid;
        mFriendData.uavLv = uavLv;
        mFriendData.countryId = countryId;

        GameProData.Inst().mFriendManager.AddFriendData(mFriendData);
    }
}
