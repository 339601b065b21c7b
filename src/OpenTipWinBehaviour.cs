/*
 * Hides the UI root when a PvP instance exists and parses des as a HudType name. It records that
 * type as the guide's last opened window and shows the window. A des naming no member throws.
 */
using UnityEngine;
using Guide;
using NewRoom;
using CSUI;
using System;

public class OpenTipWinBehaviour : GuideBehaviourBase
{
    public OpenTipWinBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (PhotonTool.pvp != null)
        {
            PhotonTool.pvp.guide.HideUIRoot();
        }
        HudType combination = (HudType)((int)Enum.Parse(typeof(HudType), _data.des));
        GuideManager.Inst.lastOpenWin = combination;
        CSUI.Core.UIManager.GetInstance().ShowWindow(combination);
    }
}
