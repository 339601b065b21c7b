/*
 * Draws one friend or blacklist row and forwards clicks on its interactive button to whichever
 * list manager called Init. A list sets _data and isRefresh. Update then fills portrait, rank
 * sprite, name, level and online text once while active, and tints the row black for offline
 * players. The row's own GameObject name is what gets passed to the list on click.
 */
using UnityEngine;

public class FriendItemManager : BaseWin {
	public DataFriend _data;
	public bool isRefresh;
	public UISprite faceSp; //头像

	private FriendListManager _manager;
	private BlackListManager _blackmanager;
	/// <summary>
	/// These strings are child object names looked up under m_selfTransform, not display text.
	/// </summary>
	private string faceSprite = "faceSprite";
	private string rankSprite = "rankSprite";
	private string nameLabel = "nameLabel";
	private string levelLabel = "levelLabel";
	private string fightPowerLabel = "fightPowerLabel";
	private string onlineLabel = "onlineLabel";

	void Start ()
	{
		GameObject tempObj = getGameObjForEvent(m_selfTransform, "interactiveButton");
		UIEventListener.Get(tempObj).onClick = OnButtonClick;
	}

	/// <summary>
	/// Two Init overloads let the same row serve the friend list or the black list. The click
	/// handler calls each manager that has been set.
	/// </summary>
	public void Init(FriendListManager manager)
	{
		_manager = manager;
	}

	public void Init(BlackListManager manager)
	{
		_blackmanager = manager;
	}

	void Update () {
		if (isRefresh&&gameObject.activeSelf)
		{
			if(_data==null) return;
			UITools.SetHeadPortrait(faceSp, _data.icon);
			// Same rank adjustment as the request row: a rank of 0 or below is looked up as rank
			// plus one. When no level data is found, the rank sprite is left unchanged and the
			// level label is cleared.
			Levelup lev = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.rank > 0 ? _data.rank : _data.rank + 1);
            if (lev != null)
            {
                updateSpriteImage(m_selfTransform, rankSprite, lev.icon, false, UITools.UpdateAtlas(lev.icon));
            }
			updateLabelShow(m_selfTransform, nameLabel, _data.friendName);
			updateLabelShow(m_selfTransform, levelLabel, lev != null ? lev.name : string.Empty);
			updateLabelShow(m_selfTransform, fightPowerLabel, string.Empty);
			updateLabelShow(m_selfTransform, onlineLabel, _data.isOnline ? LanguageManager.GetText(LanguageKey.FRIENDITEMMANAGER_0) : LanguageManager.GetText(LanguageKey.FRIENDITEMMANAGER_1));
			// Both branches set all three sprites. A reused row for a player who comes back online
			// therefore loses its black tint on the next refresh.
			if (!_data.isOnline)
			{
				getGameObjForEvent(m_selfTransform, "CheckSprite").GetComponent<UISprite>().color = new Color(0,0,0);
				getGameObjForEvent(m_selfTransform, "Sprite").GetComponent<UISprite>().color = new Color(0,0,0);
				gameObject.GetComponent<UISprite>().color = new Color(0,0,0);
			}else
            {
				getGameObjForEvent(m_selfTransform, "CheckSprite").GetComponent<UISprite>().color = Color.white;
				getGameObjForEvent(m_selfTransform, "Sprite").GetComponent<UISprite>().color = Color.white;
				gameObject.GetComponent<UISprite>().color = Color.white;
			}

			isRefresh = false;
		}
	}

	private void OnButtonClick(GameObject go)
	{
		if (go.name == "interactiveButton")
		{
			// The button's world position is stored in a static field before the list is told, so
			// a popup can read it to place itself next to this row.
			ManagerFriendWin.curSelectedPos = getGameObjForEvent(m_selfTransform, "interactiveButton").transform.position;
			if (_manager != null)
			{
				_manager.ClickInteractive(gameObject.name);
			}
			if (_blackmanager != null)
			{
				_blackmanager.ClickInteractive(gameObject.name);
			}
			// Turns this row's toggle on after the managers have been notified.
			gameObject.GetComponent<UIToggle>().value = true;
		}
	}

}
