/*
 * Reports a toggle being switched on by calling a callback with this object's index, so callers
 * learn which of several toggles was chosen.
 */
using UnityEngine;

public class ToggleObj : MonoBehaviour {
    public OnCallBack Callback;
    UIToggle toggle;
    public int index=0;

    void Start()
    {
        toggle = GetComponent<UIToggle>();
        if (toggle != null)
        {
            EventDelegate.Add(toggle.onChange, Toggle);
        }
    }
    public void Toggle()
    {
        // onChange fires on both checking and unchecking, so only the newly checked toggle
        // reports.
        if (UIToggle.current.value)
        {
            
            if (Callback != null)
            {
                Callback(index);
            }
           
        }
    }

    public delegate void OnCallBack(int index);
}
