/*
 * Binds the canvas to the main camera in Awake and activates its direct children once a few frames
 * have passed.
 */
using UnityEngine;

public class PlayerCanvas : MonoBehaviour {

    private float dur;
    private bool activatedChilds;
    private void Awake()
    {
        Canvas c=GetComponent<Canvas>();
        c.worldCamera=Camera.main;
        c.scaleFactor =GetComponent<Canvas>().scaleFactor-0.0000001f;
        Canvas.ForceUpdateCanvases();

        dur=0;

        activatedChilds=false;

    }
    // Update is called once per frame
	void Update () {
        if(!activatedChilds)
        {

            dur+=Time.deltaTime;

            // Compares against the current frame's delta: at a steady frame rate, dur first
            // exceeds 2 * deltaTime on the third Update.
            if(dur>2*Time.deltaTime)
            {

                activatedChilds=true;

                for(int i=0;i<gameObject.transform.childCount;i++)
                {
                    GameObject childObject=gameObject.transform.GetChild(i).gameObject;
                    childObject.SetActive(true);

                }
               
               
            }

        } 
        
	}
}
