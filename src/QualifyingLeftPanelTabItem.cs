/*
 * Tab entry of the left panel that switches between a selected and an unselected background;
 * Select and UnSelect store the flag and then redraw through UpdateUI.
 */
using UnityEngine;


//联赛左侧Tab条
public class QualifyingLeftPanelTabItem : MonoBehaviour
{

	//竞技，战队，赛季
	public QualifyingLeftPanelTabType TabType;
    //管理器
    private QualifyingLeftPanel _manager;

	public GameObject UnselectBac;
	public GameObject SelectBac;

    //是否选中
    private bool _select;

    public void Init(QualifyingLeftPanel manager)
    {
        _manager = manager;
    }

    public void Invoke_Select()
    {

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
        // Exactly one of the two backgrounds is active at a time, chosen by _select.
        if (_select)
        {
            SelectBac.gameObject.SetActive(true);
            UnselectBac.gameObject.SetActive(false);
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
            UnselectBac.gameObject.SetActive(true);
        }
    }
}
