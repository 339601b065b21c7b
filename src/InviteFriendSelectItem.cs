/*
 * Drives one tab button of the friend invite window: a click goes to the window's SelectTab, which
 * calls Select or UnSelect on every tab, and those calls toggle the SelectBac highlight.
 */
using UnityEngine;

public class InviteFriendSelectItem : MonoBehaviour
{
    public InviteFriendType TabType;
    WinInviteFriendBattle _manager;
    public GameObject SelectBac;
    bool _select;

    /// <summary>
    /// Must run before Invoke_Select, which uses _manager.
    /// </summary>
    public void Init(WinInviteFriendBattle manager)
    {
        _manager = manager;
    }

    public void Invoke_Select()
    {
        _manager.SelectTab(this);
    }

    public void Select()
    {
        _select = true;
        UpdateUI();
    }

    public void UnSelect()
    {
        _select = false;
        UpdateUI();
    }

    public void UpdateUI()
    {
        if (_select)
        {
            SelectBac.gameObject.SetActive(true);
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
        }
    }
}
