/*
 * Keeps a reference to the owning person panel, which InitPanel sets.
 */
using UnityEngine;

public class PersonQualifyingInfoPanel : MonoBehaviour {
   
   
    WinQualifyingPersonPanel _manager;

    public void InitPanel(WinQualifyingPersonPanel manager)
    {
        _manager = manager;
    }
}
