/*
 * One selectable rule entry. The two-argument UpdateUI binds a Rule and shows its name. A click
 * forwards to QualifyingRulesPanel.ShowRules, and the panel then calls Select or UnSelect, so the
 * parameterless UpdateUI toggles the highlight background.
 */
using UnityEngine;

public class QualifyingRulesItem : MonoBehaviour
{
    public UILabel nameLab;

    private QualifyingRulesPanel _manager = null;
    private Rule _DataItem;
    private bool _select = false;
    public GameObject SelectBac;

    public void UpdateUI(QualifyingRulesPanel manager, Rule item)
    {
        _manager = manager;
        _DataItem = item;
        nameLab.text = _DataItem.name;
    }

    public void Invoke_ShowRules()
    {
        _manager.ShowRules(this, _DataItem);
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
