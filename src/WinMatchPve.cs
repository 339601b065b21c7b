/*
 * Popup for PVE matching that hides other windows while it is shown. On each room-info
 * notification it shows the current chapter titles and opens and refreshes the success panel.
 */
using UnityEngine;
using CSUI.Core;
public class WinMatchPve : UIBaseWindow
{
	private static WinMatchPve _instance;
	public MatchPveSuccessPanel mMatchPveSuccessPanel;

	public UILabel titleTxt;
	public UILabel titleSubTxt;
	/// <summary>
	/// Set only in Start, so this is null until Start has run.
	/// </summary>
	public static WinMatchPve Inst
	{
		get { return _instance; }
	}

	public override void InitWindowOnAwake()
	{
		windowID = HudType.WinMatchPve;
		base.InitWindowOnAwake();
		InitWindowCoreData();
	}
	protected override void InitWindowCoreData()
	{
		base.InitWindowCoreData();
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.windowType = UIWindowType.PopUp;
	}

	public override void ShowWindow()
	{
		base.ShowWindow();
		UIModelManager.Instance.SetModelActive(false);
	}

	void Start()
	{
		_instance = this;
		titleTxt.text = string.Empty;
		titleSubTxt.text = string.Empty;
		// The handler added for id 60 is released with the same id and handler in OnDestroy.
		ReceiveNotify.Add(60, OnRoomInfoChange);
	}

	void OnDestroy()
	{
		ReceiveNotify.Release(60, OnRoomInfoChange);
	}

	public void OnRoomInfoChange()
	{
		titleTxt.text = WinRaidModelManager.currChapterTitle;
		titleSubTxt.text = WinRaidModelManager.currChapterTitleSub;
		if (mMatchPveSuccessPanel != null)
		{
			mMatchPveSuccessPanel.OpenPanel();
			mMatchPveSuccessPanel.UpdateUI();
		}
	}
}
