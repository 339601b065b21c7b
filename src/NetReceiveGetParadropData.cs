/*
 * Handles the paradrop reward reply. The constructor reads user id, error code, paradrop id and
 * two reward values, logs them, and passes them to OnReceivePara, which shows a reward or error
 * tip and sets GameStaticData.isShowParadrop. The paradrop id is kept in a field so EnterCallBack
 * can log it when the reward tip invokes it.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 从服务器获取过山车数据
/// </summary>
public class NetReceiveGetParadropData
{
    int paradropid;
    public NetReceiveGetParadropData(NetPacket packet)
    {
        Debug.LogError("NetReceiveGetParadropData");
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);

        int userId = bs.ReadInt();
        int errorCode = bs.ReadInt();
        this.paradropid = bs.ReadInt();
        int reward1 = bs.ReadInt();
        int reward2 = bs.ReadInt();

        Debug.LogError(reward1 + "--" + reward2 + "//" + errorCode);

        // reward1 arrives as the item id and reward2 as the count shown in the tip.
        OnReceivePara(errorCode, reward1, reward2);
    }

    public void OnReceivePara(int error, int rewardId, int rewardNum)
    {
        if (error == 0)
        {
            // A success with reward id 0 returns here, so isShowParadrop keeps its value.
            if (rewardId == 0) return;

            TipsUibase tip = new TipsUibase();
            Uibase base_ = new Uibase();
            tip.num = rewardNum;
            // base_ is filled by ref from the reward id, and both its type and the object itself
            // go into the tip.
            EquipTool.GetUIBaseByID(rewardId, ref base_);
            tip.type = base_.type;
            tip.uibase = base_;
            TipType tType = TipType.PropGet;
            TipExpand.AddTipMsgQueue(TipSystem.Inst, tType, new object[] { ERewardTitleType.NormalGet, new object[] { tip } }, new Callback<object>(EnterCallBack));
            GameStaticData.isShowParadrop = 0;
        }
        if (error == 1)
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_5)) }, null, null);
            GameStaticData.isShowParadrop = 0;
        }
        if (error == 2)
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_5)) }, null, null);
            GameStaticData.isShowParadrop = 0;
        }
        if (error == 3)
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_6)) }, null, null);
            GameStaticData.isShowParadrop = 0;
        }
        // A success with a reward and codes 1 to 3 set isShowParadrop to 0, only code 4 sets it to
        // 1, and codes above 4 change nothing.
        if (error == 4)
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.GAMESTATICDATA_3)) }, null, null);
            GameStaticData.isShowParadrop = 1;
        }
    }

    void EnterCallBack(object param)
    {
        Debug.LogError("-------------EnterCallBack--------------"+paradropid);
    }
}
