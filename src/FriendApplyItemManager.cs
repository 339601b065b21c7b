/*
 * Shows one pending friend request as a list row and lets the player accept or refuse it. A list
 * manager assigns _data and sets isRefresh. Update then redraws the row once while the object is
 * active. RefreshView picks which buttons are visible from the request's stat value.
 */
using UnityEngine;

public class FriendApplyItemManager : BaseWin {

	public DataFriendApply _data;
	public bool isRefresh;
	
	public GameObject okButton;
	public GameObject exitButton;

	public GameObject hasokButton;
	public GameObject hasexitButton;

	public UISprite icon;

	private void Awake()
	{
		RefreshView();
	}

	void Update () {
		if (isRefresh&&gameObject.activeSelf) {
			RefreshView();
			isRefresh = false;
		}
	}

	private void RefreshView()
	{
		if(_data == null) return;

		UITools.SetHeadPortrait(icon, _data.icon);
		updateLabelShow(m_selfTransform, "nameLabel", _data.name);
		updateLabelShow(m_selfTransform, "applyMsgLabel", string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.FRIENDAPPLYITEMMANAGER_0), _data.applyMsg));
		updateLabelShow(m_selfTransform, "onlineLabel", string.Empty);
		// A rank of zero or below is raised by one before the honor level lookup, so rank 0 asks
		// for level 1 while rank 5 stays 5.
		Levelup lev = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.rank>0?_data.rank:_data.rank+1);
		updateSpriteImage(m_selfTransform, "rankSprite", lev.icon,false, UITools.UpdateAtlas(lev.icon));
		updateLabelShow(m_selfTransform, "levelLabel", lev.name);

		// stat 0 shows the accept and refuse buttons. stat 1 shows the accepted marker and stat 2
		// the refused marker, with the action buttons hidden. Any other value leaves all four as
		// they were.
		if (_data.stat == 0)
		{
			okButton.SetActive(true);
			exitButton.SetActive(true);
			hasexitButton.SetActive(false);
			hasokButton.SetActive(false);
			UIEventListener.Get(exitButton).onClick = OnClickFriendApplyItemButton;
			UIEventListener.Get(okButton).onClick = OnClickFriendApplyItemButton;
		}
		else if (_data.stat == 1)
		{
			okButton.SetActive(false);
			exitButton.SetActive(false);
			hasokButton.SetActive(true);
			hasexitButton.SetActive(false);
		}
		else if (_data.stat == 2)
		{
			hasokButton.SetActive(false);
			hasexitButton.SetActive(true);
			okButton.SetActive(false);
			exitButton.SetActive(false);
		}
	}

	private void OnClickFriendApplyItemButton(GameObject go)
	{
		// Both buttons share this handler, so it tells them apart by GameObject name. Renaming
		// either button in the scene stops its request from being sent.
		switch (go.name)
		{
			case "okButton":
				new NetSendAgreeApplyAdd(_data.id);
				break;
				
			case "exitButton":
				new NetSendRefusedApplyAdd(_data.id);
				break;
		}
	}

}
