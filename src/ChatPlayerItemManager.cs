/*
 * One row in the private-chat player list, built from a DataFriend. Start fills the name, rank
 * icon, VIP badge and portrait, and sets the colours by online state. A click sends the friend id
 * upward as OnSelectedPlayer. CheckHasRead toggles an unread dot from two shared unread lists.
 */
using UnityEngine;


public class ChatPlayerItemManager : BaseWin {
    public DataFriend _data;
    public UISprite VipLevelSprite;
    public UISprite faceSprite;

	void Start () 
    {
        UIEventListener.Get(gameObject).onClick = OnClickSelf;
        updateLabelShow(m_selfTransform, "NameLabel", _data.friendName);
        updateLabelShow(m_selfTransform, "PowerLabel", "");
        // A rank of 0 or less falls back to honor level 1.
        Levelup stRherolv = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.rank > 0 ? _data.rank : 1);
        if (stRherolv != null)
        {
            updateSpriteImage(m_selfTransform, "RankSprite", stRherolv.icon, false, UITools.UpdateAtlas(stRherolv.icon));
        }
        ChatItemVipManager.ItemVip(_data.vipLevel, VipLevelSprite);
        SwapLableColor();
        UITools.SetHeadPortrait(faceSprite, _data.icon);
	}
	
	void Update () {
	
	}

    void OnClickSelf(GameObject go)
    {
        // The parent receives the friend id as the message argument; no receiver is required.
        base.gameObject.SendMessageUpwards("OnSelectedPlayer", _data.friendId, SendMessageOptions.DontRequireReceiver);
    }

    public void SwapLableColor()
    {
        if (!_data.isOnline)
        {
            // Offline players get black button states, a black "Label" child and a black VIP
            // badge. Online players only have the NameLabel colour set, black when the toggle is
            // selected and white otherwise.
            base.gameObject.GetComponent<UIButton>().defaultColor = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f);
            base.gameObject.GetComponent<UIButton>().hover = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f);
            base.gameObject.GetComponent<UIButton>().pressed = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f);

            getGameObjForEvent(m_selfTransform, "Label").GetComponent<UILabel>().color = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f);

            VipLevelSprite.color = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f);

        }
        else if (transform.GetComponent<UIToggle>().value)
        {
            getGameObjForEvent(m_selfTransform, "NameLabel").GetComponent<UILabel>().color = Color.black;
        }
        else
        {
            getGameObjForEvent(m_selfTransform, "NameLabel").GetComponent<UILabel>().color = Color.white;
        }
    }

    public void CheckHasRead()
    {
        // The dot shows if the friend id is in either the friend-chat unread list or
        // DataChatMessageManager.perChatOnReadList, which AddNewChatMessage fills for private
        // messages.
        if (GameProData.Inst().FriendChatListManager.hasChatNoReadList.Contains(_data.friendId) || GameProData.Inst()._chatManager.perChatOnReadList.Contains(_data.friendId))
        {
            getGameObjForEvent(m_selfTransform, "PointSprite").SetActive(true);
        }
        else
        {
            getGameObjForEvent(m_selfTransform, "PointSprite").SetActive(false);
        }
    }

    

}
