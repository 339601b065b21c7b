using UnityEngine;

/// <summary>
/// Init must run before the first frame, or Update meets a null list.
/// </summary>
public class BuffManager : MonoBehaviour
{
    public BuffList BuffList;
    public void Init()
    {
        BuffList = new BuffList();
    }


	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        BuffList.Update();
	}


}
