/*
 * A guide step that runs the base behaviour, then opens the HUD named by the config's des text.
 */
using UnityEngine;
using System;
using static Common;

public class GuideHelpBehaviour : GuideBehaviourBase
{
    public GuideHelpBehaviour(GuideConfig data)
        : base(data)
    {
    }
    public override void OnBehaviour()
    {
        base.OnBehaviour();
        // Enum.Parse throws if des is not the exact name of a HudType member.
        HudType type = (HudType) Enum.Parse(typeof(HudType), _data.des);
        HudManager.Instance.OpenHud(type, HudLoadType.Loader, true, false);
    }
}
