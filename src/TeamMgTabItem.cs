/*
 * One tab of the team manager window. A click records the tab's position in the manager's static
 * Index and then asks the manager to select it, and the tab shows its selected or unselected look.
 */
using UnityEngine;
using Broadcast;
using CSUI;

public class TeamMgTabItem : MonoBehaviour
{
    public TeamMgTabType TabType;
    private WinTeamQManager _manager;
    public GameObject SelectBac;
    public UILabel txtTip;
    public GameObject TabWin;
   
    private bool _select;

    public void Init(WinTeamQManager manager)
    {
        _manager = manager;
    }

    public void Invoke_Select()
    {
        // Index is set before SelectTab and is left unchanged if this tab is not in TabItems.
        for(int i = 0; i < _manager.TabItems.Count; i ++ )
        {
            if (_manager.TabItems[i] == this)
            {
                WinTeamQManager.Index = i;
                break;
            }
        }
        _manager.SelectTab(this);
    }

    public void Select()
    {
        _select = true;
        UpdateUI();
    }
    public void UnSelect()
    {
        _select=false;
        UpdateUI();
    }

    public void UpdateUI()
    {
        if (_select)
        {
            SelectBac.gameObject.SetActive(true);
            txtTip.color = GameConstData.COLOR_SELECT_2;
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
            txtTip.color = GameConstData.COLOR_UNSELECT_2;
        }
    }
}
