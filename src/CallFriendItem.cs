/*
 * Shows one friend row in an invite list and reports whether it is ticked. InitFriendData clears
 * the toggle, stores the friend and fills the name labels. It then sets the honor-level icon,
 * level name, portrait and optional VIP icon. GetIsSelect hands the stored friend back only while
 * the toggle is on, and otherwise returns null.
 */
using UnityEngine;

/// <summary>
/// 邀请好友
/// </summary>
public class CallFriendItem : MonoBehaviour
{
    public UISprite rankIcon;
    public UILabel friendName;
    public UILabel teamName;
    public UIToggle isSelect;
    public UILabel rankLevel;
    public UISprite VipIcon;
    private FriendData _data;

    /// <summary>
    /// 是否被邀请过
    /// </summary>
    public bool isCallEnd;
    public UISprite faceIcon;

    public void InitFriendData(FriendData data)
    {
        isSelect.value = false;
        _data = data;
        Levelup tmpLevelUp = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.level);
        friendName.text = GameStaticData.GetNormalName(_data.name);
        // The team name is wrapped in NGUI colour markup, so only that text is tinted green.
        teamName.text = "[0cff00]" + GameStaticData.GetNormalName(_data.teamName) +  "[-]";

        // When no honor-level entry matches the friend's level, the method stops here. The rank
        // icon, rank name, portrait and VIP icon then keep whatever they showed before.
        if (tmpLevelUp ==null)
        {
            return;
        }
        string tmpSpriteName = tmpLevelUp.icon;
        rankIcon.atlas = UITools.UpdateAtlas(tmpSpriteName);
        rankIcon.spriteName = tmpSpriteName;
        rankLevel.text = tmpLevelUp.name;
        UITools.SetHeadPortrait(faceIcon, data.icon);
        if (VipIcon != null)
        {
            VipIcon.spriteName = UITools.GetVipIcon(data.vipLevel);
        }
    }

    public FriendData GetIsSelect()
    {
        if (isSelect.value)
        {
            return _data;
        }
        return null;
    }
}
