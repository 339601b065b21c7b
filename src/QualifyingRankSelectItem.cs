/*
 * Tab button of the rank panel: a click asks the manager to select it, and the manager calls
 * Select or UnSelect on every tab, which toggles the highlight and the label colour.
 */
using UnityEngine;

public class QualifyingRankSelectItem : MonoBehaviour
{
    public QualifyingRankType QuafilyingRankType;

    private QualifyingRankPanel _manager;

    public GameObject SelectBac;

    public UILabel txtTip;

    private bool _select;

    public void Init(QualifyingRankPanel manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// Requires Init to have run first, since _manager is set only there.
    /// </summary>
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
            txtTip.color = GameConstData.COLOR_SELECT_2;
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
            txtTip.color = GameConstData.COLOR_UNSELECT_2;
        }
    }
}
