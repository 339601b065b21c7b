/*
 * Drives the VIP summary header and the level pager. It shows how much experience is needed for
 * the next level, or a max-level notice. The pager steps a viewed level between 1 and the
 * configured maximum, and each page change recolours the badge and background by tier and greys
 * them for levels above the player's own. It then asks the details controller to show that level's
 * privileges. A server VIP-info reply received while enabled resets the view to the player's
 * current level.
 */
using UnityEngine;

public class VipInfoController : MonoBehaviour {

	[SerializeField]
	private UITexture VipBackground;
	[SerializeField]
	private UISprite VipLevel;
    [SerializeField]
    private UILabel VipLabel;

    [SerializeField]
	private GameObject LastPage;
	[SerializeField]
	private GameObject NextPage;
	[SerializeField]
	private UILabel NextLevel;
	[SerializeField]
	private GameObject RechargeBtn;

	/// <summary>
	/// Experience still needed for the next level. It is recomputed on each info refresh.
	/// </summary>
	private int _nextLevelNeedExp;

	/// <summary>
	/// The level being viewed. It can differ from the player's actual VIP level while paging.
	/// </summary>
	private int _level=1;

	private int _minLevel=1;
	private int _maxLevel=2;

	// Use this for initialization
	void Start () {

		UIEventListener.Get(LastPage).onClick=OnLastClick;
		UIEventListener.Get(NextPage).onClick=OnNextClick;
		UIEventListener.Get(RechargeBtn).onClick=OnGotoRechargeClick;
	}

	void OnEnable()
	{
		// Subscribes while the object is enabled and unsubscribes in OnDisable, so replies that
		// arrive while it is hidden are not handled.
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)(GColors_C2S.GVIP_INFO_RET)).ToString(),RefreshData);
	}

	void OnDisable()
	{
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)(GColors_C2S.GVIP_INFO_RET)).ToString(),RefreshData);

	}

	void RefreshData(MsgBase msg)
	{
		RefreshVipInfo();
		RefreshDetails();
	}
	
	public void Init()
	{
        // The maximum level must be read before RefreshVipInfo, which compares against it.
        _maxLevel = XmlsManager.Inst.vipP.MaxLevel;
        
        RefreshVipInfo();
		
		RefreshDetails();
	}

	void OnLastClick(GameObject obj)
	{
		// At the lower bound the click is ignored and nothing is redrawn.
		if(_level>_minLevel)
		{
			_level--;
		}
		else
        {
			return;
		}

		RefreshDetails();
	}

	void OnNextClick(GameObject obj)
	{
		if(_level<_maxLevel)
        {
			_level++;
		}
		else
		{
			return;
		}

		RefreshDetails();
    }

	void OnGotoRechargeClick(GameObject obj)
	{

        UITools.ShowRecharge();
    }

	void RefreshVipInfo()
	{
        // Resets the viewed level to the player's real level, with a minimum of 1 so that VIP 0
        // still shows the level-1 page.
        _level = Mathf.Max(ProxyVip.Instance.CurVipLevel, 1);
        // For example, 1200 needed for the next level with 800 held leaves 400, which is appended
        // to the localized prefix.
        _nextLevelNeedExp = ProxyVip.Instance.NextLevVipExp - ProxyVip.Instance.CurVipExp;
        string content = LanguageManager.GetText("WINVIP_TIP_NEXTLEVELNEEDEXP") + _nextLevelNeedExp;
        // At or above the maximum, the experience line is replaced by the max-level text and the
        // diamonds icon is hidden.
        if (_level >= _maxLevel)
        {
            content = LanguageManager.GetText("WINVIP_TIP_MAXVIPLEVEL");
            NextLevel.transform.Find("diamondsIcon").gameObject.SetActive(false);
        }
        NextLevel.text = content;
    }

    /// <summary>
    /// Jumps to a given level without clamping it against the min and max bounds.
    /// </summary>
    public void RefreshDetailsByVip(int level)
    {
        _level = level;
        RefreshDetails();

    }
	void RefreshDetails()
    {
        // The arrows are shown only while there is a level to move to in that direction.
        LastPage.SetActive(_level > _minLevel);
        NextPage.SetActive(_level < _maxLevel);

        // "D2" pads the number to two digits, so level 5 selects sprite "comm_1_num_pm_05".
        VipLevel.spriteName = "comm_1_num_pm_" + _level.ToString("D2");
        Color bgColor = Color.white;
        // Levels above the player's own are tinted grey to mark them as not yet reached.
        if (ProxyVip.Instance.CurVipLevel < _level)
        {
            bgColor = new Color(0.7058824f, 0.7058824f, 0.7058824f);
        }
        string vipBg = "comm_1_icon_pm_green";
        string wBg = "pic_bg_pm_green";

        // Tiers go in blocks of three: 1–3 green, 4–6 blue, 7–9 purple, 10–12 orange, and above 12
        // gold. For example, level 7 falls in the purple tier.
        if (_level > 3 && _level <= 6)
        {
            wBg = "pic_bg_pm_blue";
            vipBg = "comm_1_icon_pm_blue";
        }
        else if (_level > 6 && _level <= 9)
        {
            wBg = "pic_bg_pm_purple";
            vipBg="comm_1_icon_pm_purple";
        }
        else if (_level > 9 && _level <= 12)
        {
            wBg = "pic_bg_pm_orange";
            vipBg = "comm_1_icon_pm_orange";
        }
        else if (_level > 12)
        {
            wBg = "pic_bg_pm_gold";
            vipBg = "comm_1_icon_pm_gold";
        }
        string vipBgRoot = "Txus/UITexs/";
        // Reuses the loader component on the background object if it has one, adding it otherwise.
        TextureResourceLoad textureLoad = GTool.GetOrAddCom<TextureResourceLoad>(VipBackground.gameObject);
        textureLoad.UITexture = VipBackground;
        textureLoad.LoadResource(vipBgRoot + vipBg, 0);

        VipBackground.color = bgColor;
        VipLevel.color = bgColor;
        VipLabel.color = bgColor;

        CSUI.Core.UIManager.GetInstance().SetUITxuBackground(wBg);

        // The details panel receives the viewed level's data, which may be null if the level has
        // no entry.
        Vipprivilege data = XmlsManager.Inst.vipP.GetDataByLevel(_level);
        winVip.Inst.DetailsCtrl.Refresh(data);

    }
}
