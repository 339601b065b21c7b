/*
 * Test dialog that wires a click handler to the child "AskYesButton" in Start. A click invokes
 * ProcessEvent, and t_ProcessEvent is subscribed first when no other handler has been attached.
 */
using UnityEngine;

public class TestForDia : BaseWin {

	void Start() {
        m_selfTransform = transform;
        GameObject Button;
        Button = getGameObjForEvent(m_selfTransform, "AskYesButton");
        UIEventListener.Get(Button).onClick = ButtonClick;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void ButtonClick(GameObject button) {
        if (ProcessEvent == null) {
            this.ProcessEvent += new ClientDelegateEvent.DialogSureEvent(t_ProcessEvent);   //左侧按钮
        }
        ProcessEvent();
    }

    private void t_ProcessEvent() {
        throw new System.Exception("The method or operation is not implemented.");
    }
    public event ClientDelegateEvent.DialogSureEvent ProcessEvent;//左侧按钮
}
