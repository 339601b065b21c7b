/*
 * Button handler for content activities that navigates to the button's link and then may close the
 * activity window.
 */
using System;
using System.Linq;
using UnityEngine;
public class ActivityRewardcontentPanel : ActivityRewardPanelBase
{
    public override void Invoke_Btn()
    {
        string linkAddr = og.BtnLink;
        // Once GoTo completes, the first HudType whose name occurs anywhere in the link is taken
        // as the destination. If the activity window is still open and the destination's hud level
        // type differs from it, the window is closed. The loop stops after that first match either
        // way.
        HudManager.Instance.GoTo(linkAddr, () =>
        {
            
            foreach (HudType t in Enum.GetValues(typeof(HudType)))
            {
                if (linkAddr.Contains(t.ToString()))
                {
                    HudBase hudbase = HudManager.Instance.GetHud(HudType.winActivityNew);
                    if (hudbase != null)
                    {
                        if(HudDataManager.Instance.HudLevlData[t].HudLevelType != hudbase.HudLevelType)
                        {
                            HudManager.Instance.CloseHud(HudType.winActivityNew, true, false, false);
                        }
                    }
                    break;
                }
            }
           
        });
    }
}
