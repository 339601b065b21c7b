/*
 * Runs a guide step that shows or hides one fight-screen button or button effect, then broadcasts
 * GUIDE_PART_END so the guide moves on. The step's des text is split on commas: the first field
 * picks the control and the second field is compared with "0".
 */
using Broadcast;
using CSUI.Core;
using System.Collections.Generic;
using static UITools;

///战斗按钮操作
public class FightBtnChangeBehaviour : GuideBehaviourBase
{
    static Dictionary<string, int> vn;

    public FightBtnChangeBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        // If _data is null, only a log line is written and GUIDE_PART_END is never broadcast from
        // here.
        if (_data != null)
        {
            OnFightBtnChange(_data.des);
        }
        else
        {
            CSDebug.Log("FightBtnChangeBehaviour: data is error.");
        }
    }
   
    void OnFightBtnChange(string config)
    {
        PVPGuide gameFightUiManager = PhotonTool.pvp.guide;
        // For example des "Grenade,0" splits into ["Grenade","0"], so ShowGrenadeBtn receives
        // true, while "Grenade,1" passes false.
        string[] strArr = config.Split(',');
        switch (strArr[0])
        {
            case "Bag":
                //物品栏
                break;
            // QuickChange and ChangeGun set GuideManager.Inst.isShowChangeGun to opposite values
            // before calling the UI, so the flag records which of the two ran last.
            case "QuickChange":
                //快速换枪
                GuideManager.Inst.isShowChangeGun = false;
                gameFightUiManager.ShowQuickChangeBtn(strArr[1]=="0");
                break;
            case "Grenade":
                //手雷
                gameFightUiManager.ShowGrenadeBtn(strArr[1] == "0");
                break;
            case "Squat":
                //蹲下按钮
                gameFightUiManager.ShowSquatBtn(strArr[1] == "0");
                break;
            case "Jump":
                //跳跃按钮
                gameFightUiManager.ShowJumpBtn(strArr[1] == "0");
                break;
            case "ChangeGun":
                //换枪按钮
                GuideManager.Inst.isShowChangeGun = true;
                gameFightUiManager.ShowChangeGuns(strArr[1] == "0");
                break;
            case "QuickChangeGunEffect":
                //快速换枪光效
                gameFightUiManager.ShowQuickChangeEffect(strArr[1] == "0");
                break;
            case "BagBtnEffect":
                //背包按钮光效
                gameFightUiManager.ShowBagEffect(strArr[1] == "0");
                break;
            case "GrenadeEffect":
                //手雷按钮光效
                gameFightUiManager.ShowGrenadeEffect(strArr[1] == "0");
                break;
            case "FireEffect":
                //开火按钮光效
                gameFightUiManager.ShowOtherFireEffect(strArr[1] == "0");
                break;
        }

        //步骤结束
        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
    }
}
