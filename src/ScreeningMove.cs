/*
 * Slides "ItemsPanel/ItemsObject" horizontally at 600 units per second. setIsBegin starts a move
 * to the left and setIsUp a move to the right, and Update steps the panel each frame until it
 * passes x = -615 or x = 0. isClick turns repeat setIsUp calls into no-ops until the next
 * setIsBegin.
 */
using UnityEngine;

public class ScreeningMove : BaseWin {

    private Transform m_tranform;
    private int vFormVX = 0;
    private int vToX = -615;

    private GameObject TweenObj;
    private bool formOrTo = false;
    private bool isBegin = false;
    private bool isClick = false;// 防止多次连续点击

    private static ScreeningMove instance;

    public static ScreeningMove Instance
    {
        get
        {
            if (instance == null)
                instance = (ScreeningMove)FindObjectOfType(typeof(ScreeningMove));
            return instance;
        }
    }

	// Use this for initialization
	void Start () {

        m_tranform = this.transform;
        TweenObj = getGameObjForEvent(m_tranform, "ItemsPanel/ItemsObject");
	}
	
	// Update is called once per frame
	void Update () {
        if(isBegin){
            float speeds = 0;
            if (formOrTo)
            {
                speeds = 600 * Time.deltaTime;
            }
            else {
                speeds = -600 * Time.deltaTime;
            }
            TweenObj.transform.localPosition = new Vector3(TweenObj.transform.localPosition.x + speeds , TweenObj.transform.localPosition.y, 
                TweenObj.transform.localPosition.z);
            // Moving right stops after x exceeds 0 and moving left after x falls below -615, so
            // the final position can overshoot by up to one frame's step.
            if((formOrTo && TweenObj.transform.localPosition.x > vFormVX) || (!formOrTo && TweenObj.transform.localPosition.x < vToX)){
                isBegin = false;
            }
        }
	}

    public void setIsBegin()
    {//打开
        isBegin = true;
        formOrTo = false;
        isClick = false;//打开进行的操作
    }

    public void setIsUp()
    {//关闭
        // A second close before the next setIsBegin is ignored, because only setIsBegin clears
        // isClick.
        if (!isClick) {
            isBegin = true;
            formOrTo = true;
            isClick = true;//关闭进行的操作
        }
    }
}
