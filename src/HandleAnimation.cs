/*
 * Blinks between two textures: from Start, ChangeTexure runs every refresh seconds, flipping
 * curIndex between 0 and 1 and showing only the matching texture's GameObject.
 */
using UnityEngine;

public class HandleAnimation : MonoBehaviour {
    public UITexture texture1;
    public UITexture texture2;

    public int curIndex;

    public float refresh = 0.4f;


    

    void Start()
    {
        InvokeRepeating("ChangeTexure", 0, refresh);
    }


    void ChangeTexure()
    
    {
        if (curIndex == 0)
        {
            curIndex = 1;
        }
        else
        {
            curIndex = 0;
        }
        texture1.gameObject.SetActive(curIndex == 0);
        texture2.gameObject.SetActive(curIndex == 1);
    }
}
