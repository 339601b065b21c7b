/*
 * Gift-code exchange window. Close notifies the parent and closes the window; the exchange button
 * creates a NetSendExchangeGet from the input text when it is not empty. InPutChange trims the
 * input with GameStaticData.checkStrLengthLimit against a limit of 31.
 */
using UnityEngine;
public class WinExchangeManager : BaseWin
{
	public GameObject CloseButton;
	public UIInput exchangInput;
	public GameObject exchangeButton;
		
    // Use this for initialization
    void Start()
    {
		InitEvent();
    }

    // Update is called once per frame
    void Update()
    {
    }
	
	void InitEvent(){
		UIEventListener.Get (CloseButton).onClick = OnButtonClick;
		UIEventListener.Get (exchangeButton).onClick = OnButtonClick;
	}
	
	void OnButtonClick(GameObject go){
		switch(go.name){
			case "CloseButton":{
				// 4 is the same number SetSubObjManager uses for ToggleExchange.
				gameObject.SendMessageUpwards("onCloseSubSetObjWin", 4, SendMessageOptions.DontRequireReceiver);
				onClose();
				break;
			}
			case "exchangeButton":{
				if(exchangInput.value !=string.Empty){
					// The object is created for its constructor's effect and is not stored.
					new NetSendExchangeGet(exchangInput.value);
				}
				break;
			}
		}
	}
	
	public void InPutChange(){
		// inputMinLimit is an out argument, so its starting 0 is overwritten by the call.
		int inputMinLimit=0;
		int inputMaxLimit=31;
		exchangInput.value = GameStaticData.checkStrLengthLimit(exchangInput.value, inputMaxLimit,out inputMinLimit);
	}
}
