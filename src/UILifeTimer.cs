/*
 * Fires onLifeTimeEnd once, passing its own GameObject, after StartLife has run and the
 * accumulated frame time exceeds maxTime; Reset returns it to the unstarted state for reuse.
 */
using UnityEngine;

public class UILifeTimer : MonoBehaviour
{
    public delegate void OnLifeTimeEnd(GameObject gobj);

    private float maxTime;
    private float curLiftTime;
    private bool lifeStart;
    private bool hasEnd = false;

    public OnLifeTimeEnd onLifeTimeEnd;

    public void SetMaxTime(float maxTime)
    {
        this.maxTime = maxTime;
    }

    public void StartLife()
    {
        lifeStart = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (lifeStart)
        {
            curLiftTime += Time.deltaTime;
            // hasEnd is set only when a callback exists, so with none assigned the check repeats
            // each frame and fires once a callback is attached. With maxTime 0 it fires on the
            // first frame with nonzero deltaTime.
            if(curLiftTime > maxTime && !hasEnd)
            {
                if (onLifeTimeEnd != null)
                {
                    onLifeTimeEnd(this.gameObject);
                    hasEnd = true;
                }
            }
        }
    }

    public void Reset()
    {
        curLiftTime = 0;
        // maxTime is zeroed too, so SetMaxTime has to be called again after Reset.
        maxTime = 0;
        lifeStart = false;
        hasEnd = false;
    }
}
