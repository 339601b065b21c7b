/*
 * Represents one selectable game mode in the quick-join list. SetModesName fills its label and
 * icon and stores the mode id and mode string. Toggling it runs a weapon requirement check before
 * the owner's callback is told about the change.
 */
using UnityEngine;

public class QuickJoinModeItem : MonoBehaviour
{
	public delegate void Callback(string arg1, bool arg2);

	public UIToggle toggle;

	public UILabel modelName;

	public UISprite modelIcon;

	public global::Callback<string, bool> callback;

	private string _mdoelStr;

	private string _model;

	public string Model
	{
		get
		{
			return _model;
		}
	}

	public void SetModesName(string name, string modelIconstr, string model, string mdoelStr)
	{
		if (modelName != null)
		{
			modelName.text = name;
		}
		if (modelIcon != null)
		{
			modelIcon.spriteName = modelIconstr;
			// The icon is resized to its sprite's native pixel size after the sprite name changes.
			UIWidget component = modelIcon.GetComponent<UIWidget>();
			component.MakePixelPerfect();
		}
		_model = model;
		_mdoelStr = mdoelStr;
	}

	private void Start()
	{
		EventDelegate.Add(toggle.onChange, OnToggle);
	}

	private void OnToggle()
	{
		if (callback != null)
		{
			ChekcWeapon();
		}
	}

	private void ChekcWeapon()
	{
		if (toggle.value)
		{
			// Turning a mode on looks up its single required weapon id. If CheckCondition returns
			// null, the player gets a message, the toggle is reverted, and the callback reports
			// false.
			Modes dataByModeStr = XmlsManager.Inst.modes.getDataByModeStr(_mdoelStr);
			int weapons = dataByModeStr.weapons;
			int[] weaponIds = new int[]
			{
				weapons
			};
			if (GameProData.Inst().equipList.CheckCondition(weaponIds, false) == null)
			{
				InfoQueue.I.Enqueue(LanguageManager.GetText("WINCREATEROOM_CUR_MAP_NO_ENTER"));
				toggle.value = false;
				callback(_model, toggle.value);
			}
		}
		else
		{
			callback(_model, toggle.value);
		}
	}

	public bool GetIsSelect()
	{
		return toggle.value;
	}

	public void SetSelect(bool isSelect)
	{
		toggle.value = isSelect;
	}
}
