/*
 * Scans every HudType value and opens the HUD whose name matches the step's window field. If none
 * matches, nothing opens and no error is raised.
 */
using UnityEngine;
using Guide;
using CSUI;

public class OpenWindowBehaviour : GuideBehaviourBase
{
    public OpenWindowBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        bool exist = false;
        foreach (HudType com in System.Enum.GetValues(typeof(HudType)))
        {
            if (_data.window == com.ToString())
            {
                HudManager.Instance.OpenHud(com,HudLoadType.Loader,true,false);
                break;
            }
        }
    }
}
