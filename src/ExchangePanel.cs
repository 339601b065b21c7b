/*
 * Exchange window that rebuilds its item rows each time it is enabled, one ExchangeItem per entry
 * in the loaded exchange data, and lays them out in a grid a moment later. Rows call back into
 * CreateBigCoin for their coin picture, and the close button closes the window through HudManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExchangePanel : BaseWin
{
    public List<GameObject> BigCoinPics;
    public GameObject closeBtn;
    public GameObject ItemPref;
    public UIGrid Grid;
    public UIScrollView ScrollView;

    private List<ExchangeItem> _exchangeItems = new List<ExchangeItem>();

    public void ClosePanel()
    {
    }

    /// <summary>
    /// Returns an unparented copy of the picture at index; ExchangeItem passes 0 to 4 and parents
    /// the copy itself.
    /// </summary>
    public GameObject CreateBigCoin(int index)
    {
        GameObject gameObject = Object.Instantiate(this.BigCoinPics[index]) as GameObject;

        return gameObject;
    }

    private void Start()
    {
        this.ItemPref.gameObject.SetActive(false);
        UIEventListener.Get(this.closeBtn).onClick = new UIEventListener.VoidDelegate(this.OnClick);
    }

    void OnEnable()
    {
        if (_exchangeItems != null)
        {
            for (int i = 0; i < _exchangeItems.Count; i++)
            {
                if (_exchangeItems[i] != null)
                {
                    Destroy(_exchangeItems[i].gameObject);
                }
            }
        }
        foreach (ExChangeData current in XmlsManager.Inst._exchangeData.ExchangeDataDict.Values)
        {
            this.CreateExchangeItem(current);
        }
        // Layout is deferred by 0.1 seconds through Invoke, which finds Reposition by name.
        base.Invoke("Reposition", 0.1f);
    }

    private void Reposition()
    {
        this.Grid.enabled = true;
        this.Grid.repositionNow = true;
    }

    private void CreateExchangeItem(ExChangeData data)
    {
        // The template is hidden in Start, so each copy is activated before its data is filled.
        ExchangeItem component = ((GameObject)Object.Instantiate(this.ItemPref.gameObject)).GetComponent<ExchangeItem>();
        component.transform.parent = this.Grid.transform;
        this.Grid.AddChild(component.transform);
        component.gameObject.SetActive(true);
        component.UpdateData(data, this);
        this._exchangeItems.Add(component);
    }

    private void OnClick(GameObject gameObj)
    {
        HudManager.Instance.CloseHud(this.HudBase.HudType, true, false, false);
    }
}
