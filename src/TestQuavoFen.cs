using UnityEngine;

using CS.Game;
using CS.Event;
using CS.Manager;
using CS.Protocol;
using Fighting;
using CS.Net;
using NewFighting;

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
