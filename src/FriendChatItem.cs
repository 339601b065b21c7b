using UnityEngine;

/// <summary>
/// One entry of the private chat list: the player's portrait and name, and a red point while the
/// conversation has unread messages. A click reports the player id to OnClickEvent.
/// </summary>
public class FriendChatItem : MonoBehaviour
{
    public UISprite headIcon;
    public UILabel nameLab;
    public GameObject redPoint;

    public event Callback<int> OnClickEvent;

    private FriendData _data;

    public FriendData Data
    {
        get { return _data; }
    }

    public int PlayerId
    {
        get { return _data != null ? _data.friendId : 0; }
    }

    public void Config(FriendData data)
    {
        _data = data;
        if (nameLab != null)
        {
            nameLab.text = data.name;
        }
        if (headIcon != null)
        {
            UITools.SetHeadPortrait(headIcon, data.icon);
        }
        SetRead(data.isread);
    }

    /// <summary>
    /// True shows the unread mark.
    /// </summary>
    public void SetRead(bool isRead)
    {
        if (redPoint != null)
        {
            redPoint.SetActive(isRead);
        }
    }

    void OnClick()
    {
        if (_data != null && OnClickEvent != null)
        {
            OnClickEvent(_data.friendId);
        }
    }
}
