/*
 * Builds and switches the per-activity pages. Init hides every entry of ActivityPanelPrefList,
 * then clones ActivityPanelPrefab as an ActivityRewardPanel for each non-PopTip ActivityShowData.
 * OpenActivityPanel shows the pages with a given ActivityId and closes the rest.
 */
using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;

public class ActivityRewardRightPanel : MonoBehaviour
{
    private ActivityRewardPanelManager _manager;
    /// <summary>
    /// Content templates looked up by ActivityRewardPanel.CreateActivityContent.
    /// </summary>
    public List<ActivityRewardPanelBase> ActivityPanelPrefList;
    public GameObject ActivityPanelPrefab;
    private bool _init = false;
    private List<ActivityRewardPanel> _activityPanels = new List<ActivityRewardPanel>();

    public ActivityRewardPanelManager Manager
    {
        get { return _manager; }
    }

    public List<ActivityRewardPanel> ActivityPanels
    {
        get { return _activityPanels; }
    }

    public void Init(ActivityRewardPanelManager manager)
    {
        if (_init)
        {
            return;
        }

        // Returns with _init still false when show data is missing, so a later call can still
        // build the pages.
        if (null == ProxyActivity.Instance.MsgActivityShow.ShowDatas)
        {
            return;
        }
        //这个是为了把已有的预制 隐藏 并克隆一遍
        foreach (var item in ActivityPanelPrefList)
        {
            // Hiding the entries keeps the templates off-screen; a page that reuses a non-cloned
            // entry makes it active again through that entry's Init.
            item.gameObject.SetActive(false);
        }

        _manager = manager;
        foreach (var data in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
        {
            if (data.ActivityRewardType == ActivityRewardType.PopTip)
            {
                continue;
            }
            else
            {
                var tmpmpl = ((GameObject)Instantiate(ActivityPanelPrefab.gameObject)).GetComponent<ActivityRewardPanel>();
                tmpmpl.transform.parent = transform;
                tmpmpl.transform.localPosition = Vector3.zero;
                tmpmpl.transform.localScale = Vector3.one;
                tmpmpl.Init(data, this);
                _activityPanels.Add(tmpmpl);
            }
        }

        _init = true;
    }
    
    public void OpenActivityPanel(int id)
    {
        // Every page with a matching id opens; if none matches, all pages close.
        foreach (var item in _activityPanels)
        {
            if (item.Data.ActivityId == id)
            {
                item.OpenPanel();
            }
            else
            {
                item.ClosePanel();
            }
        }
    }
}
