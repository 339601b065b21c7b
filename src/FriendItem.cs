/*
 * Builds one row of the friend list from a FriendData record: portrait, VIP and rank icons,
 * country flag, online time, play state, a stat that depends on the list's current sort, and a
 * follow toggle. FriendList calls InitItem whenever a pooled row is given a new record, and
 * InitItem redraws everything through RefreshUI. Later follow changes reach the row through
 * ChangeFollowState, which updates the stored record and redraws only the follow widgets. Clicking
 * the row opens a service view or a friend view in WinFriend, depending on whether the friend id
 * is in the service list.
 */
using UnityEngine;
public class FriendItem : MonoBehaviour {

    public UISprite followSprite;
    public UILabel followLabel;
    public GameObject followButton;
    public UIToggle toggle;
    public UISprite faceSprite;
    public UISprite vipSprite;
    public UISprite gmSprite;
    public UISprite rankSprite;    
    public UILabel indexLabel;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel infoLabel;
    public UILabel onlineLabel;
    public UILabel stateLabel;
    public UILabel rankLabel;
    public UISprite countryFlag;
    
    /// <summary>
    /// Held by reference and changed in place by ChangeFollowState.
    /// </summary>
    private FriendData mData;
    /// <summary>
    /// The 1-based position shown in indexLabel.
    /// </summary>
    private int index;

    public void InitItem(int sn, FriendData data)
    {
        index = sn;
        mData = data;
        // Handlers are assigned with =, so a row reused for another record keeps one handler per
        // button.
        UIEventListener.Get(gameObject).onClick = ItemButtonClick;
        UIEventListener.Get(followButton).onClick = FollowButtonClick;
        RefreshUI();
    }

    private void ItemButtonClick(GameObject button)
    {
        if (GameProData.Inst().mFriendManager.mServiceFriendList.ContainsKey(mData.friendId))
        {
            WinFriend.Instance.ShowInteractiveService(mData.friendId);
        }
        else
        {
            WinFriend.Instance.ShowInteractiveFriend(mData.friendId);
        }
    }

    private void FollowButtonClick(GameObject button)
    {
        // Requests the opposite follow state: isfollow 1 sends 0, any other value sends 1. The row
        // only changes when ChangeFollowState is called with the new value.
        new NetSendFollowFriend(mData.friendId, mData.isfollow == 1 ? 0 : 1);
    }

    /// <summary>
    /// 刷新UI信息
    /// </summary>
    private void RefreshUI()
    {
        vipSprite.spriteName = UITools.GetVipIcon(mData.vipLevel);
        UITools.SetHeadPortrait(faceSprite, mData.icon);
        if (countryFlag != null)
        {
            Country country = Combat.VirtualData.Inst.country.GetDataByID(mData.countryId);
            if (country != null)
            {
                countryFlag.spriteName = country.flge;
                countryFlag.atlas = UITools.UpdateAtlas(country.flge);
            }
        }

        //渲染军衔

        Levelup itemRank = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(mData.level > 0 ? mData.level : 1);
        if (itemRank != null)
        {
            UISprite rankIcon = rankSprite.GetComponent<UISprite>();
            if (rankIcon != null)
            {
                rankIcon.atlas = UITools.UpdateAtlas(itemRank.icon);
                rankIcon.spriteName = itemRank.icon;
            }
        }

        if (mData.isOnline == 1)
        {
            onlineLabel.text = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_15);
        }
        else
        {
            string color = "fff100";
            // Example: last login 5.4 days ago gives day 5 and color e60012; 0.5 days gives day 1
            // and fff100; 9 days gives a0a0a0.
            System.TimeSpan span = System.DateTime.Now.ToLocalTime() - Utility.Time_tToDateTime(mData.lastLogin);
            // Anything under one day still shows as 1 day.
            int day = 1;
            if (span.TotalDays >= 1)
            {
                day = (int)span.TotalDays;
            }
            if (span.TotalDays > 7)
            {
                color = "a0a0a0";
            }
            else if (span.TotalDays <= 7 && span.TotalDays > 3)
            {
                color = "e60012";
            }
            else if (span.TotalDays <= 3)
            {
                color = "fff100";
            }
            string message = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_16), color, day);
            onlineLabel.text = message;
        }

        // A positive state is used as the id of a mode row and adds its message. State 0 uses a
        // separate text, and a negative state leaves the label empty.
        if (mData.state > 0)
        {
            Modes m = XmlsManager.Inst.modes.getDataById(mData.state.ToString());
            stateLabel.text = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_09) + m.modeMsg;
        }
        else if (mData.state == 0)
        {
            stateLabel.text = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_10);
        }
        else
        {
            stateLabel.text = string.Empty;
        }



        indexLabel.text = string.Empty + index;
        nameLabel.text = string.Empty + mData.name;
        rankLabel.text = itemRank != null ? itemRank.name : string.Empty;
        levelLabel.text = UITools.GetLevelStr(mData.level);

        string infostr = string.Empty;
        // Only the Rank, Pvp, Pve and Challenge sorts show a stat. Other sorts leave the label
        // empty.
        if (WinFriend.currEFriendSort == WinFriend.EFriendSort.Rank)
        {
            infostr = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_11), mData.danGrading);
        }
        else if (WinFriend.currEFriendSort == WinFriend.EFriendSort.Pvp)
        {
            infostr = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_12), mData.winCount);
        }
        else if (WinFriend.currEFriendSort == WinFriend.EFriendSort.Pve)
        {
            infostr = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_13), mData.star);
        }
        else if (WinFriend.currEFriendSort == WinFriend.EFriendSort.Challenge)
        {
            infostr = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_14), mData.maxScore);
        }
        infoLabel.text = infostr;

        // Service entries show the GM icon in place of the country flag; other entries get the
        // flag back, since the row may be reused.
        if (GameProData.Inst().mFriendManager.mServiceFriendList.ContainsKey(mData.friendId))
        {
            gmSprite.spriteName = "comm_1_icon_gm";
            gmSprite.gameObject.SetActive(true);
            if (countryFlag != null) countryFlag.gameObject.SetActive(false);
        }
        else
        {
            gmSprite.gameObject.SetActive(false);
            if (countryFlag != null) countryFlag.gameObject.SetActive(true);
        }

        RefreshFollowUI();
    }

    

    /// <summary>
    /// 改变关注状态(自身关注状态，与关注人关注状态)
    /// </summary>
    public void ChangeFollowState(int friendid,int follow)
    {
        // Every row receives the broadcast from FriendList, so rows whose record has another id,
        // or that have no record yet, ignore it.
        if (mData != null && friendid == mData.friendId)
        {
            mData.isfollow = follow;
            RefreshFollowUI();
        }
    }

    private void RefreshFollowUI()
    {
        if (mData.isfollow == 1)
        {
            followLabel.text = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_07);
            followSprite.spriteName = "comm_1_icon_star";
        }
        else
        {
            followLabel.text = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_08);
            followSprite.spriteName = "comm_1_icon_star_dark";
        }
    }
    /// <summary>
    /// 被选中
    /// </summary>
    public void Select()
    {
        toggle.value = true;
    }

    public void OnValueChange()
    {

    }
}
