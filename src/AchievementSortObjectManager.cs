/*
 * Turns clicks on the sort and filter toggles into the shared static choice in AchievementType,
 * then asks ancestors to redraw. Start wires every entry of buttons to OnClickButton. The clicked
 * object's name picks either curType or curSortType, and RefreshContentObject is then sent upwards
 * without requiring a receiver.
 */
using UnityEngine;


public class AchievementSortObjectManager : BaseWin
{
	public GameObject[] buttons;

	void Start ()
	{
		initData();
		initObj();
	}

	void Update ()
	{
	}

	private void initData()
	{
	}

	private void initObj()
	{
		int i = buttons.Length;
		// Walks the array from the last index down to 0; an empty array wires nothing.
		while(--i > -1)
		{
			UIEventListener.Get(buttons[i]).onClick = OnClickButton;
		}
	}

	private void OnClickButton(GameObject go)
	{
		SwapChooseData(go.name);
		gameObject.SendMessageUpwards("RefreshContentObject",SendMessageOptions.DontRequireReceiver);
	}

	private void SwapChooseData(string vName)
	{
		// A name that matches no case leaves both values unchanged, but the caller still sends the
		// refresh message.
		switch(vName)
		{
			case "AllToggle":
				AchievementType.curType = AchievementType.Type_All;
				break;
		
			case "FightToggle":
				AchievementType.curType = AchievementType.Type_Fight;
				break;

			case "ChangeToggle":
				AchievementType.curType = AchievementType.Type_Change;
				break;

			case "FriendToggle":
				AchievementType.curType = AchievementType.Type_Friend;
				break;

			case "runingToggle":
				AchievementType.curSortType = AchievementType.SortType_Runing;
				break;

			case "completeToggle":
				AchievementType.curSortType = AchievementType.SortType_Complete;
				break;
		}
	}
}
