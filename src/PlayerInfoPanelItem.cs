/*
 * A tab button that stores its window through Init and, in Invoke_Select, asks that window to
 * switch to its tab type.
 */
using UnityEngine;

public class PlayerInfoPanelItem : MonoBehaviour {
    public PlayerInfoPanelType TabType;
    private PlayerInfoManager _manager;

    public void Init(PlayerInfoManager manager)
    {
        _manager = manager;
    }

    public void Invoke_Select()
    {
        _manager.SelectTab(this);
    }
}
