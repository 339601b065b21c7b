/*
 * Builds the selectable grid of bottom icons for the guild icon editor. Init stores the ids and
 * callback, creates or reuses one cell per id named after that id, hides the template and selects
 * the first cell. Selecting a cell parses its name back to the id, calls the callback and moves
 * the shared frame under that cell.
 */
using System;
using UnityEngine;

[Serializable]
public class GuildIconEditBG:ObjDebug
{
	private Callback<int, GameObject> onSelect;
    private int[] elems;
    public GameObject root;
    public UISprite item;
    public GuildGrid style;

    public void Init(int[] elems, Callback<int, GameObject> onSelect)
    {
		this.onSelect = onSelect;
        this.elems = elems;

        ShowTabel();
        item.gameObject.SetActive(false);
        // Init needs at least one id, or this index throws.
        OnClick(this.style.items[0].gameObject);
    }

    /// <summary>
    /// Selects the item whose name equals the id, and the last match wins. If nothing matches,
    /// OnClick receives null and does nothing.
    /// </summary>
    public void SetSelectByID(int id)
    {
        var str = id.ToString();
        var count = style.items.Count;
        GameObject target = null;
        for (int i = 0; i < count; i++)
        {
            if (this.style.items[i].name == str)
            {
                target = this.style.items[i].gameObject;
            }
        }
        OnClick(target);
    }

    void ShowTabel()
    {
        int count = elems.Length;
        for (int i = 0; i < count; i++)
        {
            // Cells beyond the existing count are cloned and earlier ones are reused; cells past
            // elems.Length are left untouched.
            if (style.items.Count <= i)
            {
                style.items.Add(CreateItem(elems[i]));
                style.items[i].transform.parent = style.grid.transform;
                ExpandTools.Reset(style.items[i].transform);
            }
            UIEventListener.Get(style.items[i].gameObject).onClick = OnClick;
            style.items[i].name = elems[i].ToString();
            style.items[i].width = 96;
            style.items[i].height = 96;
        }
        style.grid.repositionNow = true;
    }


    void OnClick(GameObject go)
    {
        if (go==null)
        {
            return;
        }
		if (onSelect != null )
        {
			// The cell's name, set in ShowTabel, carries its id; for example, the cell for id 7 is
			// named "7", so int.Parse returns 7.
			onSelect(int.Parse( go.name),go);
        }

		style.frame.transform.parent = go.transform;
        ExpandTools.Reset(style.frame.transform);
    }

    UISprite CreateItem(int id)
    {
        var spriteName = ProxyGuild.GetIconString(ProxyGuild.GuildIcon.Bottom, id);
        Debug.Log("CreateItem: " + item);
        var go = GameObject.Instantiate(item.gameObject) as GameObject;
        if (go != null)
        {
            return go.GetComponent<UISprite>();
        }
        return null;
    }
}
