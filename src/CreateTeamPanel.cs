/*
 * Creates a team after validating the entered name. Start clones an icon preview showing
 * ProxyGuild's default icon and wires the buttons. The edit button broadcasts ShowGuildIconEdit,
 * and the chosen icon comes back through the GetCreateTeamPanelSelectIcon broadcast, which updates
 * _iconId and the preview. CreateTeam runs the name checks and sends a create request with the
 * icon and the converted name only if every check passes.
 */
using UnityEngine;
using Broadcast;

/// <summary>
/// 创建联盟
/// </summary>
public class CreateTeamPanel : TeamOperateBase
{
    public GuildIconItem GuildIconPfb;
    public GameObject IconArchor;
    private GuildIconItem GuildIcon;

    public UIInput InputName;
    public UILabel InputCount;
    public UIButton BtnEditIcon;
    public UIButton BtnSure;

    /// <summary>
    /// Icon id sent with the create request; it starts as the default and changes only through
    /// OnChangeCurId.
    /// </summary>
    private int _iconId;

    void Start()
    {
        Transform guildIconItem = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
        guildIconItem.gameObject.SetActive(true);
        GuildIcon = guildIconItem.GetComponent<GuildIconItem>();
        _iconId = ProxyGuild.Instance.DefaultIcon;
        GuildIcon.Init(ProxyGuild.Instance.DefaultIcon);

        InputName.defaultText = LanguageManager.GetText(LanguageKey.WINGUILD_INPUT_GUILDNAME);

        UIEventListener.Get(BtnEditIcon.gameObject).onClick = OnClickEditIcon;
        UIEventListener.Get(BtnSure.gameObject).onClick = CreateTeam;

        //添加监听
        BroadcastMsg.Instance.AddListener<int>(WinTeamMsg.GetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(WinTeamMsg.GetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
    }

    private void OnChangeCurId(int id)
    {
        _iconId = id;
        GuildIcon.Init(_iconId);
    }

    public override void OpenPanel()
    {
        gameObject.SetActive(true);
        Root.SetActive(true);
        Refresh();
    }

    public void ClosePanel()
    {
        
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        // GuildIcon is null until Start runs, so an OpenPanel call made before Start skips this
        // refresh.
        if(GuildIcon != null)
        {
            GuildIcon.Init(_iconId);
        }
    }

    void CreateTeam(GameObject obj)
    {
        string str = InputName.value;
        // msgType starts as NAME_FAIL_NUMBER, so any failure that CheckStringIsOk does not mark as
        // NAME_FAIL_STRING gets the number message.
        MiNiTipsType msgType = MiNiTipsType.NAME_FAIL_NUMBER;
        bool config = GameStaticData.CheckStringIsOk(str, ref msgType);
        // The checks run in order and stop at the first failure, each showing its own tip: format
        // first, then length under 2, then dirty words, then a name that is purely numeric.
        if (config == false)
        {

            if (msgType == MiNiTipsType.NAME_FAIL_STRING)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_FAIL));
            }
            else
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT,LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_NUMBER));
            }
            return;
        }

        //检查名字和图标是否合法！
        if (str.Length < 2)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS11));
            return;
        }

        if (NameManager.Instance.IsDirty(str)) 
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS12));
            return;
        }

        // A name that parses entirely as an int, such as "123", is rejected, while "12a" passes
        // this check.
        int tempInt;
        if(int.TryParse(str, out tempInt))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS13));
            return;
        }

        //发送创建请求
        NetSendCreateTeam teamCreateSender = new NetSendCreateTeam(
            new ReqTeamCreateTeam() 
        {
            IconId = _iconId,
            UserId = GameProData.Inst().player.me.playerID,
            NickName = UITools.GetArabicCompile(str)
        }
        );
    }

    void OnClickEditIcon(GameObject obj)
    {
        if (Root == null)
        {
            Root = base.gameObject.transform.FindChild("root").gameObject;
        }

        BroadcastMsg.Instance.Broadcast<bool>(WinTeamMsg.ShowGuildIconEdit.ToString(), true);
    }

    public void OnInputChange()
    {
        int size = InputName.value.Length;

        // Shows the current length over a fixed 8; for example, three characters give "3/8".
        InputCount.text = string.Format("{0}/8", size.ToString());
    }
}
