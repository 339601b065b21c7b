/*
 * One season tab in the team manager. Init sets its season and label, a click asks
 * SeasonBtnManager to select it, and the selected tab pushes its season to the detail panel.
 */
using UnityEngine;
using Broadcast;
using CSUI;

public class TQManagerBottomBtn : MonoBehaviour
{
    private SeasonBtnManager _manager;
    public GameObject SelectBac;
    public UILabel SeasonLabel;
    private int _seasonId;
    private bool _select;

    public void Init(SeasonBtnManager manager, int seasonId)
    {
        _manager = manager;
        _seasonId = seasonId;

        // The current season gets its own text instead of a season number.
        if (_seasonId == ProxyQualifyingTeam.Instance.CurSeasonId)
        {
            SeasonLabel.text = LanguageManager.GetText("WINQUALIFYING_TQMANAGER_CURR");
        }
        else
        {
            SeasonLabel.text = string.Format(LanguageManager.GetText("WINQUALIFYING_TQMANAGER_NUM"), _seasonId);
        }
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

    /// <summary>
    /// Only the selected tab updates the detail panel. Unselecting a tab changes only its
    /// highlight.
    /// </summary>
    public void UpdateUI()
    {
        if (_select)
        {
            _manager.DetailPanel.UpdateUI(_seasonId);
            SelectBac.gameObject.SetActive(true);
            SeasonLabel.color = GameConstData.COLOR_SELECT_2;
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
            SeasonLabel.color = GameConstData.COLOR_UNSELECT_2;
        }

    }
}
