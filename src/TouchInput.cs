/*
 * Abstract base for a touch component bound to a screen region. Awake converts the inspector zone
 * into the pixel-space sreenZone. TouchInit and Remove register and unregister the four abstract
 * touch handlers with TouchExpend, and subclasses pass accepted touches on through the public
 * onBegan, onMoved, onEnded and onStationary callbacks. axisH and axisV hold joystick axis values
 * that the Check helpers compare against values passed in by the caller.
 */
using System;
using Mobile.Touch;
using UnityEngine;

public abstract class TouchInput : MonoBehaviour, ITouchCallback
{
    /// <summary>
    /// Each component up to 1 is read as a fraction of the screen, and anything larger as pixels.
    /// The default covers the left half of the screen.
    /// </summary>
    public Rect zone = new Rect(0, 0, 0.5f, 1);

    /// <summary>
    /// ScreenZone
    /// </summary>
    protected Rect sreenZone;
    [NonSerialized] public Finger finger;
    [HideInInspector] public Vector3 position;
    protected static Vector2 NULL = new Vector2(0, 0);

    [HideInInspector] private bool _pause;

    protected float axisH = 0;
    protected float axisV = 0;
    protected Vector3 joyPos = Vector3.zero;

    protected abstract void Update();

    public Mobile.Touch.TouchMobileCallbak onBegan { get; set; }

    public Mobile.Touch.TouchMobileCallbak onMoved { get; set; }

    public Mobile.Touch.TouchMobileCallbak onEnded { get; set; }

    public Mobile.Touch.TouchMobileCallbak onStationary { get; set; }

    protected abstract void OnTouchBegan(int id, Finger touch);

    protected abstract void OnTouchMoved(int id, Finger touch);

    protected abstract void OnTouchEnded(int id, Finger touch);

    protected abstract void OnTouchStationary(int id, Finger touch);

    protected virtual void Awake()
    {
        // Copies zone first so every component is set, then rescales each component on its own.
        // For example, on a 1280x720 screen the default (0, 0, 0.5, 1) becomes (0, 0, 640, 720). A
        // value of exactly 1 counts as a fraction, so it means the full screen size and never 1
        // pixel.
        sreenZone = zone;
        //相对屏幕区域转化为绝对屏幕区域
        sreenZone.x = (zone.x <= 1) ? zone.x * Screen.width : zone.x;
        sreenZone.y = (zone.y <= 1) ? zone.y * Screen.height : zone.y;
        sreenZone.width = (zone.width <= 1) ? zone.width * Screen.width : zone.width;
        sreenZone.height = (zone.height <= 1) ? zone.height * Screen.height : zone.height;
    }

    public bool pause
    {
        get { return _pause; }
        set { _pause = value; }
    }

    /// <summary>
    /// Returns true only when both passed values are zero and at least one of the stored
    /// axisH/axisV is nonzero.
    /// </summary>
    protected bool CheckStartJoyMove(float perAxisH, float perAxisV)
    {
        bool flag = false;
        if (perAxisH == 0 && perAxisV == 0)
        {
            if (axisH != 0 || axisV != 0)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// The mirror of CheckStartJoyMove: returns true only when a passed value is nonzero and both
    /// stored axes are zero.
    /// </summary>
    protected bool CheckStopJoyMove(float perAxisH, float perAxisV)
    {
        bool flag = false;
        if (perAxisH != 0 || perAxisV != 0)
        {
            if (axisH == 0 && axisV == 0)
            {
                flag = true;
            }
        }
        return flag;
    }

    protected bool CheckIsJoying()
    {
        return axisH != 0 || axisV != 0;
    }

    /// <summary>
    /// Remove unregisters the same four handlers from the same instance, so the two calls should be
    /// paired. TouchMobileEnd pairs them in OnEnable and OnDisable.
    /// </summary>
    public void TouchInit()
    {
        TouchExpend.AddTouchBegan(this, this.OnTouchBegan);
        TouchExpend.AddTouchMoved(this, this.OnTouchMoved);
        TouchExpend.AddTouchEnded(this, this.OnTouchEnded);
        TouchExpend.AddTouchStationary(this, this.OnTouchStationary);
    }

    public void Remove()
    {
        TouchExpend.RemoveTouchBegan(this, this.OnTouchBegan);
        TouchExpend.RemoveTouchMoved(this, this.OnTouchMoved);
        TouchExpend.RemoveTouchEnded(this, this.OnTouchEnded);
        TouchExpend.RemoveTouchStationary(this, this.OnTouchStationary);
    }

    protected virtual void OnDestroy()
    {
    }
}
