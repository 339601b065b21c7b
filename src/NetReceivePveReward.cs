/*
 * Replaces pveRewardData with a new record of pass flag, exp, money, item id and item count. It
 * invokes onGetPVERewardList, then turns off firing and moving in BattleFightManager.
 */
using CS.Net;

public class NetReceivePveReward
{
    public NetReceivePveReward(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int userId = bs.ReadInt();
        // time is read only to advance past it; it is not stored.
        int time=bs.ReadInt();
        GameProData.Inst().pveRewardData = null;

        GameProData.Inst().pveRewardData = new PveRewardData();
        GameProData.Inst().pveRewardData.isPass = bs.ReadInt();
        GameProData.Inst().pveRewardData.exp = bs.ReadInt();
        GameProData.Inst().pveRewardData.money = bs.ReadInt();
        GameProData.Inst().pveRewardData.itemId = bs.ReadInt();
        GameProData.Inst().pveRewardData.itemNum = bs.ReadInt();

        GameProData.Inst().onGetPVERewardList.Invoke();
        BattleFightManager.Inst.isCanFire = false;
        BattleFightManager.Inst.isCanMove = false;
    }

}
