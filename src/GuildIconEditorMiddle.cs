/*
 * Builds the middle-layer style grid and two color grids for the guild icon editor, each grid with
 * its own selection frame. Init fills the style grid from the given ids and both color grids from
 * ProxyGuild.IconColor. It then clicks the first cell of each grid, which fires the three
 * callbacks with their starting values, and hides the template. Style cells are named by id and
 * color cells by their index into IconColor. A click parses that name, calls the matching callback
 * and moves that grid's frame under the clicked cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class GuildIconEditorMiddle
{
    private Callback<int, GameObject> onSelectStyle;
	private Callback<int, GameObject> onSelectTopColor;
	private Callback<int, GameObject> onSelectMiddleColor;
    private int[] elems;

    public GameObject root;
    public UISprite item;
    public GuildGrid style = new GuildGrid();
    public GuildGrid topColor = new GuildGrid();
    public GuildGrid middleColor = new GuildGrid();

    public void Init(int[] elems,
		Callback<int, GameObject> onSelectStyle,
		Callback<int, GameObject> onSelectTopColor,
		Callback<int, GameObject> onSelectMiddleColor)
    {
        this.onSelectStyle = onSelectStyle;
		this.onSelectTopColor = onSelectTopColor;
		this.onSelectMiddleColor = onSelectMiddleColor;

		ShowStyle(style.grid.transform, style.items ,elems, OnClickStyle);
		ShowColor(topColor.grid.transform, topColor.items, ProxyGuild.IconColor, OnClickTopColor);
		ShowColor(middleColor.grid.transform, middleColor.items, ProxyGuild.IconColor, OnClickMiddleColor);

		style.grid.repositionNow = true;
		topColor.grid.repositionNow = true;
		middleColor.grid.repositionNow = true;

		// Index 0 requires non-empty elems and IconColor; these clicks send the default values to
		// the callbacks.
		OnClickStyle(style.items[0].gameObject);
        OnClickTopColor(topColor.items[0].gameObject);
        OnClickMiddleColor(middleColor.items[0].gameObject);
		item.gameObject.SetActive(false);
    }

    public void ShowStyle(Transform root, List<UISprite> lst, int[] elems, UIEventListener.VoidDelegate onClick)
    {
        int count = elems.Length;
        for (int i = 0; i < count; i++)
        {
            // New cells get the click handler only when created and reused ones keep theirs, while
            // every cell is renamed to the current id and sized 64.
            if (lst.Count <= i)
            {
                lst.Add(CreateItem());
                lst[i].name = elems[i].ToString();
                lst[i].transform.parent = root;
                ExpandTools.Reset(lst[i].transform);
                UIEventListener.Get(lst[i].gameObject).onClick = onClick;
            }
            lst[i].name = elems[i].ToString();
            lst[i].width = 64;
            lst[i].height = 64;
        }
    }

	public void ShowColor(Transform root, List<UISprite> lst, Color[] colors, UIEventListener.VoidDelegate onClick)
    {
		int count = colors.Length;
        for (int i = 0; i < count; i++)
        {
            if (lst.Count <= i)
            {
                lst.Add(CreateColorItem());
                lst[i].transform.parent = root;
                ExpandTools.Reset(lst[i].transform);
				UIEventListener.Get(lst[i].gameObject).onClick = onClick;
            }
            // Color cells are named by index, so a callback receives, for example, 2 for the third
            // color rather than a color value.
            lst[i].name = i.ToString();
			lst[i].color = colors[i];
        }
    }

    void OnClickStyle(GameObject go)
    {
        if (go == null)
        {
            return;
        }

		if (onSelectStyle != null)
        {
			onSelectStyle(int.Parse( go.name), go);
        }

		style.frame.transform.parent = go.transform;
        ExpandTools.Reset(style.frame.transform);
    }

	void OnClickTopColor(GameObject go)
    {
		Debug.Log("OnClickTopColor - > " + go);
        if (go == null)
        {
            return;
        }
		if (onSelectTopColor != null)
        {
			onSelectTopColor(int.Parse( go.name),go);
        }
		topColor.frame.transform.parent = go.transform;
        ExpandTools.Reset(topColor.frame.transform);
    }

	void OnClickMiddleColor(GameObject go)
    {
		Debug.Log("OnClickMiddleColor - > " + go);
        if (go == null)
        {
            return;
        }

		if (onSelectMiddleColor != null)
        {
			onSelectMiddleColor(int.Parse( go.name),go);
        }

		middleColor.frame.transform.parent = go.transform;
        ExpandTools.Reset(middleColor.frame.transform);
    }

    UISprite CreateItem()
    {
        var go = GameObject.Instantiate(item.gameObject) as GameObject;
        return go.GetComponent<UISprite>();
    }

    UISprite CreateColorItem()
    {
        UISprite sprite = CreateColorSprite();
        sprite.gameObject.AddComponent<UIDragScrollView>();
        // The collider matches the 69 by 27 size from CreateColorSprite so the cell can be
        // clicked, and UIDragScrollView passes drags on the cell to the scroll view.
        sprite.gameObject.AddComponent<BoxCollider>().size = new Vector3(sprite.width,sprite.height,1f);
        return sprite;
    }

    UISprite CreateColorSprite()
    {
        GameObject go = new GameObject("ColorItem");
        UISprite sprite = go.AddComponent<UISprite>();
        // Color cells borrow the template's atlas and use a sliced white board, so the tint set in
        // ShowColor becomes the cell's visible color.
        sprite.atlas = item.atlas;
        sprite.spriteName = "comm_1_board_white";
        sprite.type = UIBasicSprite.Type.Sliced;
        sprite.width = 69;
        sprite.height = 27;
        return sprite;
    }
}
