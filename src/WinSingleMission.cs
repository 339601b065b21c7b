// The single-mission window (HudType.WinSingleMission): ShowEffect, which ProxyPlayer calls, plays the unlock effect.
using UnityEngine;
using CSUI.Core;


public class WinSingleMission : UIBaseWindow
{
    /// <summary>
    /// Effect shown when a new mission is unlocked.
    /// </summary>
    public GameObject unlockEffect;

    public void ShowEffect()
    {
        if (unlockEffect != null)
        {
            unlockEffect.SetActive(false);
            unlockEffect.SetActive(true);
        }
    }
}
