/*
 * Lets the player build a guild emblem from a bottom image, a middle/top design and two colours,
 * and previews it live. Init clones one pick element per entry of the ProxyGuild tables into four
 * grids and selects the current guild's parts. It then asks the server for the icon lock state.
 * Every pick goes through OnEditIcon, which highlights the chosen element and writes the id into
 * the preview, which redraws itself. The lock reply is stored by the network handler and applied
 * in Update on the next frame. Confirming packs the preview's ids into one icon id and broadcasts
 * it; cancelling only closes.
 */
using UnityEngine;
using CSUI.Core;

public class GuildIconEditPanel : MonoBehaviour
{
    public GuildIconItem IconPfb;   //自定义 Icon元素
    public GameObject IconArchor;   //自定义 Icon预设
    /// <summary>
    /// Clone of IconPfb placed under IconArchor by Init; it shows the current picks, and
    /// OnSubmitModify reads its ids back.
    /// </summary>
    private GuildIconItem _Icon;

    public UIButton BtnClose;   // 关闭
    public UIButton BtnSure;    // 确认
    public UIButton BtnBottomIcon;  //切换底部面板
    public UIButton BtnMidTopIcon;  //切换中上部面板

    public GameObject BottomPanel;  // 底图
    public GameObject[] MidTopPanel;// 图标、颜色

    public GuildEditIconIcon EditIconPfb;   // 可选择的icon元素
    public UIGrid BottomIconGrid;   // 底图选择表
    public UIGrid MidTopIconGrid;   // 图标选择表
    public UIGrid MidColorGrid;     // 图标颜色选择表
    public UIGrid TopColorGrid;     // 图标镶边颜色选择表

    /// <summary>
    /// Each array holds one clone per table entry, in table order, so an element's index is the
    /// same id that OnEditIcon receives and compares.
    /// </summary>
    private GuildEditIconIcon[] _BottomIcon;
    private GuildEditIconIcon[] _MidTopIcon;
    private GuildEditIconIcon[] _MidColor;
    private GuildEditIconIcon[] _TopColor;

    private void Awake()
    {
        // Init runs before Start, so the grids and the preview exist before the lock listener is
        // registered.
        Init();
        UIPanel mPanel = gameObject.GetComponent<UIPanel>();
        if (mPanel == null)
        {
            gameObject.AddComponent<UIPanel>();
        }
        GameUtility.SetTargetMinPanel(gameObject, 100);
    }

