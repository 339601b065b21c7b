/*
 * Reads one player record field by field from a packet, copies it into a FriendBlackData and hands
 * it to the friend manager's AddFriendBlackData.
 */
using CS.Net;

public class NetReceiveAddBlackData
{
    public NetReceiveAddBlackData(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        int playerID = bs.ReadInt();
        int friendID = bs.ReadInt();
        int icon = bs.ReadInt();
        int level = bs.ReadInt();
        int isOnline = bs.ReadInt();
        int unionID = bs.ReadInt();
        // The name sits in a fixed-length slot of 32; reading any other length would shift every
        // later field, from fightTeamId to countryId.
        string name = bs.ReadFixLengthString(32);
        int fightTeamId = bs.ReadInt();
        int vipLevel = bs.ReadInt();
        int lastLogin = bs.ReadInt();
        int countryId = bs.ReadInt();
        FriendBlackData data = new FriendBlackData();
        data.friendId = friendID;
        data.icon = icon;
        data.level = level;
        data.vipLevel = vipLevel;
        data.name =GameStaticData.GetNormalName(name);
        data.fightTeamId = fightTeamId;
        data.unionId = unionID;
        data.isOnline = isOnline;
        data.lastLogin = lastLogin;
        data.countryId = countryId;
        GameProData.Inst().mFriendManager.AddFriendBlackData(data);
    }
}
