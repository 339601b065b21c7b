/*
 * Manages the four top toggles of the settings screen. Start wires all of them to OnClickButton,
 * which sends OnClickSubSetObj up the hierarchy with 1 for setting, 2 for achievement, 3 for share
 * and 4 for exchange. ReSetToggleByType uses the same numbers to switch one toggle off. Update
 * keeps the exchange toggle's visibility in line with GameStaticData.isShowExchangeButton.
 */
using UnityEngine;

//设置界面 顶部按扭管理器
public class SetSubObjManager : BaseWin
{

    public GameObject ToggleSetting;
    public GameObject ToggleAchievement;
    public GameObject ToggleShare;
    public GameObject ToggleExchange;
	/// <summary>
	/// Starts as true, so if the static flag is false the first Update hides the exchange toggle;
	/// if it is true, nothing changes.
	/// </summary>
	private bool isShowExchangeButton=true;
	
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(ToggleSetting).onClick = OnClickButton;
        UIEventListener.Get(ToggleAchievement).onClick = OnClickButton;
        UIEventListener.Get(ToggleShare).onClick = OnClickButton;
        UIEventListener.Get(ToggleExchange).onClick = OnClickButton;
    }

    // Update is called once per frame
    void Update()
    {
		// SetActive is called only when the flag changes, not every frame.
		if(isShowExchangeButton!=GameStaticData.isShowExchangeButton){
			isShowExchangeButton = GameStaticData.isShowExchangeButton;
			ToggleExchange.SetActive(isShowExchangeButton);
		}
	}
	
	public void ReSetToggleByType(int vType)
	{
		// Values outside 1 to 4 are ignored.
		switch(vType){
		case (1):{
			ToggleSetting.GetComponent<UIToggle>().Set(false);
			break;
		}
		case (2):{
			ToggleAchievement.GetComponent<UIToggle>().Set(false);
			break;
		}
		case (3):{
			ToggleShare.GetComponent<UIToggle>().Set(false);
			break;
		}
		case (4):{
			ToggleExchange.GetComponent<UIToggle>().Set(false);
			break;
		}
		}
	}

	private void OnClickButton(GameObject go)
	{
		// Routing uses GameObject names; a toggle with any other name sends nothing.
		switch(go.name){
			case("ToggleSetting"):{
				gameObject.SendMessageUpwards("OnClickSubSetObj", 1, SendMessageOptions.DontRequireReceiver);
				break;
			};
			case("ToggleAchievement"):{
				gameObject.SendMessageUpwards("OnClickSubSetObj", 2, SendMessageOptions.DontRequireReceiver);
				break;
			}
			case("ToggleShare"):{
				gameObject.SendMessageUpwards("OnClickSubSetObj", 3, SendMessageOptions.DontRequireReceiver);
				break;
			};
			case("ToggleExchange"):{
				gameObject.SendMessageUpwards("OnClickSubSetObj", 4, SendMessageOptions.DontRequireReceiver);
				break;
			};
		}
	}
}
