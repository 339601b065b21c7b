/*
 * Turns Unity touch data into persistent Finger records in a 10-slot array and raises began,
 * moved, stationary and ended events for them. Update feeds MobileInput alone, which matches this
 * frame's touches to last frame's records by finger ID, so began point and tap time survive across
 * frames. MouseInput and WebGLInput are public alternatives that build the same records from the
 * mouse. Dispatch goes through OnFingerByOne, whose index overload also frees a slot once its
 * finger ends. Handlers reach the events through the static Inst.
 */
using UnityEngine;
using Mobile.Touch;

public class TouchMobileManager : MonoDebug {
    /// <summary>
    /// Set in Awake and not cleared in this class, so it refers to the last manager that woke.
    /// </summary>
    private static TouchMobileManager mInst;
    
    /// <summary>
    /// Last frame's records, filled by ReleaseTouches; MouseInput looks up surviving fingers here.
    /// </summary>
    private Mobile.Touch.Finger[] tmpArray;
    
    public Mobile.Touch.Finger[] fingers;
   
    /// <summary>
    /// touch began
    /// </summary>
    public event Mobile.Touch.TouchMobileCallbak onBegan;
   
    /// <summary>
    /// touch moved
    /// </summary>
    public event Mobile.Touch.TouchMobileCallbak onMoved;

    /// <summary>
    /// touch ended
    /// </summary>
    public event Mobile.Touch.TouchMobileCallbak onEnded;

    /// <summary>
    /// touch stationary
    /// </summary>
    public event Mobile.Touch.TouchMobileCallbak onStationary;

    public static TouchMobileManager Inst
    {
        get
        {
            return mInst;
        }
    }

	private void Awake () {
        // Both arrays hold 10 slots, the bound every loop below uses.
        fingers = new Mobile.Touch.Finger[10];
        tmpArray = new Mobile.Touch.Finger[10];
        mInst = this;
    }
	
	private void Update () {
        MobileInput(TouchCount);
    }

    private Vector2 webglmouse = Vector2.zero;
    /// <summary>
    /// Dispatches without clearing the slot, so a WebGL finger in Ended stays in the array and
    /// WebGLInput restarts it next frame.
    /// </summary>
    protected virtual void OnFingerByOneWebgl(int index)
    {
        Mobile.Touch.Finger touch = fingers[index];
        
        OnFingerByOne(touch);
    }

    public void WebGLInput(int touchCount) {
        if (touchCount > 0)
        {
            for (int i=0;i<touchCount;i++)
            {
                Vector2 del = Vector2.zero;
                // The x and y axes are scaled by different factors, then by screen dpi (1 when
                // Unity reports 0) and frame time, and added to webglmouse, the offset from where
                // the current press began.
                del.x += Input.GetAxis("Mouse X") * 0.00003f * 7;
                del.y += Input.GetAxis("Mouse Y") * 0.01f * 8;

                del *= (Screen.dpi == 0f ? 1f : Screen.dpi) * Time.deltaTime;

                webglmouse += del;
                // A slot's first use creates a Began finger; the position update below sits in the
                // else branch, so this frame skips it.
                if (fingers[i] == null) {
                    //begin
                    fingers[i] = WebGLBegin(i);
                } else {
                    // An Ended finger or a new left-button press starts a fresh press: webglmouse
                    // resets and the current position becomes the new began point.
                    if (fingers[i].phase == TouchPhase.Ended)
                    {
                        WebGLBegin(fingers[i]);
                    }
                    else if (Input.GetMouseButtonDown(0)) {
                        WebGLBegin(fingers[i]);
                    } else if (Input.GetMouseButtonUp(0))
                    {
                        
                        if (fingers[i] != null)
                        {
                            fingers[i].phase = TouchPhase.Ended;
                            
                        }
                    }
                    else if ((fingers[i].position - (Vector2)Input.mousePosition).magnitude < 0.1f)
                    {
                        fingers[i].phase = TouchPhase.Stationary;
                    }
                    else
                    {
                        fingers[i].phase = TouchPhase.Moved;
                    }

                    // A finger that just restarted keeps its position this frame; otherwise
                    // position is began plus the accumulated offset.
                    if (fingers[i].phase != TouchPhase.Began)
                    {
                        fingers[i].prePosition = fingers[i].position;

                        fingers[i].position= fingers[i].began + webglmouse;

                        fingers[i].delta = del;
                        fingers[i].tapCount = 1;
                        fingers[i].deltaTime = Time.deltaTime;
                        fingers[i].touchCount = touchCount;
                    }
                }
            }


            for (int i = 0; i < touchCount; i++)
            {
                if (fingers[i] != null)
                {
                    OnFingerByOneWebgl(i);
                }
            }
        }
    }

    private Mobile.Touch.Finger WebGLBegin( int ID) {
        Finger finger = new Finger();
        WebGLBegin(finger);
        return finger;
    }

    /// <summary>
    /// Resetting webglmouse here makes offsets always measured from the latest press.
    /// </summary>
    private void WebGLBegin(Mobile.Touch.Finger finger) {
        webglmouse = Vector2.zero;

        finger.began = finger.position;
        finger.phase = TouchPhase.Began;
        finger.tapTime = Time.time;
        finger.position = finger.began;
    }

