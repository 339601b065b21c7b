// The single-mission window (HudType.WinSingleMission), written from its caller ProxyPlayer: ShowEffect plays the unlock effect.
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
