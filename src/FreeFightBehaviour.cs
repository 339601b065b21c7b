/*
 * Finds the "__Lobby" object and starts a free map through its ConnectMenu.Invoke_StarFreeMap.
 */
using UnityEngine;

public class FreeFightBehaviour : GuideBehaviourBase
{
    public FreeFightBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        GameObject w = GameObject.Find("WinMainMenu/Camera");
        if (w != null)
        {
        }
        base.OnBehaviour();
        GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarFreeMap();
    }
}
