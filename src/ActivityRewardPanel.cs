/*
 * Holds one activity's page on the right side. Init stores the ActivityShowData, asks
 * CreateActivityContent for a content panel picked from the manager's ActivityPanelPrefList by
 * ActivityRewardType, and moves that panel under itself. OpenPanel and ClosePanel show and hide
 * the page, driven by ActivityRewardRightPanel.OpenActivityPanel.
 */
using UnityEngine;

/// <summary>
/// 这个类 主要是构造左侧的内容
/// </summary>
public class ActivityRewardPanel : MonoBehaviour
{
    public GameObject ContentPanel;
    private ActivityRewardPanelBase _content;
    private ActivityShowData _data;
    private ActivityRewardRightPanel _manager;

    public ActivityRewardRightPanel Manager
    {
        get { return _manager; }

    }

    public ActivityShowData Data
    {
        get { return _data; }
    }


    public void Init(ActivityShowData data, ActivityRewardRightPanel manager)
    {
        _data = data;
        // _manager must be set before CreateActivityContent, which reads its prefab list.
        _manager = manager;
        _content = CreateActivityContent(data, this);
        ContentPanel.gameObject.SetActive(true);

        if (null != _content)
        {
            // Moves the content from ContentPanel, where a clone is first placed, to this object,
            // at the origin and unit scale.
            _content.transform.parent = transform;
            _content.transform.localPosition = Vector3.zero;
            _content.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void OpenPanel()
    {
        gameObject.SetActive(true);
        ContentPanel.SetActive(true);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void ClosePanel()
    {
        ContentPanel.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 根据当前的数据类型 构造对应的面板类型
    /// </summary>
    /// <param name="manager"></param>
    public	ActivityRewardPanelBase CreateActivityContent(ActivityShowData data, ActivityRewardPanel manager)
    {
        // The first entry whose type matches wins; PopTip never matches, and no match returns
        // null. NeedClone entries yield a fresh copy per page. Other entries are re-initialised
        // and returned as they are, so pages of the same type share one object, and the latest
        // Init decides its data and parent.
        foreach (var item in _manager.ActivityPanelPrefList)
        {
            //主要是根据 pic和contont 数据 构造对应的panel上面
            if (item.type == data.ActivityRewardType && item.type != ActivityRewardType.PopTip)
            {
                //要求克隆
                if (item.NeedClone)
                {
                    var tmp = ((GameObject)Instantiate(item.gameObject)).GetComponent<ActivityRewardPanelBase>();
                    tmp.transform.parent = manager.ContentPanel.transform;
                    tmp.transform.localPosition = Vector3.zero;
                    tmp.transform.localScale = Vector3.one;
                    tmp.Init(data);
                    // Init comes before UpdateUI because UpdateUI reads the data that Init stores.
                    tmp.UpdateUI();
                    return tmp;
                }
                item.Init(data);
                item.UpdateUI();
                return item;
            }
        }

        return null;
    }
}