    void Start() 
    {
        // The listener key is the numeric message id as a string; OnDestroy releases the same key
        // and handler so the panel leaves no dangling callback.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MsgGuildIconLock).ToString(), OnReceiveNetGuildIconLock);
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MsgGuildIconLock).ToString(), OnReceiveNetGuildIconLock);
    }

    void Update()
    {
        // The network callback only sets this flag; the refresh happens here, once per flagged
        // frame, and touches only the bottom-image grid's children.
        if (isRefreshGuildIconLock)
        {
            isRefreshGuildIconLock = false;
            int count = BottomIconGrid.transform.childCount;
            for (int i = 0; i < count; ++i )
            {
                Transform tran = BottomIconGrid.transform.GetChild(i);
                if (null != tran)
                {
                    GuildEditIconIcon icon = tran.GetComponent<GuildEditIconIcon>();
                    if (null != icon)
                    {
                        icon.RefreshLockState();
                    }
                }
            }
        }
    }

    protected void OnReceiveNetGuildIconLock(MsgBase arg1)
    {
        // The as cast yields null for any other message type; null is then stored and a refresh is
        // still flagged.
        MsgGuildIconLock iconLock = arg1 as MsgGuildIconLock;
        myGuildIconLock = iconLock;

        isRefreshGuildIconLock = true;
    }

    /// <summary>
    /// Static and public, so the latest lock message is shared by all instances and stays after
    /// this panel is destroyed.
    /// </summary>
    public static MsgGuildIconLock myGuildIconLock = null;
    private bool isRefreshGuildIconLock = false;

    #region 生成图标
    public void Init()
    {
        // 自定义icon元素
        Transform trans = GTool.CreateCloneItem(IconArchor.transform, IconPfb.transform);
        trans.gameObject.SetActive(true);
        _Icon = trans.gameObject.GetComponent<GuildIconItem>();

        // 关闭按钮
        BtnClose.onClick.Add(new EventDelegate(OnCancel));
        // 确认按钮
        BtnSure.onClick.Add(new EventDelegate(OnSubmitModify));
        // 切换底部面板
        BtnBottomIcon.onClick.Add(new EventDelegate(OnTabToIconStyle));
        // 切换中上PANEL
        BtnMidTopIcon.onClick.Add(new EventDelegate(OnTabToIconDesign));

        // 底图选择做这里
        EditIconPfb.gameObject.SetActive(true);
        _BottomIcon = new GuildEditIconIcon[ProxyGuild.BottomIcon.Length];
        for (int i = 0; i < ProxyGuild.BottomIcon.Length; i++)
        {
            Transform trT = GTool.CreateCloneItem(BottomIconGrid.transform, EditIconPfb.transform);
            GuildEditIconIcon comp = trT.GetComponent<GuildEditIconIcon>();
            comp.name = i.ToString();
            _BottomIcon[i] = comp;
            // 底板样式库
            comp.Init(ProxyGuild.GuildIcon.Bottom, i, OnEditIcon);
        }
        // 中间上面样式库
        _MidTopIcon = new GuildEditIconIcon[ProxyGuild.MidTopIcon.Length];
        for (int i = 0; i < ProxyGuild.MidTopIcon.Length; i++)
        {
            Transform trT = GTool.CreateCloneItem(MidTopIconGrid.transform, EditIconPfb.transform);
            GuildEditIconIcon comp = trT.GetComponent<GuildEditIconIcon>();
            comp.name = i.ToString();
            // UIDragScrollView lets a drag that starts on an element scroll the surrounding list.
            comp.gameObject.AddComponent<UIDragScrollView>();
            _MidTopIcon[i] = comp;
            comp.Init(ProxyGuild.GuildIcon.Middle, i, OnEditIcon);
        }
        MidTopIconGrid.repositionNow = true;

        // 边颜色libary
        _MidColor = new GuildEditIconIcon[ProxyGuild.IconColor.Length];
        _TopColor = new GuildEditIconIcon[ProxyGuild.IconColor.Length];
        // Both colour grids use the same IconColor table, so one loop fills both and the same
        // index means the same colour in each.
        for (int i = 0; i < ProxyGuild.IconColor.Length; i++)
        {
            Transform trT = GTool.CreateCloneItem(MidColorGrid.transform, EditIconPfb.transform);
            GuildEditIconIcon comp = trT.GetComponent<GuildEditIconIcon>();
            comp.name = i.ToString();
            comp.gameObject.AddComponent<UIDragScrollView>();
            _MidColor[i] = comp;
            comp.Init(ProxyGuild.GuildIcon.MidColor, i, OnEditIcon);

            // topcolor
            trT = GTool.CreateCloneItem(TopColorGrid.transform, EditIconPfb.transform);
            comp = trT.GetComponent<GuildEditIconIcon>();
            comp.name = i.ToString();
            comp.gameObject.AddComponent<UIDragScrollView>();
            _TopColor[i] = comp;
            comp.Init(ProxyGuild.GuildIcon.TopColor, i, OnEditIcon);
        }
        MidColorGrid.repositionNow = true;
        TopColorGrid.repositionNow = true;
        EditIconPfb.gameObject.SetActive(false);


        // 隐藏
        for (int i = 0; i < MidTopPanel.Length; i++)
        {
            // A Y scale of 0 collapses the design and colour panels so the bottom-image view shows
            // first; the tab handlers tween the scale back.
            MidTopPanel[i].transform.localScale = new Vector3(1, 0, 1);
        }

        // Only parts 0, 1, 4 and 5 of the unpacked icon are applied here; OnSubmitModify writes 0
        // into parts 2 and 3.
        int gId = ProxyGuild.Instance.MyGuildData.IconId;
        int[] arrId = ProxyGuild.GetIconData(gId);
        // Going through OnEditIcon both highlights the matching grid element and sets the preview
        // id, which redraws the preview each time.
        OnEditIcon(ProxyGuild.GuildIcon.Bottom, arrId[0]);
        OnEditIcon(ProxyGuild.GuildIcon.Middle, arrId[1]);
        OnEditIcon(ProxyGuild.GuildIcon.MidColor, arrId[4]);
        OnEditIcon(ProxyGuild.GuildIcon.TopColor, arrId[5]);

        // 发锁状态
        new NetSendGuildIconLock();
    }
    #endregion


    #region 关闭按钮
    void OnCancel()
    {
        // Only hides the editor; the preview's picks are dropped and nothing is stored.
        Broadcast.BroadcastMsg.Instance.Broadcast<bool>(WinTeamMsg.ShowGuildIconEdit.ToString(), false);
    }
    #endregion


    #region 确认按钮
    void OnSubmitModify()
    {
        // Six parts in the order GetIconData returns them: bottom, middle/top design, two unused
        // zeros, middle colour, top colour.
        int[] tagValue = new int[6];
        tagValue[0] = _Icon.BottomId;
        tagValue[1] = _Icon.MidTopId;
        tagValue[2] = 0;
        tagValue[3] = 0;
        tagValue[4] = _Icon.CoMiddle;
        tagValue[5] = _Icon.CoTop;
        // The packed id is stored first so the value broadcast next is the one just built.
        ProxyGuild.Instance.DefaultIcon = ProxyGuild.GetIconId(tagValue);
        Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinTeamMsg.GetCreateTeamPanelSelectIcon.ToString(), ProxyGuild.Instance.DefaultIcon);
        Broadcast.BroadcastMsg.Instance.Broadcast<bool>(WinTeamMsg.ShowGuildIconEdit.ToString(), false);
    }
    #endregion



    #region icon切换
    void OnTabToIconStyle()
    {
        // The outgoing panels fade in 0.1 s while their scale takes 0.5 s, so they vanish before
        // the incoming panel has finished growing.
        TweenScale.Begin(BottomPanel, 0.5f, Vector3.one);
        TweenAlpha.Begin(BottomPanel, 0.5f, 1f);
        for (int i = 0; i < MidTopPanel.Length; i++)
        {
            TweenScale.Begin(MidTopPanel[i], 0.5f, new Vector3(1, 0, 1));
            TweenAlpha.Begin(MidTopPanel[i], 0.1f, 0f);
        }
        // The design-tab button slides to y = -165 on this tab and back to y = 142 in
        // OnTabToIconDesign.
        TweenPosition.Begin(BtnMidTopIcon.gameObject, 0.5f, new Vector3(113, -165, 0));
    }

    void OnTabToIconDesign()
    {
        TweenScale.Begin(BottomPanel, 0.5f, new Vector3(1, 0, 1));
        TweenAlpha.Begin(BottomPanel, 0.1f, 0f);
        for (int i = 0; i < MidTopPanel.Length; i++)
        {
            TweenScale.Begin(MidTopPanel[i], 0.5f, Vector3.one);
            TweenAlpha.Begin(MidTopPanel[i], 0.5f, 1f);
        }
        TweenPosition.Begin(BtnMidTopIcon.gameObject, 0.5f, new Vector3(113, 142, 0));
    }
    #endregion



    /// <summary>
    /// Radio-style selection per category: for example, Bottom with iconId 2 selects element 2,
    /// deselects all others and sets BottomId = 2, which redraws the preview. An id outside the
    /// array highlights nothing but is still stored.
    /// </summary>
    void OnEditIcon(ProxyGuild.GuildIcon type, int iconId)
    {
        if (type == ProxyGuild.GuildIcon.Bottom)
        {
            for (int i = 0; i < _BottomIcon.Length; i++)
            {
                if (i == iconId)
                {
                    _BottomIcon[i].OnSelete(true);
                }
                else
                {
                    _BottomIcon[i].OnSelete(false);
                }
            }
            _Icon.BottomId = iconId;
        }
        else if (type == ProxyGuild.GuildIcon.Middle || (int)type == 0)
        {

            // Besides Middle, a type whose numeric value is 0 is handled here too.
            for (int i = 0; i < _MidTopIcon.Length; i++)
            {
                if (i == iconId)
                {
                    _MidTopIcon[i].OnSelete(true);
                    _MidTopIcon[i].OnSelete(true);
                }
                else
                {
                    _MidTopIcon[i].OnSelete(false);
                }
            }
            _Icon.MidTopId = iconId;
        }
        else if (type == ProxyGuild.GuildIcon.MidColor)
        {
            for (int i = 0; i < _MidColor.Length; i++)
            {
                if (i == iconId)
                {
                    _MidColor[i].OnSelete(true);
                }
                else
                {
                    _MidColor[i].OnSelete(false);
                }
            }
            _Icon.CoMiddle = iconId;
        }
        else if (type == ProxyGuild.GuildIcon.TopColor)
        {
            for (int i = 0; i < _TopColor.Length; i++)
            {
                if (i == iconId)
                {
                    _TopColor[i].OnSelete(true);
                }
                else
                {
                    _TopColor[i].OnSelete(false);
                }
            }
            _Icon.CoTop = iconId;
        }
    }
}
