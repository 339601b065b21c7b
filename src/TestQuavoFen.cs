/*
 * When Z is pressed, logs at error level what Common.GetTimerString returns for 3600 and true.
 */
using UnityEngine;

using Fighting;
using CS.Net;

public class TestQuavoFen : MonoBehaviour
{
	// Use this for initialization
	void Start () {
       
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            Debug.LogError(Common.GetTimerString(3600, true));
        }
    }
}
