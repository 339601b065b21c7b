/*
 * Window for the waiting room. On awake it sets its id, a localized name, WinMainMenu as the
 * previous window, hides other windows and uses a textured background collider. Showing it turns
 * UI models off, and before it is destroyed the WaitRoomManager returns to the main menu unless
 * the Photon client is in the Joined state.
 */
using UnityEngine;
using CSUI.Core;

public class WinWaitRoom : UIBaseWindow
{
	public WaitRoomManager mWaitRoomManager;

	public override void InitWindowOnAwake()
	{
		windowID = HudType.winWaitRoom_v1;
		windowData.HudName = LanguageManager.GetText(LanguageKey.WINWAITROOM_HUD_NAME);
		// The core window data is filled in before the base awake runs.
		InitWindowCoreData();
		base.InitWindowOnAwake();
	}

	protected override void InitWindowCoreData()
	{
		base.InitWindowCoreData();
		preWindowID = HudType.WinMainMenu;
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.colliderMode = UIWindowColliderMode.TextureBg;
	}

	public override void ShowWindow()
	{
		base.ShowWindow();
		UIModelManager.Instance.SetModelActive(false);
	}

	protected override void BeforeDestroyWindow()
	{
		base.BeforeDestroyWindow();
		if (PhotonNetwork.networkingPeer.State != ClientState.Joined && mWaitRoomManager != null)
		{
			mWaitRoomManager.MainMenuReturn();
		}
	}
}
