/*
 * Receives a battle reward announcement, keeps it as a message object and also posts it into chat
 * as a system announcement. The receiver reads the message id with TOID and passes the stream to
 * MsgBattleResultRewardAnnouncement. Its constructor reads the payload fields in order and builds
 * a ChatData of type 6 with ID and playerID set to -1. It formats the text from the player name,
 * the box's name and the reward's name, adds the chat to the chat manager, and queues itself with
 * MsgSender.
 */
using System;
using CS.Net;

// 战斗结束获得奖励
public class NetReceiveBattleResultRewardAnnouncement
{
    public NetReceiveBattleResultRewardAnnouncement(NetPacket package)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginRead(package);
        UInt16 id = 0;
        bit.TOID(out id);
        MsgBattleResultRewardAnnouncement msg = new MsgBattleResultRewardAnnouncement(bit, id);
    }
}

public class MsgBattleResultRewardAnnouncement : MsgBase
{
    public int playerId;
    public string playerName;
    public int boxId;
    public int boxCount;
    public int useItemId;
    public int useItemCount;
    public int rewardId;
    public int rewardCount;
    public int time;
    public MsgBattleResultRewardAnnouncement(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        playerId = bs.ReadInt();
        playerName = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
        boxId = bs.ReadInt(); 
        boxCount = bs.ReadInt(); 
        useItemId = bs.ReadInt(); 
        useItemCount = bs.ReadInt(); 
        rewardId = bs.ReadInt(); 
        rewardCount = bs.ReadInt();
        time = bs.ReadInt();
        // add chat data
        NewChat.part.ChatData chat = new NewChat.part.ChatData();
        chat.ID = -1;
        chat.type = 6;///系统消息中的公告
        chat.playerID = -1;//-1玩家自己
        chat.name = playerName;
        chat.time = time;
        // useItemUibase is filled from rewardId, not useItemId, so the last format argument is the
        // reward item's name.
        Uibase useItemUibase = new Uibase();
        EquipTool.GetUIBaseByID(rewardId, ref useItemUibase);
        Uibase boxUibase = new Uibase();
        EquipTool.GetUIBaseByID(boxId, ref boxUibase);
        chat.message = string.Format(LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ANNOUNCEMENT), chat.name, boxUibase.name, useItemUibase.name);
        GameProData.Inst().chatManager.AddChatDataByDic(chat);
        MsgSender.Instance.AddMsg(this);
    }
}
