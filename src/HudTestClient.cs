/*
 * A component with empty Start and Update, so attaching it has no runtime effect.
 */
using UnityEngine;

public class HudTestClient : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
