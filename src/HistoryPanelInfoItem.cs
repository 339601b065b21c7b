/*
 * One row of the history list, able to show a guild war record, an international record or a
 * member record. The public Update methods only store the record and raise a flag. The row's own
 * Update draws it on a later frame, and by then Start has created the guild icon that the guild
 * and international rows use. Each Refresh method switches between GuildRoot and MemberRoot. If
 * several flags are set in the same frame, all are drawn in the order list, international, member,
 * and the last one drawn decides which root stays visible.
 */
using UnityEngine;
using Combat;

public class HistoryPanelInfoItem : MonoBehaviour
{
    public MsgGetGVGListInfoData mInfoData;
    public MsgGetGvGMemberInfoData mMemberData;
    public UILabel Index;
    public UILabel TeamName;
    public UILabel TeamTime;
    public UILabel victory;
    public GameObject GuildRoot;
    public GameObject MemberRoot;
    public UISprite countryGuideFlag;
    public UISprite countryFlag;

    public UISprite faceSprite;
    public UISprite rankSprite;

    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel killNum;
    public UILabel levelLabel;



    bool _InitEd = false;
    int _index;

    public GuildIconItem GuildIconPfb;
    public GameObject IconArchor;
    /// <summary>
    /// This icon is created in Start and used by both guild-style refresh methods. The member
    /// refresh does not touch it.
    /// </summary>
    GuildIconItem GuildIcon;

    MsgGetGVGListInfoData mGVGListInfo;
    MsgGetGvGMemberInfoData mGVGMemberInfo;
    MsgGetGvGInternationData mGVGInternationInfo;

    bool isRefreshGvGList = false;
    bool isRefreshGvGMember = false;
    bool isRefreshGvGInternationList = false;

    void Start()
    {
        // The GuildIconItem on the returned transform is kept and made active, so that Init can
        // later set the icon for each record.
        Transform banner = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
        GuildIcon = banner.GetComponent<GuildIconItem>();
        GuildIcon.gameObject.SetActive(true);
    }

    void Update()
    {
        if (isRefreshGvGList)
        {
            // Each flag is cleared before drawing, so a record is drawn once for each Update call
            // that set it.
            isRefreshGvGList = false;
            RefreshGuildItemUI(mGVGListInfo);
        }

        if (isRefreshGvGInternationList)
        {
            isRefreshGvGInternationList = false;
            RefreshGuildInternationItemUI(mGVGInternationInfo);
        }

        if (isRefreshGvGMember)
        {
            isRefreshGvGMember = false;
            RefreshMemberItemUI(mGVGMemberInfo);
        }
    }

    /// <summary>
    /// 刷新公会战信息
    /// </summary>
    /// <param name="mData"></param>
    public void UpdateGuildItemUI(MsgGetGVGListInfoData mData)
    {
        // Drawing is deferred to Update. A record given to a row cloned in the same frame is
        // therefore drawn only after that row's Start has run.
        mGVGListInfo = mData;
        isRefreshGvGList = true;
    }

    /// <summary>
    /// 刷新国际战Item
    /// </summary>
    /// <param name="mData"></param>
    public void UpdateGuildInternationItemUI(MsgGetGvGInternationData mData)
    {
        mGVGInternationInfo = mData;
        isRefreshGvGInternationList = true;
    }

    /// <summary>
    /// 刷新个人信息
    /// </summary>
    /// <param name="mData"></param>
    public void UpdateMemberItemUI(MsgGetGvGMemberInfoData mData)
    {
        mGVGMemberInfo = mData;
        isRefreshGvGMember = true;
    }

    public void RefreshGuildInternationItemUI(MsgGetGvGInternationData mData)
    {
        if (mData != null)
        {
            GuildIcon.Init(mData.biconId);
            // Concatenating with string.Empty turns the number into its text, so an IndexID of 4
            // shows as "4".
            Index.text = string.Empty + mData.IndexID;
            this.TeamName.text = mData.bGVGName;
            System.DateTime tempTime = Utility.Time_tToDateTime(mData.time);
            // The format puts the date on one line and the time on a second line.
            TeamTime.text = tempTime.ToString("yyyy-MM-dd\nHH:mm:ss");
            // The lost text is set first, and only a WinLost value of 1 replaces it with the win
            // text; any other value shows as lost.
            victory.text = LanguageManager.GetText("WINGVG_STATE_LOST");
            if (mData.WinLost == 1)
            {
                victory.text = LanguageManager.GetText("WINGVG_STATE_WIN");
            }

            if (countryGuideFlag != null)
            {
                // The flag is looked up by country id. If no country matches, the sprite is left
                // as it was.
                Country mCountry = VirtualData.Inst.country.GetDataByID(mData.bCountryId);
                if (mCountry != null)
                {
                    countryGuideFlag.spriteName = mCountry.flge;
                    countryGuideFlag.atlas = UITools.UpdateAtlas(mCountry.flge);
                }
            }

            //切换公会Panel
            GuildRoot.SetActive(true);
            MemberRoot.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新Guild列表
    /// </summary>
    /// <param name="mData"></param>
    public void RefreshGuildItemUI(MsgGetGVGListInfoData mData)
    {
        mInfoData = mData;
        if (mInfoData != null)
        {
            GuildIcon.Init(mData.IconId);
            Index.text = string.Empty + mData.IndexID;
            this.TeamName.text = mData.guildName;
            System.DateTime tempTime = Utility.Time_tToDateTime(mData.Time);
            TeamTime.text = tempTime.ToString("yyyy-MM-dd\nHH:mm:ss");
            victory.text = LanguageManager.GetText("WINGVG_STATE_LOST");
            if (mData.WinLost == 1)
            {
                victory.text = LanguageManager.GetText("WINGVG_STATE_WIN");
            }

            if (countryGuideFlag != null)
            {
                // Guild war rows carry no country, so the flag sprite name is cleared.
                countryGuideFlag.spriteName = "";
            }

            //切换公会Panel
            GuildRoot.SetActive(true);
            MemberRoot.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新Member列表
    /// </summary>
    /// <param name="mData"></param>
    public void RefreshMemberItemUI(MsgGetGvGMemberInfoData mData)
    {
        mMemberData = mData;
        if (mMemberData != null)
        {
            //头像
            this.Index.text = string.Empty + mData.IndexID;
            UITools.SetHeadPortrait(faceSprite, mData.iconId);
            //称号
            Levelup mHonorData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(mData.Level > 0 ? mData.Level : 1);
            if (mHonorData != null)
            {
                UISprite rankSprite = this.rankSprite.GetComponent<UISprite>();
                if (rankSprite != null)
                {
                    rankSprite.atlas = UITools.UpdateAtlas(mHonorData.icon);
                    rankSprite.spriteName = mHonorData.icon;
                }
            }

            //国籍
            if (countryFlag != null)
            {
                Country mCountry = VirtualData.Inst.country.GetDataByID(mData.CountryId);
                if (mCountry != null)
                {
                    countryFlag.spriteName = mCountry.flge;
                    countryFlag.atlas = UITools.UpdateAtlas(mCountry.flge);
                }
            }
            //昵称
            this.nameLabel.text = mData.playerName;
            //称谓
            this.rankLabel.text = mHonorData != null ? mHonorData.name : string.Empty;
            //击杀数
            this.killNum.text = string.Empty + mData.Kill;
            //等級
            this.levelLabel.text = UITools.GetLevelStr(mData.Level);

            //切换Member Panel
            GuildRoot.SetActive(false);
            MemberRoot.SetActive(true);
        }
    }
}
