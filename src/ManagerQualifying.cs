/*
 * Switches between the personal, team and shop tabs of the qualifying window and relays team
 * invitations. Start wires all three toggles to OnToggleClick, hooks the chat list panel's invite
 * delegate to OnSendInviteFriend, and registers CreateTeam for broadcast message 5102. Choosing
 * the team tab shows the group panel and sends a create-team request. OnSendInviteFriend then
 * sends one invite request per non-null friend picked in that panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagerQualifying : BaseWin
{
	public GameObject toggleShop;
	public GameObject togglePersonal;
	public GameObject toggleTeam;
	Transform _tranform;
	public GameObject groupPanel;
	public GameObject personalPanel;
	public WinGroupChatListPanl wingroupChatlistPanl;
	bool IsCreateTeam = false;
	// Use this for initialization
	void Start ()
	{
	    _tranform = transform;

		toggleShop.GetComponent<ToggleObj>().Callback = OnToggleClick;
		togglePersonal.GetComponent<ToggleObj>().Callback = OnToggleClick;
		toggleTeam.GetComponent<ToggleObj>().Callback = OnToggleClick;

		groupPanel.SetActive(false);
		wingroupChatlistPanl.SendInviteFriendTeam = OnSendInviteFriend;

		// The message id is cast to ushort and turned into its decimal string, because the
		// broadcast listener is keyed by a string.
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)5102).ToString(),CreateTeam);
	}

	void OnToggleClick(int index)
	{

		// Only index 1 shows the personal panel and only index 2 the group panel, so index 3 hides
		// both before the shop HUD opens.
		personalPanel.SetActive(index == 1?true:false);
		groupPanel.SetActive(index == 2?true:false);

		if (index == 2)
		{ 
			new NetSendCreateQualifyingTeam(0);
		}
		if (index == 3)
		{
			HudManager.Instance.OpenHud(HudType.winShop,HudLoadType.Loader);
			HudBase behind = HudManager.Instance.GetHud(HudType.winShop);
		}
	}
	void CreateTeam(MsgBase msg)
	{
		MsgReveiveCreateQualyfingTeam CreateTeam = msg as MsgReveiveCreateQualyfingTeam;
	}


	void OnSendInviteFriend(List<FriendData> list)
	{
		Debug.Log("list count " + list.Count);
		if (list.Count == 0)
			return;
		// Each non-null entry produces its own request, so picking three friends sends three
		// separate invites.
		foreach (FriendData data in list)
		{
			if (data != null)
			{
			
				new NetSendInviteQualifyingTeam(data.friendId);
				
			}
		}
	}

}
