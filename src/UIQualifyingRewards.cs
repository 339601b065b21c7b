/*
 * Builds the week and season reward lists for single or team qualifying, once, from the dan table
 * that matches type. Init adds one prefab row per dan that has a first week or season item,
 * repositions both grids and selects the week toggle. The toggle handlers show the toggled tab's
 * target object and recolour its label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIQualifyingRewards : MonoBehaviour
{
    public GameQualifyingType type;
    public UIToggle togWeek;
    public UIToggle togSeason;
    public UIGrid gridWeek;
    public UIGrid gridSeason;
    public GameObject prefabItem;
    public UIButton btnClose;
    public UIVisibleCtlNew visibleCtl;
    /// <summary>
    /// Set at the end of Init so that repeated calls add neither duplicate rows nor a second close
    /// handler.
    /// </summary>
    private bool inited;

    public UIQualifyingRewards()
    {
    }

    public void Start()
    {
        this.togWeek.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnSelectWeek)));
        this.togSeason.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnSelectSeason)));
    }

    public void Init()
    {
        if (this.inited)
        {
            return;
        }
        this.btnClose.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickClose)));
        // The table depends on type: Single reads dan, Team reads teamdan.
        Dictionary<int, Dan> dictionary = null;
        if (this.type == GameQualifyingType.Single)
        {
            dictionary = XmlsManager.Inst.dan.list;
        }
        else if (this.type == GameQualifyingType.Team)
        {
            dictionary = XmlsManager.Inst.teamdan.list;
        }
        Dictionary<int, Dan>.ValueCollection values = dictionary.Values;
        List<Dan> list = new List<Dan>();
        foreach (Dan item in values)
        {
            list.Add(item);
        }
        int count = list.Count;
        // Walks the collected dans from last to first, so rows are added in the reverse of the
        // dictionary's enumeration order.
        for (int i = count - 1; i >= 0; i--)
        {
            Dan dan = list[i];
            // A zero first week item means that dan has no week reward and gets no week row; the
            // season grid tests monthitem1 the same way.
            if (dan.weekitem1 != 0)
            {
                GameObject child = NGUITools.AddChild(this.gridWeek.gameObject, this.prefabItem);
                ItemQualifyingRewardNew component = child.GetComponent<ItemQualifyingRewardNew>();
                component.Init(dan, dan.weekitem1, dan.weeknum1, dan.weekitem2, dan.weeknum2);
            }
            if (dan.monthitem1 != 0)
            {
                GameObject gameObject2 = NGUITools.AddChild(this.gridSeason.gameObject, this.prefabItem);
                ItemQualifyingRewardNew component2 = gameObject2.GetComponent<ItemQualifyingRewardNew>();
                component2.Init(dan, dan.monthitem1, dan.monthnum1, dan.monthitem2, dan.monthnum2);
            }
        }
        this.gridWeek.Reposition();
        this.gridSeason.Reposition();
        // Makes the week tab the initial selection.
        this.togWeek.Set(true);
        this.inited = true;
    }

    private void OnClickClose()
    {
        this.visibleCtl.SetVisible(false);
    }

    private void OnSelectSeason()
    {
        this.OnSelectAType();
    }

    private void OnSelectWeek()
    {
        this.OnSelectAType();
    }

    private void OnSelectAType()
    {
        // UIToggle.current is the toggle whose change triggered this call, which lets one method
        // serve both tabs; its UIToggleGobj target, if present, follows the toggle's value.
        UIToggleGobj component = UIToggle.current.GetComponent<UIToggleGobj>();
        if (component != null)
        {
            component.target.SetActive(UIToggle.current.value);
        }
        UILabel componentInChildByPath = GTool.GetComponentInChildByPath<UILabel>(UIToggle.current.gameObject, "Txt");
        // The child label at path Txt takes the select colour when the toggle is on and the
        // unselect colour when it is off.
        componentInChildByPath.color = (!UIToggle.current.value) ? GameConstData.COLOR_UNSELECT_2 : GameConstData.COLOR_SELECT_2;
    }
}
