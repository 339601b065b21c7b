/*
 * Base class for the content panels of the player-info window. Each panel carries a tab type that
 * the window matches, and OpenPanel and ClosePanel switch its GameObject on and off; a set _open
 * flag skips the open.
 */
using UnityEngine;

public class PlayerInfoPanelBase : MonoBehaviour {
    public PlayerInfoPanelType TabType;
    protected PlayerInfoManager _manager;
    protected bool _open = false;
    public void Init()
    { 
    
    }

    public virtual void OpenPanel()
    {
        if (_open)
        {
            return;
        }
        this.gameObject.SetActive(true);
    }

    public virtual void ClosePanel()
    {
        this.gameObject.SetActive(false);
        _open = false;
    }
}
