/*
 * One row of the tips list: Config writes the index into Title, switches row 2 to its open state
 * and wires both state objects' click handlers.
 */
using UnityEngine;

public class WinGameTipsItem : MonoBehaviour
{
    public UILabel Title;
    public UILabel Time;
    public GameObject OpenState;
    public GameObject CloseState;
	
    public void Config(int index)
    {
        Title.text = index.ToString();
        if (index == 2)
        {
            SetState(true);
        }
        UIEventListener.Get(OpenState).onClick = OpenClickEvent;
        UIEventListener.Get(CloseState).onClick = CloseClickEvent;
    }
    /// <summary>
    /// Exactly one of the two state objects is active after this call.
    /// </summary>
    private void SetState(bool isOpen = true)
    {
        OpenState.SetActive(isOpen);
        CloseState.SetActive(!isOpen);
    }
    private void OpenClickEvent(GameObject go)
    {
        
    }
    private void CloseClickEvent(GameObject go)
    {

    }
}
