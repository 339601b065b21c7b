/*
 * Builds the team-icon carousel. Start creates icons 1 to 6 from a hidden template and names each
 * by its id, so the alphabetic grid sort lines them up. It then sets a linear fade that each icon
 * queries for its alpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectQualifyingIconPanel : MonoBehaviour {

    public GameObject TeamIconItemPref;
    public UIGrid IconGrid;
    public UIScrollView ScrollView;
    public GameObject IconCollider;

    float _effectParamA;
    float _effectParamB;
    Vector2 _alphaVec = new Vector2(1.0f, 0.15f);
    List<QualyfingIconItem> _teamIconItems = new List<QualyfingIconItem>();
	void Start () 
    {
        TeamIconItemPref.SetActive(false);
        for (int i = 1; i < 7; ++i)
        {
            CreateTeamIcon(i);
        }
        IconGrid.repositionNow = true;
        InvokeSort();
        // These are set after the icons are created, so the alpha computed inside each icon's Init
        // uses zero parameters until that icon's Update runs.
        _effectParamB = 1.0f;
        // A = (0.15 - 1) / (2 * cellWidth), so alpha falls from 1 at the centre to 0.15 two cells
        // out. With cellWidth 100, an offset of 100 gives 0.575.
        _effectParamA = (_alphaVec.y - _effectParamB) / (2 * IconGrid.cellWidth);
	}

    void InvokeSort()
    {
        IconGrid.sorting = UIGrid.Sorting.Alphabetic;
        IconGrid.Reposition();
    }

    public void CreateTeamIcon(int iconId)
    {
        QualyfingIconItem item = ((GameObject)GameObject.Instantiate(TeamIconItemPref.gameObject)).GetComponent<QualyfingIconItem>();
        item.transform.parent = IconGrid.transform;
        item.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f);
        item.Init(iconId, this);
        item.gameObject.SetActive(true);
        IconGrid.AddChild(item.transform);
        _teamIconItems.Add(item);
        item.name = iconId.ToString();
    }

    public float GetEffectAlphaValue(float posF)
    {
        if (posF >= 0)
        {
            return _effectParamA * posF + _effectParamB;
        }
        else
        {
            return -_effectParamA * posF + _effectParamB;
        }
    }
}
