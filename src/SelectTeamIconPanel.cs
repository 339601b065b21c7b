/*
 * Builds a horizontal strip of ten icon items from a template and supplies the alpha fade used
 * while they scroll. Start clones the template ten times into IconGrid, sorts and lays out the
 * grid, then derives the two line parameters that GetEffectAlphaValue uses. Items read that value
 * from their own x offset, so Start must run before they ask. Until then both parameters are zero
 * and the fade returns 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectTeamIconPanel : MonoBehaviour
{
    public GameObject TeamIconItemPref;
    public UIGrid IconGrid;
    public UIScrollView ScrollView;
    public GameObject IconCollider;

    /// <summary>
    /// Slope of the fade line, negative, so alpha drops by 0.85 across two cell widths.
    /// </summary>
    private float _effectParamA;
    private float _effectParamB;
    private List<GuildIconItem> _teamIconItems = new List<GuildIconItem>();
    /// <summary>
    /// x is unused here; y (0.15) is the alpha reached two cell widths from the centre.
    /// </summary>
    private Vector2 _alphaVec = new Vector2(1, 0.15f);
    private void Start()
    {
        // Hides the template so only the clones made below are visible; each clone is activated on
        // its own.
        TeamIconItemPref.SetActive(false);
        for (int i = 1; i < 11; i++)
        {
            CreateTeamIcon(i);
        }
        IconGrid.repositionNow = true;
        // Sorting is set on every call, and Reposition applies it at once rather than waiting for
        // the grid's next update.
        InvokeSort();

        _effectParamB = 1f;
        // With cellWidth 100 the slope is (0.15 - 1) / 200 = -0.00425: alpha is 1 at the centre
        // and 0.15 at 200 units.
        _effectParamA = (_alphaVec.y - _effectParamB) / (2 * IconGrid.cellWidth);
    }

    private void InvokeSort()
    {
        // Alphabetic sorting orders children by GameObject name, which CreateTeamIcon sets to the
        // icon id as text.
        IconGrid.sorting = UIGrid.Sorting.Alphabetic;
        IconGrid.Reposition();

    }

    private void Update()
    {
    }

    /// <summary>
    /// Clones the template under the grid, resets the scale that reparenting can change, and tracks
    /// the item; its id lives only in the object name.
    /// </summary>
    public void CreateTeamIcon(int iconId)
    {
        GameObject obj = GameObject.Instantiate(TeamIconItemPref);
        GuildIconItem item = obj.GetComponent<GuildIconItem>();
        item.transform.parent = IconGrid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.gameObject.SetActive(true);
        IconGrid.AddChild(item.transform);
        _teamIconItems.Add(item);
        item.name = iconId.ToString();
    }

    /// <summary>
    /// Returns B + A·|posF|, mirrored around zero: with the slope above, posF = -100 and +100 both
    /// give 0.575. Nothing clamps the result beyond two cell widths.
    /// </summary>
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
