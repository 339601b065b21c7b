/*
 * Builds one row of the incoming friend request list from a FriendAddData record, with portrait,
 * VIP and rank icons, name, level and country flag. InitItem draws the row and then binds the
 * handlers. Clicking the row opens the request view in WinFriend, and the agree button sends an
 * add-friend request for that id.
 */
using UnityEngine;

public class FriendaddItem : MonoBehaviour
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
    private FriendAddData mData;
    public GameObject agreeButton;
    public void InitItem(FriendAddData data)
    {
        mData = data;
        RefreshUI();

        // Handlers are set with =, so calling InitItem again replaces them and does not stack
        // them.
        UIEventListener.Get(gameObject).onClick = ItemButtonClick;
        UIEventListener.Get(agreeButton).onClick = AgreeButtonClick;
    }
    private void ItemButtonClick(GameObject button)
    {
        WinFriend.Instance.ShowInteractiveApplyFriend(mData.friendId);
    }
    private void AgreeButtonClick(GameObject button)
    {
        new NetSendAddFriendId(mData.friendId);
    }


    /// <summary>
    /// 刷新UI信息
    /// </summary>
    private void RefreshUI()
    {
        vipSprite.spriteName = UITools.GetVipIcon(mData.viplevel);

        if (countryFlag != null)
        {
            // The flag is shown only when a country row is found for the id.
            Country country = Combat.VirtualData.Inst.country.GetDataByID(mData.countryId);
            if (country != null)
            {
                countryFlag.spriteName = country.flge;
                countryFlag.atlas = UITools.UpdateAtlas(country.flge);
                countryFlag.gameObject.SetActive(true);
            }
        }

        UITools.SetHeadPortrait(faceSprite, mData.icon);

        //***********军衔**********
        Levelup honor = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(mData.level > 0 ? mData.level : 1);

        if (honor != null)
        {
            UISprite rankIcon = rankSprite.GetComponent<UISprite>();
            if (rankIcon != null)
            {
                rankIcon.atlas = UITools.UpdateAtlas(honor.icon);
                rankIcon.spriteName = honor.icon;
            }
        }

        nameLabel.text = mData.name;
        // The rank label is emptied when no honor row matches, and the icon keeps whatever it
        // showed before.
        rankLabel.text = honor != null ? honor.name : string.Empty;
        levelLabel.text = UITools.GetLevelStr(mData.level);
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
