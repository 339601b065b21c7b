/*
 * Fills one blacklist row from a FriendBlackData record and sends a click on the row to the friend
 * window's blacklist interaction for that record's friendId. InitItem stores the record, wires the
 * click and draws the row, so it must run before ItemButtonClick, which reads the stored record.
 * The row shows avatar, VIP icon, country flag, rank icon, name and level, plus either an online
 * text or a coloured count of days since last login.
 */
using System;
using UnityEngine;


public class BlacklistItem : MonoBehaviour
{
    private GameObject followButton;
    public UIToggle toggle;

    public UISprite faceSprite;
    public UISprite vipSprite;
    public UISprite rankSprite;
    public UILabel nameLabel;
    public UILabel rankLabel;
    public UILabel levelLabel;
    public UILabel onlineLabel;
    public UISprite countryFlag;

    private FriendBlackData mData;

    public void InitItem(FriendBlackData data)
    {
        mData = data;
        // Assigning onClick replaces any earlier handler, so calling InitItem again on a reused
        // row leaves a single click handler bound to the new record.
        UIEventListener.Get(this.gameObject).onClick = ItemButtonClick;
        RefreshUI();
    }

    private void ItemButtonClick(GameObject button)
    {
        WinFriend.Instance.ShowInteractiveForBlack(mData.friendId);
    }

    /// <summary>
    /// Country flag and rank icon are set only when their data resolves; the rank label is left
    /// empty when rankData is null.
    /// </summary>
    private void RefreshUI()
    {
        vipSprite.spriteName = UITools.GetVipIcon(mData.vipLevel);

        if(countryFlag != null)
        {
            Country countryData = Combat.VirtualData.Inst.country.GetDataByID(mData.countryId);
            // When the lookup fails the flag keeps whatever sprite and active state it had before.
            if (countryData != null)
            {
                countryFlag.spriteName = countryData.flge;
                countryFlag.atlas = UITools.UpdateAtlas(countryData.flge);
                countryFlag.gameObject.SetActive(true);
            }
        }
        

        UITools.SetHeadPortrait(faceSprite,mData.icon);

        Levelup rankData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(mData.level > 0 ? mData.level : 1);
        if (rankData != null)
        {
            UISprite sprite = rankSprite.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.atlas = UITools.UpdateAtlas(rankData.icon);
                sprite.spriteName = rankData.icon;
            }
        }
        nameLabel.text = mData.name;
        rankLabel.text = rankData != null ? rankData.name : string.Empty;
        levelLabel.text = UITools.GetLevelStr(mData.level);

        if(mData.isOnline == 1)
        {
            onlineLabel.text = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_15);
        }
        else
        {
            string stateColor = "fff100";
            // Elapsed time is the local current time minus lastLogin converted by
            // Utility.Time_tToDateTime.
            TimeSpan span = DateTime.Now.ToLocalTime() - Utility.Time_tToDateTime(mData.lastLogin);
            // The shown day count is TotalDays truncated but never below 1; for example 0.4 days
            // shows 1 and 5.8 days shows 5.
            int day = 1;
            if (span.TotalDays >= 1)
            {
                day = (int)span.TotalDays;
            }
            // Colour bands: more than 7 days gives "a0a0a0", more than 3 up to 7 gives "e60012",
            // and 3 or less keeps "fff100"; for example 5.8 days picks "e60012", and exactly 7.0
            // also picks "e60012".
            if (span.TotalDays > 7)
            {
                stateColor = "a0a0a0";
            }
            else if (span.TotalDays <= 7 && span.TotalDays > 3)
            {
                stateColor = "e60012";
            }
            else if (span.TotalDays <= 3)
            {
                stateColor = "fff100";
            }
            // The localized format text receives the colour string as argument 0 and the day count
            // as argument 1.
            string okStr = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_16), stateColor, day);
            onlineLabel.text = okStr;
        }
    }

    public void Select()
    {
        toggle.value = true;
    }

    public void OnValueChange()
    {
        
    }
}
