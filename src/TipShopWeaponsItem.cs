/*
 * One numbered list entry. Init stores the index and manager and shows index + 1, so index 0 shows
 * "1". A click reports the zero-based index through onCallback if it is set.
 */
using UnityEngine;
using System;

public class TipShopWeaponsItem : MonoBehaviour
{
    public UILabel numBag;

    private int _index;
    private TipsShopWeapons _manager;
    public Callback<int> onCallback;

    public int Index { get { return _index; } }

    public void Init(TipsShopWeapons manager, int Index)
    {
        _index = Index;
        _manager = manager;

        numBag.text = (Index + 1).ToString();
        // The click handler is assigned rather than added, so each Init replaces the earlier
        // handler.
        UIEventListener.Get(gameObject).onClick = (GameObject a) => { Callback(); };
    }

    public void Callback()
    {
        if (onCallback != null)
        {
            onCallback(_index);
        }
    }
}