    /// <summary>
    /// Treats mouse button indexes as finger IDs, so touchCount 2 polls left and right buttons. A
    /// cursor that moved under 0.1 pixels since last frame counts as Stationary.
    /// </summary>
    public void MouseInput(int touchCount) {
        if (touchCount > 0)
        {
            ReleaseTouches();
            for (int i = 0; i < touchCount; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Restores last frame's record for button i, so began and tapTime carry over.
                    if (tmpArray[j] != null && tmpArray[j].fingerID == i && null == fingers[i])
                        fingers[i] = tmpArray[j];
                }

                if (Input.GetMouseButtonDown(i) || Input.GetMouseButton(i))
                {
                    if (null == fingers[i])
                    {
                        fingers[i] = new Finger();
                        fingers[i].fingerID = i;
                        fingers[i].began = (Vector2)Input.mousePosition;
                        fingers[i].phase = TouchPhase.Began;
                        fingers[i].tapTime = Time.time;
                        fingers[i].position = fingers[i].began;
                    }
                    else if ((fingers[i].position - (Vector2)Input.mousePosition).magnitude < 0.1f)
                    {
                        fingers[i].phase = TouchPhase.Stationary;
                    }
                    else
                    {
                        fingers[i].phase = TouchPhase.Moved;
                    }
                }

                if (Input.GetMouseButtonUp(i) && fingers[i] != null)
                {
                    fingers[i].phase = TouchPhase.Ended;
                }

                if (fingers[i] != null)
                {
                    // Also runs for a new finger, whose prePosition and position are then both the
                    // cursor, giving zero delta on its first frame.
                    fingers[i].prePosition = fingers[i].position;
                    fingers[i].position = Input.mousePosition;
                    fingers[i].delta = fingers[i].position - fingers[i].prePosition;
                    fingers[i].tapCount = 1;
                    fingers[i].deltaTime = Time.deltaTime;
                    fingers[i].touchCount = touchCount;
                }
            }


            for (int i = 0; i < 10; i++)
            {
                if (fingers[i] != null)
                {
                    OnFingerByOne(i);
                }
            }
        }
    }

    public void MobileInput(int touchCount) {

        // A separate copy of last frame's records is needed because ReleaseTouches nulls every
        // slot before touches are read again.
        Finger[] tmp = new Finger[10];
        fingers.CopyTo(tmp,0);

        ReleaseTouches();

        if (touchCount > 0)
        {
            // Slots follow Input.GetTouch order, so a finger can change slot between frames while
            // its record follows it by fingerID. E.g. finger 3, in slot 0 last frame and still
            // down, is found in tmp, its object reused and its phase taken from Unity's touch.
            for (int i = 0; i < touchCount; i++)
            {
                Touch t = Input.GetTouch(i);

                for (int j = 0; j < 10; j++) {
                    if (tmp[j] != null && tmp[j].fingerID == t.fingerId && fingers[i] == null)
                        fingers[i] = tmp[j];
                }

                // An unmatched ID gets a new record in Began whatever phase Unity reports.
                if (null == fingers[i])
                {
                    fingers[i] = new Finger();
                    fingers[i].fingerID = t.fingerId;
                    fingers[i].phase = TouchPhase.Began;
                    fingers[i].began = t.position;
                    fingers[i].position = fingers[i].began;
                    fingers[i].tapTime = Time.time;
                }
                else
                {
                    fingers[i].phase = t.phase;
                }

                // prePosition takes last frame's position before the overwrite; for a new record
                // both equal the began point.
                fingers[i].prePosition = fingers[i].position;
                fingers[i].position = t.position;
                fingers[i].delta = t.deltaPosition;
                fingers[i].tapCount = t.tapCount;
                fingers[i].deltaTime = t.deltaTime;
                fingers[i].touchCount = touchCount;
            }

            for (int i = 0; i < 10; i++)
            {
                if (fingers[i] != null)
                {
                    OnFingerByOne(i);
                }
            }
        }
        else {
            // With no touches left, each record from last frame gets a synthesized Ended and
            // onEnded, even if Unity never reported an end. Only this zero-touch case does so; a
            // record dropped while other fingers remain disappears without an event.
            for (int i = 0; i < 10; i++)
            {
                if (tmp[i] != null && fingers[i] == null) {
                    tmp[i].phase = TouchPhase.Ended;
                    OnFingerByOne(tmp[i]);
                }
            }
        }
    }

    /// <summary>
    /// Moves every record from fingers into tmpArray, leaving fingers all null for the caller to
    /// rebuild.
    /// </summary>
    private void ReleaseTouches()
    {
        for (int i = 0; i < 10; i++)
        {
            tmpArray[i] = null;
            tmpArray[i] = fingers[i];
            fingers[i] = null;
        }
    }

    private int TouchCount
    {

        get {
            return Input.touchCount;
        }
    }

    /// <summary>
    /// Ended or Canceled records are removed after their event, freeing the slot so the ID is not
    /// matched again next frame.
    /// </summary>
    protected virtual void OnFingerByOne(int index)
    {
        Mobile.Touch.Finger touch = fingers[index];
        OnFingerByOne(touch);

        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            fingers[index] = null;
    }

    /// <summary>
    /// Ended and Canceled both raise onEnded and return; otherwise the phase picks at most one of
    /// began, stationary or moved. Handlers receive the shared record, so changes they make persist
    /// into later frames.
    /// </summary>
    protected virtual void OnFingerByOne(Mobile.Touch.Finger finger)
    {
        if (finger == null)
            return;
        // 触摸结束
        if (finger.phase == TouchPhase.Ended || finger.phase == TouchPhase.Canceled)
        {
            if (onEnded != null)
                onEnded(finger.fingerID, finger);
            return;
        }
        // 触摸开始
        if (finger.phase == TouchPhase.Began)
        {
            if (onBegan != null)
                onBegan(finger.fingerID, finger);
        }

        // 停止移动
        if (finger.phase == TouchPhase.Stationary)
        {
            if (onStationary != null)
                onStationary(finger.fingerID, finger);
        }

        // 正在移动的
        if (finger.phase == TouchPhase.Moved)
        {
            if (onMoved != null)
                onMoved(finger.fingerID, finger);
        }
    }
}
