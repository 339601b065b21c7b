/*
 * Displays one join request as a row and forwards its actions. CheckJoinPanel calls UpdateData to
 * bind the request and itself. A click on the row goes back to the panel's ClickItem. OK and
 * Cancel build agree or reject requests, each naming the player as UserId and the applicant as
 * MemberId.
 */
using Broadcast;
using UnityEngine;

public class CheckJoinTeamItem : MonoBehaviour {

    public UISprite Icon;
    public UILabel Name;
    public UILabel LevelNum;
    public UILabel LevelStr;
    public UISprite LevelSpr;
    public UILabel Power;
    public UISprite SeleteBg;
    public UISprite SprPm;
    public UIButton OKBtn;
    public UIButton CancelBtn;

    private MsgTeamMemberJoinReq _joinReq;
    private CheckJoinPanel _checkJoinPanel;

    public MsgTeamMemberJoinReq Data
    {
        get { return _joinReq; }
    }

	// Use this for initialization
	void Start () 
    {
        // Handlers are wired once in Start, and a pooled row keeps them, so rebinding a row
        // through UpdateData needs no rewiring.
        UIEventListener.Get(gameObject).onClick = ClickItem;
        UIEventListener.Get(OKBtn.gameObject).onClick = Accept;
        UIEventListener.Get(CancelBtn.gameObject).onClick = Reject;
	}

    public void UpdateData(MsgTeamMemberJoinReq joinReq, CheckJoinPanel checkJoinPanel)
    {
        _joinReq = joinReq;
        _checkJoinPanel = checkJoinPanel;

        //显示规则更改
        Name.text = _joinReq.NickName.ToString();
        LevelNum.text = UITools.GetLevelStr(_joinReq.Level);
        // The level's honor data supplies both the title text and the icon name; the atlas is
        // switched before the sprite name is set, so the name is looked up in the right atlas.
        Levelup levelData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_joinReq.Level);
        LevelStr.text = levelData.name;
        //等级侧边框
        string lvSpr = levelData.icon.ToString();
        //图片切换
        LevelSpr.atlas = UITools.UpdateAtlas(lvSpr);
        LevelSpr.spriteName = lvSpr;

		ChatItemVipManager.ItemVip(joinReq.VipLevel, SprPm);

        UITools.SetHeadPortrait(Icon, _joinReq.icon);
    }

    /// <summary>
    /// 接受
    /// </summary>
    /// <param name="obj"></param>
    public void Accept(GameObject obj)
    {
        NetSendTeamAgreeMemberJoin agreeSender = new NetSendTeamAgreeMemberJoin(new ReqTeamAgreeMemberJoin()
    {
        UserId = GameProData.Inst().player.me.playerID,
        MemberId = _joinReq.UserId
    }
    );
    }

    /// <summary>
    /// 拒绝
    /// </summary>
    /// <param name="obj"></param>
    public void Reject(GameObject obj)
    {
        NetSendTeamRejectMemberJoin agreeSender = new NetSendTeamRejectMemberJoin(new ReqTeamRejectMemberJoin()
        {
            UserId = GameProData.Inst().player.me.playerID,
            MemberId = _joinReq.UserId
        }
        );
    }

    public void ClickItem(GameObject obj)
    {
        // UpdateData must have run first, since _checkJoinPanel is set only there.
        _checkJoinPanel.ClickItem(this);
    }

    public void UpdateSelectState(bool isSelect)
    {
        SeleteBg.gameObject.SetActive(isSelect);
    }
}
