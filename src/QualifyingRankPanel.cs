/*
 * Sliding panel that hosts the rank tabs, their list panels, one shared LoopScrollView and a row
 * for the local player. The arrow button toggles it. Opening first runs UpdateData, which wires
 * the tabs and selects the first one, and then tweens Root to rankItemShow; closing tweens Root to
 * rankItemHide. _showing blocks further toggles until the 0.4 second tween ends, and the finish
 * callbacks set _show and flip the arrow.
 */
using System.Collections.Generic;
using UnityEngine;

public class QualifyingRankPanel : MonoBehaviour
{
    public GameObject Root;

    public List<QualifyingRankSelectItem> RankSelectItems;

    public List<QualifyingRankListPanel> RankListPanels;

    public LoopScrollView LoopScrollView;

    /// <summary>
    /// Item components of the shared scroll view, collected once in Init so that their drag target
    /// can be switched per tab.
    /// </summary>
    private List<QualifyingRankItemBase> _items;

    private WinQualifying _manager;

    public QualifyingRankItemBase MeItem;

    public Transform rankItemHide;
    public Transform rankItemShow;
    

    private void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_QUALIFYING_RANK_DATA.ToString(), UpdateMeUI);
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString(), UpdateMeUI);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_QUALIFYING_RANK_DATA.ToString(), UpdateMeUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString(), UpdateMeUI);
    }

    public void Init(WinQualifying manager)
    {
        _manager = manager;
        _items = new List<QualifyingRankItemBase>();
        List<UIWidget> items = LoopScrollView.GetItemList();
        foreach (UIWidget item in items)
        {
            _items.Add(item.GetComponent<QualifyingRankItemBase>());
        }
        LoopScrollView.gameObject.SetActive(false);
        UpdateQualifyingRankBtnDisplay();
    }

    public void UpdateData()
    {
        foreach (QualifyingRankSelectItem selectItem in RankSelectItems)
        {
            selectItem.Init(this);
        }
        foreach (QualifyingRankListPanel listPanel in RankListPanels)
        {
            // On the first call _selectItem is still null, so no list panel is initialised here;
            // SelectTab below opens the first tab's panel, which runs its own Init.
            if (_selectItem != null && _selectItem.QuafilyingRankType == listPanel.QualifyingRankType)
            {
                listPanel.Init(this);
            }
        }
        // Needs RankSelectItems to hold at least one entry.
        SelectTab(RankSelectItems[0]);
        //默认收起
        OpenQualifyingRankPanelOperate(false);
        UpdateQualifyingRankBtnDisplay();
    }

    public void UpdateMeUI()
    {
        if(_selectItem == null)
        {
            return;
        }
        // An empty object of the tab's data type is passed in; a row with OnlySelf set reads only
        // its type and takes its values from the proxies.
        MeItem.Init(null);
        if (_selectItem.QuafilyingRankType == QualifyingRankType.FriendRank)
        {
            MeItem.UpdateUI(new MsgRankData());
        }
        else if (_selectItem.QuafilyingRankType == QualifyingRankType.TeamQRank)
        {
            MeItem.UpdateUI(new QualifyingTeamRankData());
        }
        else
        {
            MeItem.UpdateUI(new DataRank());
        }
    }

    private QualifyingRankSelectItem _selectItem;

    public void SelectTab(QualifyingRankSelectItem selectItem)
    {
        _selectItem = selectItem;
        // Only the chosen tab is marked as selected, and only list panels of its type are opened;
        // all others are closed.
        foreach (QualifyingRankSelectItem item in RankSelectItems)
        {
            if(selectItem == item)
            {
                item.Select();
            }
            else
            {
                item.UnSelect();
            }
        }
        foreach(QualifyingRankListPanel listPanel in RankListPanels)
        {
            if(listPanel.QualifyingRankType == selectItem.QuafilyingRankType)
            {
                listPanel.OpenPanel(this);
            }
            else
            {
                listPanel.ClosePanel();
            }
        }
    }

    /// <summary>
    /// Points every shared item's drag handler at the given panel's ScrollView, so dragging a row
    /// scrolls the active list.
    /// </summary>
    public void ChangeDragScrollView(QualifyingRankListPanel listPanel)
    {
        foreach (QualifyingRankItem item in _items)
        {
            item.GetComponent<UIDragScrollView>().scrollView = listPanel.ScrollView;
        }
    }

    private bool _show;
    private bool _showing;
        
    public void UpdateQualifyingRankBtnDisplay()
    {
        if (_show)
        {
            // The arrow is mirrored horizontally (x scale -1) when collapsed and shown normally
            // when open.
            QualifyingRankArrow.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            QualifyingRankArrow.localScale = new Vector3(-1, 1, 1);
        }
    }

    public void Invoke_OpenQualifyingRankPanelOperate()
    {
        if (_showing)
        {
            return;
        }
        if (_show)
        {
            OpenQualifyingRankPanelOperate(false);
        }
        else
        {
            UpdateData();
            OpenQualifyingRankPanelOperate(true);
        }
    }

    public void OpenQualifyingRankPanelOperate(bool open)
    {
        TweenPosition tween = null;
        if (open)
        {
            tween = TweenPosition.Begin(Root.gameObject, 0.4f, rankItemShow.localPosition);
            tween.onFinished.Add(new EventDelegate(OpenMoveFinish));
        }
        else
        {
            tween = TweenPosition.Begin(Root.gameObject, 0.4f, rankItemHide.localPosition);
            tween.onFinished.Add(new EventDelegate(CloseMoveFinish));
        }
        // Set after the tween starts and cleared only by the finish callbacks, which also set
        // _show to the final state.
        _showing = true;
    }

    private void OpenMoveFinish()
    {
        _showing = false;
        _show = true;
        UpdateQualifyingRankBtnDisplay();
    }

    private void CloseMoveFinish()
    {
        _showing = false;
        _show = false;
        UpdateQualifyingRankBtnDisplay();
    }
    public Transform QualifyingRankArrow;
}
