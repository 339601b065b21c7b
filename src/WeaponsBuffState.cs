/*
 * A popup that lists the player's active card buffs. Init scales the panel in, creates one
 * WeaponBuffItem per non-null entry in ProxyPlayer's cardBufflist under the grid, and fills each
 * row with its item config and the refresh time that matches its trigger. A click on the tween
 * object calls close, which destroys every row under the grid and scales the panel back to zero.
 * Init sets isshow and close clears it; _list holds the rows created since the last Init.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class WeaponsBuffState : MonoBehaviour
{
    public UISprite background;
    public UILabel tips;
    public UIGrid grid;
    public WeaponBuffItem itemPrefab;
    public GameObject tweenObj;
    float showTime;
    bool isshow = false;
    private List<WeaponBuffItem> _list;

    public void Init(float refreshtime_e, float refreshtime_g)
    {
        // The panel starts at zero scale so the 0.2-second tween grows it to full size.
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
        // The list is replaced on each Init; rows from an earlier Init stay under the grid until
        // close destroys them.
        _list = new List<WeaponBuffItem>();
        showTime = Time.time;
        isshow = true;
        UIEventListener.Get(tweenObj).onClick = (GameObject a) => { close(); };
        int num = ProxyPlayer.Instance.cardBufflist.Count;
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                CardBuffRefreshData data = ProxyPlayer.Instance.cardBufflist[i];
                if(data != null)
                {
                    WeaponBuffItem go = CreateTabItem(grid, itemPrefab);
                    if (go != null)
                    {
                        // Buff entries are matched to item config by ItemId.
                        Item value = XmlsManager.Inst.item.getDataById(data.ItemId);
                        if (value != null)
                        {
                            // Trigger 31 uses refreshtime_e and 32 uses refreshtime_g. Rows for
                            // other triggers or unknown item ids keep the prefab's text but are
                            // still added to _list.
                            if (value.triggerid == 31)
                            {
                                go.Init(refreshtime_e, value);
                                
                            }
                            else if (value.triggerid == 32)
                            {
                                go.Init(refreshtime_g, value);
                            }
                        }
                        _list.Add(go);
                    }
                }
                
            }
            // The grid is enabled only when the buff list has at least one entry.
            grid.enabled = true;
        }
    }

    void Update()
    {
        if (isshow == false)
        {
            return;
        }
    }

    void close()
    {
        // Counts down from the last child, and destroys every object under the grid, not only the
        // rows tracked in _list.
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            if (grid.transform.GetChild(i))
                Destroy(grid.transform.GetChild(i).gameObject);
        }
        _list.Clear();

        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
        isshow = false;
    }

    /// <summary>
    /// 标签列表创建
    /// </summary>
    WeaponBuffItem CreateTabItem(UIGrid grid, WeaponBuffItem labGameobj)
    {
        WeaponBuffItem tempLable = Instantiate(itemPrefab) as WeaponBuffItem;

        // After reparenting, scale and position are reset so the row sits at the grid origin at
        // unit size.
        tempLable.transform.parent = grid.transform;
        tempLable.transform.localScale = new Vector3(1f, 1f, 1f);
        tempLable.transform.localPosition = Vector3.zero;
        tempLable.gameObject.SetActive(true);
        return tempLable;
    }
}
