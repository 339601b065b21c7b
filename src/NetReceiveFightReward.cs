/*
 * Stores a finished match's rewards for the battle result screens. It reads a win flag (nonzero
 * means won), then gold, experience, honor, the ace player id, four item ids and a counted prop
 * list, with no header int skipped first. The values land in GameProData and GameStaticData, and
 * both result screens are flagged to show.
 */
using System.Collections.Generic;
using UnityEngine;

using CS.Net;

using UIFight.Part;

public class NetReceiveFightReward : MonoBehaviour
{
    public NetReceiveFightReward(NetPacket pack)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        bool isWin = inputStream.ReadInt() == 0 ? false : true;
        int goldAdd = inputStream.ReadInt();
        int expAdd = inputStream.ReadInt();
        int honorAdd = inputStream.ReadInt();
        int aceId = inputStream.ReadInt();

        int item0ID = inputStream.ReadInt();
        int item1ID = inputStream.ReadInt();
        int item2ID = inputStream.ReadInt();
        int item3ID = inputStream.ReadInt();

        // The list length is a ushort, so at most 65535 pairs of prop id and count follow.
        ushort itemListSize = inputStream.ReadUShort();//物品数组的大小

        RewardPropData rewardpropdata = null;
        //先清除
        if (GameProData.Inst().rewardPropDatalist != null)
        {
            GameProData.Inst().rewardPropDatalist.Clear();
            GameProData.Inst().rewardPropDatalist = null;
        }
        GameProData.Inst().rewardPropDatalist = new List<RewardPropData>();
        for (int i = 0; i < itemListSize; i++)
        {
            rewardpropdata = new RewardPropData();
            rewardpropdata.propId = inputStream.ReadInt();
            rewardpropdata.num = inputStream.ReadInt();
            // Both ints of a pair are read before this check, which keeps the stream aligned. A
            // pair with a zero id or a zero count is skipped; for example, (101,2), (0,5), (7,0)
            // leave only (101,2).
            if (rewardpropdata.propId == 0 || rewardpropdata.num == 0)
                continue;

            GameProData.Inst().rewardPropDatalist.Add(rewardpropdata);
        }

        //保存赋值
        GameStaticData.PVPIsWin = isWin;
        GameProData.Inst().rewardGoldAdd = goldAdd;
        GameProData.Inst().rewardExpAdd = expAdd;
        GameProData.Inst().AceUserId = aceId;
        GameProData.Inst().rewardHonorAdd = honorAdd;
        GameProData.Inst().advertiseThing[0] = item0ID;
        GameProData.Inst().advertiseThing[1] = item1ID;
        GameProData.Inst().advertiseThing[2] = item2ID;
        GameProData.Inst().advertiseThing[3] = item3ID;
        UIFight.Part.UIFightBattleResult.showWinLost = true;
        

        UIFightBattleResultRaid.showWinLost = true;
        

    }
}
