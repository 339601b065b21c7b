/*
 * Fills one pending friend-request row from a FriendApplyData record and lets the player accept or
 * refuse it. InitItem stores the record, points the row click at the friend window's request
 * interaction and the agree and reject buttons at network requests for the same friendId, then
 * draws avatar, VIP icon, flag, rank and level. Every handler reads the stored record, so InitItem
 * must run first.
 */
using UnityEngine;


public class FriendApplyItem : MonoBehaviour
{
    private GameObject followButton;
    public UIToggle toggle;

    public UISprite faceSprite;
    public UISprite vipSprite;
    public UISprite rankSprite;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel rankLabel;
    public UISprite countryFlag;
    public GameObject agreeButton;
    public GameObject rejectButton;

    private FriendApplyData mData;

    public void InitItem(FriendApplyData data)
    {
        mData = data;
        UIEventListener.Get(this.gameObject).onClick = ItemButtonClick;
        // Each assignment replaces the earlier handler on that object, so reinitialising a reused
        // row rebinds all three clicks to the new record.
        UIEventListener.Get(agreeButton).onClick = AgreeButtonClick;
        UIEventListener.Get(rejectButton).onClick = RejectButtonClick;
        RefreshUI();
    }

    private void ItemButtonClick(GameObject button)
    {
        WinFriend.Instance.ShowInteractiveApplyFriend(mData.friendId);
    }

    private void AgreeButtonClick(GameObject button)
    {
        // Constructing the message object is the whole send step here; the instance is not kept
        // and this method does not change the row.
        new NetSendAgreeApplyAdd(mData.friendId);
    }

    private void RejectButtonClick(GameObject button)
    {
        new NetSendRefusedApplyAdd(mData.friendId);
    }

    private void RefreshUI()
    {
        vipSprite.spriteName = UITools.GetVipIcon(mData.vipLevel);

        if (countryFlag != null)
        {
            Country countryData = Combat.VirtualData.Inst.country.GetDataByID(mData.countryId);
            // When the country lookup fails the flag keeps its previous sprite and active state.
            if (countryData != null)
            {
                countryFlag.spriteName = countryData.flge;
                countryFlag.atlas = UITools.UpdateAtlas(countryData.flge);
                countryFlag.gameObject.SetActive(true);
            }
        }

        UITools.SetHeadPortrait(faceSprite, mData.icon);

        // A level of 0 or below is looked up as level 1, and rankLabel is left empty when the
        // lookup returns null.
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
        // The level text uses the raw level, even when it is 0 or below, unlike the rank lookup
        // above.
        levelLabel.text = UITools.GetLevelStr(mData.level);
    }

    public void Select()
    {
        toggle.value = true;
    }

    public void OnValueChange()
    {
        
    }
}
