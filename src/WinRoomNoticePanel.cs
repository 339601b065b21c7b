/*
 * Popup with two buttons whose handlers depend on NoticeType. For Room they create a room, after a
 * weapon check, or search through the assigned callbacks. For ESRoom the first button opens the
 * WinESChallenge hud and the second runs the search callback. Show scales tweenObj up from zero
 * over 0.2 s and rebinds the handlers on each call, and each button handler scales it back to
 * zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinRoomNoticePanel : MonoBehaviour
{
	public enum NoticeType { Room, ESRoom}

	public GameObject tweenObj;
	public UIButton tipOne;
	public UIButton tipTwo;
	public Callback CreateRoomonClick;
	public Callback SearchRoomClick;
	private int _modeID;

	public void Show( NoticeType noType, int modeID = 0)
	{
		_modeID = modeID;
		tweenObj.transform.localScale = Vector3.zero;
		TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
		if (noType == NoticeType.Room)
		{
			UIEventListener.Get(tipOne.gameObject).onClick = CreateRoom;
			UIEventListener.Get(tipTwo.gameObject).onClick = SearchRoom;
		}
		else if (noType == NoticeType.ESRoom)
		{
			UIEventListener.Get(tipOne.gameObject).onClick = CreateESRoom;
			UIEventListener.Get(tipTwo.gameObject).onClick = SearchESRoom;
		}

		// Clicking the popup body itself runs BtnCloseMask, which scales it back out.
		UIEventListener.Get(tweenObj).onClick = BtnCloseMask;
	}

	void OnDestroy()
	{
	}

	void BtnCloseMask(GameObject cliclObj)
	{
		UIEventListener.Get(gameObject).onClick = null;
		TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
	}

	void CreateRoom(GameObject cliclObj)
	{
		Modes modes = null;
		// A mode id of 0 means the mode is taken from CreateAndFastJoinManager.GameMode; otherwise
		// it is looked up by the id given to Show.
		if (_modeID == 0)
		{
			modes = XmlsManager.Inst.modes.GetDataInModeList(CreateAndFastJoinManager.GameMode);
		} else
		{
			modes = XmlsManager.Inst.modes.GetDataInModeListById(_modeID);
		}
		
		if (modes == null)
		{
			return;
		}

		int weaponId = modes.weapons;
        //超级斗罗特殊武器颜色
        if (modes.id == 105)
        {
            weaponId = 305;
        }
        Dictionary<int, int[]> dict = GameProData.Inst().equipList.CheckWeaponCanEnterFight(weaponId, false);
        // A null result blocks creation with a localized prompt and leaves the popup open.
        if (dict == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_9"));
            return;
        }


        // The weapon is selected only when a create callback is assigned, and only after that
        // callback has run; the popup scales out in either case.
        if (CreateRoomonClick!=null)
		{
			CreateRoomonClick();
			GameProData.Inst().equipList.BattleSelectWeaponByMode(weaponId);
		}
		TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
	}

	void SearchRoom(GameObject cliclObj)
	{
		if (SearchRoomClick!=null)
		{
			SearchRoomClick();
		}
		TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
	}

	void CreateESRoom(GameObject cliclObj)
	{
		HudManager.Instance.OpenHud(HudType.WinESChallenge, HudLoadType.Loader, true, false);
		TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
	}

	void SearchESRoom(GameObject cliclObj)
	{
		if (SearchRoomClick != null)
		{
			SearchRoomClick();
		}
		TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
	}
}
