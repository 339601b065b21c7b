/*
 * Refreshes a player's cached status from a server update. After the header int and player id, it
 * reads fourteen ints and copies them onto that player's existing entries in the blacklist and the
 * friend list. No entry is created, so an id found in neither list is read and dropped.
 */
using UnityEngine;

using CS.Net;
public class NetReceiveFriendIsOnline
{
    /// <summary>
    /// 修改好友的状态
    /// </summary>
    /// <param name="package"></param>
    public NetReceiveFriendIsOnline(NetPacket package)
    {
        CS.Net.NetBitStream inputStream = new CS.Net.NetBitStream();
        inputStream.BeginRead(package);
        int msdConnID = inputStream.ReadInt();

        // This id is the key looked up in both lists below.
        int playerId = inputStream.ReadInt();

        // Wire order here is online flag, level, union id, fight team id, icon, vip level and last
        // login. The union id comes before the team id, unlike the assignment order below.
        int friendIsOnline = inputStream.ReadInt();
        int friendLevel = inputStream.ReadInt();
        int friendUntilId = inputStream.ReadInt();
        int friendFightTeamId = inputStream.ReadInt();
        int FriendIcon = inputStream.ReadInt();
        int friendVipl = inputStream.ReadInt();
        int lastlogin = inputStream.ReadInt();

        // 好友状态；1好友-天梯主界面2好友-1v1主界面3好友-选择技能界面4好友-开局载入界面5好友对战界面
        int state = inputStream.ReadInt();

        // 胜利盘数；
        int win = inputStream.ReadInt();

        // danGrading, star, maxScore and the uav id and level close the packet; only friend
        // entries keep them.
        int danGrading = inputStream.ReadInt();
        int star = inputStream.ReadInt();
        int maxScore = inputStream.ReadInt();
        int uavid = inputStream.ReadInt();
        int uavLv = inputStream.ReadInt();
        // A blacklisted entry takes only the seven profile fields; state, win count, danGrading,
        // star, maxScore and the uav values are not kept for it.
        if (GameProData.Inst().mFriendManager.mBlackList.ContainsKey(playerId))
        {
            GameProData.Inst().mFriendManager.mBlackList[playerId].isOnline = friendIsOnline;
            GameProData.Inst().mFriendManager.mBlackList[playerId].level = friendLevel;
            GameProData.Inst().mFriendManager.mBlackList[playerId].fightTeamId = friendFightTeamId;
            GameProData.Inst().mFriendManager.mBlackList[playerId].unionId = friendUntilId;
            GameProData.Inst().mFriendManager.mBlackList[playerId].icon = FriendIcon;
            GameProData.Inst().mFriendManager.mBlackList[playerId].vipLevel = friendVipl;
            GameProData.Inst().mFriendManager.mBlackList[playerId].lastLogin = lastlogin;
        }
        // A friend entry takes all fourteen values, and a player present in both lists has both
        // entries updated.
        if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(playerId))
        {
            GameProData.Inst().mFriendManager.mFriendList[playerId].isOnline = friendIsOnline;
            GameProData.Inst().mFriendManager.mFriendList[playerId].level = friendLevel;
            GameProData.Inst().mFriendManager.mFriendList[playerId].fightTeamId = friendFightTeamId;
            GameProData.Inst().mFriendManager.mFriendList[playerId].unionId = friendUntilId;
            GameProData.Inst().mFriendManager.mFriendList[playerId].icon = FriendIcon;
            GameProData.Inst().mFriendManager.mFriendList[playerId].vipLevel = friendVipl;
            GameProData.Inst().mFriendManager.mFriendList[playerId].lastLogin = lastlogin;
            GameProData.Inst().mFriendManager.mFriendList[playerId].state = state;
            GameProData.Inst().mFriendManager.mFriendList[playerId].winCount = win;
            GameProData.Inst().mFriendManager.mFriendList[playerId].danGrading = danGrading;
            GameProData.Inst().mFriendManager.mFriendList[playerId].star = star;
            GameProData.Inst().mFriendManager.mFriendList[playerId].maxScore = maxScore;
            GameProData.Inst().mFriendManager.mFriendList[playerId].uavid = uavid;
            GameProData.Inst().mFriendManager.mFriendList[playerId].uavLv = uavLv;
            
        }
    }
}
