/*
 * Fills a scrolling row of ten team icons with ids 1 to 10 and sorts them by name. It also
 * provides the fade curve that each icon uses to set its alpha from its horizontal offset.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI;

public class SelectTeamHeadPanel : MonoBehaviour
{
    public GameObject TeamIconItemPref;
    public UIGrid IconGrid;
    public UIScrollView ScrollView;
    public GameObject IconCollider;
    private float _effectParamA;
    private float _effectParamB;
    private Vector2 _alphaVec = new Vector2(1, 0.15f);

    private List<TeamHeadIconItem> _teamIconItems = new List<TeamHeadIconItem>();
    // Use this for initialization
    void Start()
    {
        TeamIconItemPref.SetActive(false);

        for (int i = 1; i < 11; ++i)
        {
            this.CreateTeamIcon(i);
        }

        IconGrid.repositionNow = true;

        InvokeSort();

        // y = a*|x| + b
        _effectParamB = 1;
        // The fade is a line in |x| that starts at 1 and drops to _alphaVec.y, which is 0.15, at
        // two cell widths. With a cellWidth of 100, A is -0.00425, so x = 100 gives an alpha of
        // 0.575.
        _effectParamA = (_alphaVec.y - _effectParamB) / (2f * IconGrid.cellWidth);
    }

    /// <summary>
    /// 排序
    /// </summary>
    private void InvokeSort()
    {
        IconGrid.sorting = UIGrid.Sorting.Alphabetic;
        IconGrid.Reposition();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CreateTeamIcon(int iconId)
    {
        TeamHeadIconItem iconItem = (Instantiate(TeamIconItemPref) as GameObject).GetComponent<TeamHeadIconItem>();
        iconItem.transform.parent = IconGrid.transform;
        iconItem.transform.localScale = new Vector3(1, 1, 1);

        iconItem.Init(iconId, this);

        iconItem.gameObject.SetActive(true);

        IconGrid.AddChild(iconItem.transform);
        _teamIconItems.Add(iconItem);
        // The name is the id as text, which the Alphabetic sort in InvokeSort uses as its key.
        iconItem.name = iconId.ToString();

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
