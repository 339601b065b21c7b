/*
 * Builds one tab button for each entry of ModifiedStatic.ChooseEquipMainTogglesList and passes tab
 * clicks to parent objects through SendMessageUpwards.
 */
using UnityEngine;

public class ChooseEquipBottomTabManager : BaseWin {
	public GameObject MainToggleItemPrefab;
    public int type = 1;
	// Use this for initialization
	void Start () {
		// Tabs are placed 150 units apart starting at x = -351, so the third tab sits at x = -51.
		for(int i = 0,count = ModifiedStatic.ChooseEquipMainTogglesList.Count; i < count; i++)
		{
			GameObject item = Instantiate(MainToggleItemPrefab) as GameObject;
			item.transform.parent = m_selfTransform;
			// The name carries the list entry, so OnButtonClick can parse it back as an int.
			item.name = ModifiedStatic.ChooseEquipMainTogglesList[i].ToString();
			item.transform.localScale = new Vector3(1,1,1);
			item.transform.localPosition = new Vector3(-351 + i * 150,-268,0);
			UIEventListener.Get(item).onClick = OnButtonClick;
			// ReturnStr gives an empty string, so the label text is set to empty.
			updateLabelShow(item.transform,"Label",ReturnStr(item.name));
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	#region//按键事件
	void OnButtonClick(GameObject go){
        // The name must parse as an int or int.Parse throws; tab 1 sends true, any other tab sends
        // false, and RefreshView always follows.
        type = int.Parse(go.name);
        if (type == 1)
        {
            gameObject.SendMessageUpwards("ReSetSortType", true, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            gameObject.SendMessageUpwards("ReSetSortType", false, SendMessageOptions.DontRequireReceiver);
        }
        gameObject.SendMessageUpwards("RefreshView", SendMessageOptions.DontRequireReceiver);
	}

    private string ReturnStr(string name)
    {
        return string.Empty;
    }
	#endregion//按键事件
}
