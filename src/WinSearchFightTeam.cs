/*
 * Popup listing qualifying teams the player can apply to join. Start requests recommended teams
 * and wires the LoopScrollView to the ScrollView. Each TQUpdateSearchList broadcast copies
 * ProxyQualifyingTeam's RecommondDataList into a dictionary keyed by team id and redraws the
 * TeamQApplyJoinItem rows, or shows an empty tip that depends on whether the list came from a
 * recommendation or a search. SearchSubmit sends a name search and Invoke_RefreshBtn asks for
 * recommendations again. A TQRrefreshSearchItem broadcast updates the one row showing the given
 * team.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;
using Broadcast;

public class WinSearchFightTeam : UIBaseWindow
{
    public LoopScrollView LoopScrollView;
    public UIScrollView ScrollView;
    public UILabel NoTipsLbl;
    public UIInput Input;
    private UIGrid Grid;
    private bool _open;
    private Dictionary<int, DataBase> _dataList = new Dictionary<int, DataBase>();
    /// <summary>
    /// Chooses which empty message is shown. It comes from the bool carried by the search list
    /// broadcast.
    /// </summary>
    private bool _isRecommond = true;

    void OnEnable()
    {
        BroadcastMsg.Instance.AddListener<bool>(TQMsg.TQUpdateSearchList.ToString(), OnUpdateSearchData);

        BroadcastMsg.Instance.AddListener<int>(TQMsg.TQRrefreshSearchItem.ToString(), RefreshItem);

    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<bool>(TQMsg.TQUpdateSearchList.ToString(), OnUpdateSearchData);

        BroadcastMsg.Instance.ReleaseListener<int>(TQMsg.TQRrefreshSearchItem.ToString(), RefreshItem);
    }

    void Start()
    {
        // Grid doubles as the set-up flag. OpenPanel may call Start before Unity does, and this
        // check stops the set-up from running a second time.
        if (this.Grid != null)
        {
            return;
        }

        // Recommended teams are requested once, during set-up. Later updates come from
        // Invoke_RefreshBtn or a search.
        new NetSendRecommendQTeam();

        this.Grid = LoopScrollView.GetComponent<UIGrid>();
        LoopScrollView.transform.parent = ScrollView.transform;
        LoopScrollView.m_scrollView = ScrollView;

        List<TeamQApplyJoinItem> itemList = LoopScrollView.GetItemList<TeamQApplyJoinItem>();
        foreach (TeamQApplyJoinItem item in itemList)
        {
            item.GetComponent<UIDragScrollView>().scrollView = ScrollView;
        }

        if (Input != null)
        {
            Input.value = string.Empty;
            Input.defaultText = LanguageManager.GetText("WINQUALIFYING_CREATETEAM_5");
        }

        LoopScrollView.Init(false);
        LoopScrollView.SetDelegate(OnItemChange);
    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinSearchFightTeam;
        windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    private void OnItemChange(GameObject scrollItem)
    {
        // The item's object name holds its data index. The dictionary values are walked to that
        // position, so the name "0" gets the first team.
        int index = int.Parse(scrollItem.name);
        int i = 0;
        foreach (DataBase data in _dataList.Values)
        {
            if (i == index)
            {
                scrollItem.GetComponent<TeamQApplyJoinItem>().UpdateUI(data, this);
            }
            i++;
        }
    }

    private void OnUpdateSearchData(bool isRecommond)
    {
        _isRecommond = isRecommond;
        // Passing false skips ResetPosition, although ReadyReposition still moves the scroll view
        // back to the origin.
        RefreshData(false);
    }

    private void RefreshItem(int teamId)
    {
        List<TeamQApplyJoinItem> itemList = LoopScrollView.GetItemList<TeamQApplyJoinItem>();

        foreach (TeamQApplyJoinItem item in itemList)
        {
            QualifyTeamData teamData = item.Data as QualifyTeamData;
            // Only a row currently holding that team is changed, and the loop stops at the first
            // match. The change is made to the widgets and not to the row's invite state.
            if (teamData != null && teamData.TeamId == teamId)
            {
                item.UpdateState();
                break;
            }
        }
    }

    public void Invoke_RefreshBtn()
    {
        NetSendRecommendQTeam _ = new NetSendRecommendQTeam();
    }

    public void OpenPanel()
    {
        if (_open)
        {
            return;
        }

        // The object is enabled and set up before the data is rebuilt.
        this.gameObject.SetActive(true);
        // Start is run here if Unity has not called it yet, so Grid and the loop view are ready
        // before RefreshData uses them.
        if (this.Grid == null)
        {
            Start();
        }

        RefreshData(true);
        _open = true;
    }

    private void RefreshData(bool resetPosition)
    {
        UpdateData();

        if (_dataList != null && _dataList.Count != 0)
        {
            this.LoopScrollView.gameObject.SetActive(true);
            this.LoopScrollView.UpdateListItem(_dataList.Count);
            List<TeamQApplyJoinItem> list = this.LoopScrollView.GetItemList<TeamQApplyJoinItem>();
            
            int i = 0;
            foreach (DataBase data in _dataList.Values)
            {
                if (i <= list.Count - 1)
                {
                    // Init gives the row a new InviteFriendState on every refresh, before UpdateUI
                    // draws the button.
                    list[i].Init(this);
                    list[i].UpdateUI(data, this);
                    list[i].gameObject.SetActive(true);
                }
                i++;
            }

            NoTipsLbl.gameObject.SetActive(false);
        }
        else
        {
            this.LoopScrollView.gameObject.SetActive(false);
            // The empty text depends on whether the last list came from recommendations or from a
            // name search.
            if(_isRecommond)
            {
                NoTipsLbl.text = LanguageManager.GetText("WINQUALIFYING_CREATETEAM_3");
            }
            else
            {
                NoTipsLbl.text = LanguageManager.GetText("WINQUALIFYING_CREATETEAM_4");
            }
            NoTipsLbl.gameObject.SetActive(true);
        }

        ReadyReposition(resetPosition);
    }

    public void UpdateData()
    {
        _dataList = new Dictionary<int, DataBase>();
        foreach (QualifyTeamData teamData in ProxyQualifyingTeam.Instance.RecommondDataList)
        {
            // Keyed by TeamId, so a team listed twice keeps its last entry.
            _dataList[teamData.TeamId] = teamData;
        }
    }

    public void SearchSubmit()
    {
        int tmp = 0;
        // The typed name is limited to 16 before searching. Empty input is also sent.
        string name = GameStaticData.checkStrLengthLimit(Input.value, 16, out tmp);
        NetSendSearchQualifyingTeam _ = new NetSendSearchQualifyingTeam(name);
    }

    private void ReadyReposition(bool resetPosition)
    {
        Grid.enabled = true;

        ScrollView.transform.localPosition = new Vector3(0, 0, 0);
        ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        if (resetPosition)
        {
            ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            ScrollView.ResetPosition();
        }
    }

    public void ClosePanel()
    {
        _open = false;
        // Clearing _open lets the next OpenPanel refresh the list again.
        CSUI.Core.UIManager.GetInstance().HideWindow(GetID);
    }
}
