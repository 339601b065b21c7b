/*
 * A TouchInput whose Update calls MobileInput, which is empty here, and whose four touch handlers
 * are empty, so subclasses supply the behaviour. excludeNGUI feeds HoverInNGUI, and fullScreen is
 * read by subclasses.
 */
using Mobile.Touch;
using UnityEngine;

public class TouchMobile : TouchInput
{
    public bool excludeNGUI = true;
    public bool fullScreen = true;
    private Vector3 prePosition;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Update()
    {
        MobileInput();
    }

    protected virtual void MouseInput() { }

    protected virtual void MobileInput() { }

    protected override void OnTouchBegan(int id, Finger touch)
    {
    }

    protected override void OnTouchMoved(int id, Finger touch)
    {
    }

    protected override void OnTouchEnded(int id, Finger touch)
    {
    }

    protected override void OnTouchStationary(int id, Finger touch)
    {
    }

    protected virtual void Reposition()
    {
        // Dereferences finger, so it needs a tracked finger; it zeroes the id, start and current
        // positions.
        this.finger.fingerID = 0;
        this.finger.began = NULL;
        this.finger.position = NULL;
        this.position = Vector3.zero;
    }

    protected virtual bool NotBeginToNGUI(Vector2 rawPosition)
    {
        return false;
    }

    protected virtual bool HoverInNGUI()
    {
        // With excludeNGUI on, reports whether NGUI's last UICamera hit has a collider; otherwise
        // it always returns false.
        return this.excludeNGUI ? UICamera.lastHit.collider != null : false;
    }
}
