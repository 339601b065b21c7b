/*
 * Lists the lines of one VIP level's description as labels in a grid. Init creates the label pool
 * on first use, and UpdateUI splits the text on '|' and shows one label per part. Labels from
 * earlier calls are reused, and any left over are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Vip信息列表
/// </summary>
public class WinVipInfoDesPanel : MonoBehaviour {

    public UILabel cellPrefab;
    private List<UILabel> _listCell;

    public UIGrid Grid;
    public UITexture VipInfoTexture;

	void Awake () 
    {
        // The prefab is hidden so that only its copies show in the grid.
        cellPrefab.gameObject.SetActive(false);
	}

    /// <summary>
    /// Must run before UpdateUI, which reads _listCell without a null check.
    /// </summary>
    public void Init(Vip data)
    {
        if (_listCell != null)
        { }
        else
        {
            _listCell = new List<UILabel>();
        }

        UpdateUI(data);
    }

    public void UpdateUI(Vip data)
    { 
        for (int i = 0; i < _listCell.Count; i++)
        {
            _listCell[i].gameObject.SetActive(false);
        }

        string[] str = data.des.Split('|');

        // Cells are added only when there are more parts than pooled labels; in that case
        // str.Length new cells are added. For example, 3 parts with 0 cells gives 3 cells, and the
        // pool never holds fewer cells than parts.
        int dif=str.Length-_listCell.Count;

        if (dif>0)
        {
            for (int i = 0; i < str.Length; i++)
            {
                GameObject c = (GameObject)UnityEngine.Object.Instantiate(cellPrefab.gameObject);
                c.AddComponent<UIDragScrollView>();
                c.transform.parent = Grid.transform;
                c.transform.localScale = cellPrefab.transform.localScale;
                Grid.AddChild(c.transform);

                UILabel cell = c.GetComponent<UILabel>();
                _listCell.Add(cell);
            }
        }

        
        for (int i = 0; i < str.Length; i++)
        {
            
            _listCell[i].gameObject.SetActive(true);
            _listCell[i].text = str[i];
            _listCell[i].name = i.ToString();
            // The box collider is sized to the label's width plus 25 with height 42, and shifted
            // to follow the text; the label prefab must carry a BoxCollider.
            BoxCollider boxCollider= _listCell[i].GetComponent<BoxCollider>();
            boxCollider.size = new Vector2(_listCell[i].width + 25, 42);
            boxCollider.center = new Vector3(_listCell[i].width / 2- 20, 0);
        }

        Grid.Reposition();

        if (VipInfoTexture != null)
        { 
        }

    }

       
}
