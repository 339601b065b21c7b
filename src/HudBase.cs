/*
 * Drives the opening and closing of a HUD window with its enter and exit animations. Init runs
 * once from Awake. It finds the BaseWin among Root's children, links it back to this HudBase and
 * registers main menu HUDs with HudManager. Open and Close store the direction and a force flag in
 * fields and start an animation on the main menu or the BaseWin; PlayAnimCallback finishes the
 * step when that animation ends. With no BaseWin the callback runs at once and this GameObject is
 * toggled instead. Nest panels also hide and restore the main menu and broadcast title and open or
 * close messages.
 */
using UnityEngine;
public class HudBase : MonoBehaviour
{
    public HudType HudType;
    public HudLevelType HudLevelType;
    public bool AddLink;
    public int Level;
    public HudReturnBgType HudReturnBgType = HudReturnBgType.Type1;
    public HudDestroyType HudDestroyType;
    public GameObject Root;
    public string HudName;
    public bool ShowMainMenuModel;

    public UIPanel UiPanel
    {
        get
        {
            return _uiPanel;
        }
    }

    public virtual void Init()
    {
        // Init can run from Awake and from outside; the flag makes every later call do nothing.
        if (_init)
        {
            return;
        }

        _uiPanel = GetComponent<UIPanel>();
        // Only the first BaseWin found under Root is used. If there is none, Open and Close act on
        // this GameObject directly.
        _baseWin = Root.GetComponentInChildren<BaseWin>();
        
        if (_baseWin != null)
        {
            _baseWin.HudBase = this;
            _baseWin.Init();
        }

        if (HudLevelType == HudLevelType.MainMenu)
        {
            HudManager.Instance.MainMenuHud = this;
        }
        _animForward = false;
        _init = true;
    }

    public virtual void Awake()
    {
        Init();
    }

    public virtual void Open(bool forceStopAnim)
    {
        // PlayAnimCallback reads these fields when the animation finishes, not when it starts, so
        // they must be set before any animation is started.
        _forceStopAnim = forceStopAnim;
        _animForward = true;
        // The window is hidden first. It is shown again only after the main menu has played out
        // (for a nest panel) or right away otherwise.
        SetWinActive(false);

        if (BaseWin != null)
        {
            if (HudLevelType == HudLevelType.NestPanel)
            {
                // The nest title is cleared here; PlayAnimCallback sets it to HudName once the
                // open animation ends.
                Broadcast.BroadcastMsg.Instance.Broadcast<string>(MSG_HUD.HUD_CHANGE_NEST_TITLE.ToString(), string.Empty);
                if (forceStopAnim)
                {
                    MainMenuPlayOutOverCallback();
                }
                else
                {
                    WinMainMenu.Instance.PlayAnimation(false, MainMenuPlayOutOverCallback);
                }
                if (UIModelManager.Instance != null)
                {
                    UIModelManager.Instance.SetModelActive(ShowMainMenuModel);
                }
            }
            else
            {
                MainMenuPlayOutOverCallback();
            }
        }
        else
        {
            PlayAnimCallback();
        }
    }

    private void MainMenuPlayOutOverCallback()
    {
        SetWinActive(true);
        BaseWin.PlayAnimation(true, PlayAnimCallback);
        if (HudLevelType == HudLevelType.NestPanel)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast<HudType>(MSG_HUD.NEST_PANEL_OPEN_CALL_BACK.ToString(), HudType);
        }
    }

    private void SetWinActive(bool isActive)
    {
        if (BaseWin != null)
        {
            BaseWin.gameObject.SetActive(isActive);
        }
        else
        {
            gameObject.SetActive(isActive);
        }
    }

    public void PlayAnimCallback()
    {
        if (_animForward)
        {
            SetWinActive(true);
            if (HudLevelType == HudLevelType.NestPanel)
            {
                Broadcast.BroadcastMsg.Instance.Broadcast<string>(MSG_HUD.HUD_CHANGE_NEST_TITLE.ToString(), HudName);
            }
        }
        else
        {
            // Both Destory and Destroy destroy the object. Any other type only deactivates it, so
            // it can be opened again.
            if (HudDestroyType == HudDestroyType.Destory || HudDestroyType == HudDestroyType.Destroy)
            {
                GameObject.Destroy(gameObject);
            }
            else
            {
                SetWinActive(false);
            }
            // After a nest panel closes normally, the main menu plays back in; a forced close
            // leaves the main menu as it is.
            if (HudLevelType == HudLevelType.NestPanel && !_forceStopAnim)
            {
                WinMainMenu.Instance.PlayAnimation(true, null);
            }
        }

        // BaseWin is active again after an open finishes; a close leaves it off.
        if (BaseWin != null && _animForward)
        {
            BaseWin.gameObject.SetActive(true);
        }

    }

    public virtual void Close(bool forceStopAnim = false)
    {
        _forceStopAnim = forceStopAnim;
        _animForward = false;
        if (BaseWin != null)
        {
            if (HudLevelType == HudLevelType.NestPanel)
            {
                // A forced close of a nest panel skips the exit animation and finishes at once,
                // without the close broadcast.
                if (forceStopAnim)
                {
                    PlayAnimCallback();
                }
                else
                {
                    BaseWin.PlayAnimation(false, PlayAnimCallback);
                    if (HudLevelType == HudLevelType.NestPanel)
                    {
                        Broadcast.BroadcastMsg.Instance.Broadcast<HudType>(MSG_HUD.NEST_PANEL_CLOSE.ToString(), HudType);
                    }
                }
            }
            else
            {
                // Other levels play the exit animation and broadcast nothing.
                BaseWin.PlayAnimation(false, PlayAnimCallback);
            }
        }
        else
        {
            PlayAnimCallback();
        }
    }

    private UIPanel _uiPanel;
    private bool _init;
    private bool _animForward;
    private BaseWin _baseWin;
    public BaseWin BaseWin
    {
        get
        {
            return _baseWin;
        }
    }
    private bool _forceStopAnim;
}
