/*
 * Replaces pveRewardData with a new record holding the pass flag, score and three star values.
 * Only result 0 invokes onGetPVERewardList; result 1 logs a failure and any other value logs an
 * empty string.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePveFightReward : MonoBehaviour {

    public NetReceivePveFightReward(NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(pack);

        int userId = bs.ReadInt();
        int result = bs.ReadInt();

        GameProData.Inst().pveRewardData = null;

        GameProData.Inst().pveRewardData = new PveRewardData();
        // The reward fields are read for every result, so the record is replaced even on failure.
        GameProData.Inst().pveRewardData.isPass = bs.ReadInt();
        GameProData.Inst().pveRewardData.score = bs.ReadInt();
        GameProData.Inst().pveRewardData.star1 = bs.ReadInt();
        GameProData.Inst().pveRewardData.star2 = bs.ReadInt();
        GameProData.Inst().pveRewardData.star3 = bs.ReadInt();

        string index = string.Empty;
        switch (result)
        {
            case 0:
                index = ("pve result succellful");
                GameProData.Inst().onGetPVERewardList.Invoke();
                break;

            case 1:
                index = ("pve result failure");
                break;
        }

        Debug.Log(index);
        
    }
}
