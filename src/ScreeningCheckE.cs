/*
 * Slides the "ItemsPanel/ItemsObject" panel up or down each time "ScreeningButton" is clicked. The
 * click flips the direction flag and starts the motion, and Update then moves the panel at 400
 * units per second until it passes the limit for that direction.
 */
using UnityEngine;

public class ScreeningCheckE : BaseWin {

    private Transform m_tranform;
    private int vFormVY = -180;
    private int vToY;

    private GameObject TweenObj;
    private bool formOrTo = true;
    private bool isBegin = false;

	// Use this for initialization
	void Start () {

        m_tranform = this.transform;
        GameObject vBtnEquip = getGameObjForEvent(m_tranform, "ScreeningButton");
        UIEventListener.Get(vBtnEquip).onClick = OnButtonClick;
        TweenObj = getGameObjForEvent(m_tranform, "ItemsPanel/ItemsObject");
	}
	
	// Update is called once per frame
	void Update () {
        if(isBegin){

            float speeds = 0;
            if (formOrTo)
            {
                speeds = -400 *Time.deltaTime;
            }
            else {
                speeds = 400 * Time.deltaTime;
            }
            TweenObj.transform.localPosition = new Vector3(TweenObj.transform.localPosition.x, TweenObj.transform.localPosition.y + speeds, 
                TweenObj.transform.localPosition.z);
            // Downward motion stops once y drops below -180, and upward motion stops once y rises
            // above vToY, which keeps its default of 0. The last step can overshoot, by about 6.7
            // units at 60 fps.
            if((formOrTo && TweenObj.transform.localPosition.y < vFormVY) || (!formOrTo && TweenObj.transform.localPosition.y > vToY)){
                isBegin = false;
            }
        }

        
	}

    public void OnButtonClick(GameObject vBtn) {
        Debug.Log(Time.time+" ++++++++++++++ "+vBtn.name);
        isBegin = true;
        formOrTo = !formOrTo;
    }


}
