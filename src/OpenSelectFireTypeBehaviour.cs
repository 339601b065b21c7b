/*
 * Hides all fight UI when a PvP instance exists, then opens the HUD whose HudType name equals the
 * step's des. Enum.Parse throws if des names no member. The step is not ended here.
 */
using UnityEngine;
using Guide;
using NewRoom;
using CSUI;
using System;
using CSUI.Core;

public class OpenSelectFireTypeBehaviour : GuideBehaviourBase
{
    public OpenSelectFireTypeBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (PhotonTool.pvp != null)
        {
            PhotonTool.pvp.guide.HideAllFightUI();
        }
        HudType combination = (HudType)((int)Enum.Parse(typeof(HudType), _data.des));
        HudManager.Instance.OpenHud(combination,HudLoadType.Loader,true,false);
    }
}
