/*
 * Tracks a single finger for look control. A touch is accepted unless it begins on an NGUI
 * collider other than the shoot button or minimap-tagged collider, or, when fullScreen is off,
 * outside sreenZone. An accepted touch becomes the tracked finger and is forwarded through
 * onBegan. Later move, stationary and end events are forwarded only when their id matches that
 * finger, and an end also clears it. Handlers are registered with TouchExpend only while the
 * component is enabled.
 */
using Mobile.Touch;
using UnityEngine;

public class TouchMobileEnd : TouchMobile
{
    private Vector3 preposition;

    protected override void Awake()
    {
        base.Awake();
    }

    private void OnEnable()
    {
        TouchInit();
    }

    private void OnDisable()
    {
        Remove();
    }

    /// <summary>
    /// A newly accepted touch replaces any finger already tracked, and onEnded is not raised for
    /// the old one.
    /// </summary>
    protected override void OnTouchBegan(int id, Finger touch)
    {
        if (VerifyTouch(touch))
        {
            finger = touch;
            if (onBegan != null)
            {
                onBegan.Invoke(id, finger);
            }
        }
    }

    protected override void OnTouchMoved(int id, Finger touch)
    {
        // Events for other finger ids are ignored, so a second finger does not disturb the tracked
        // one.
        if (finger == null || finger.fingerID != id)
        {
            return;
        }
        if (onMoved != null)
        {
            onMoved.Invoke(id, finger);
        }
    }

    protected override void OnTouchEnded(int id, Finger touch)
    {
        if (finger == null || finger.fingerID != id)
        {
            return;
        }
        if (onEnded != null)
        {
            onEnded.Invoke(id, finger);
        }
        // Cleared after the callback, so listeners can still see the finger while handling the
        // end.
        finger = null;
    }

    protected override void OnTouchStationary(int id, Finger touch)
    {
        if (finger == null || finger.fingerID != id)
        {
            return;
        }
        if (onStationary != null)
        {
            onStationary.Invoke(id, finger);
        }
    }

    protected override void Update()
    {
        base.Update();
    }

    protected virtual bool VerifyTouch(Finger fg)
    {
        // Both checks use the start point, so a touch that began on a blocked widget stays
        // rejected even if it moves away.
        if (NotBeginToNGUI(fg.began))
        {
            return false;
        }
        if (!fullScreen && !sreenZone.Contains(fg.began))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Zeroes the given finger's start and current positions without changing which finger is
    /// tracked.
    /// </summary>
    protected void Repostion(Finger f)
    {
        f.began = NULL;
        f.position = NULL;
    }

    protected override void Reposition()
    {
        base.Reposition();
    }

    protected override bool NotBeginToNGUI(Vector2 rawPosition)
    {
        // Returns false, which allows the touch, when the raycast hits nothing, or when it hits
        // the collider named BtnShoot or one tagged BtnToMinMap; any other hit blocks the touch.
        if (!UICamera.Raycast((Vector3)rawPosition))//没有射线碰到btn
            return false;
        if (UICamera.lastHit.collider.name == "BtnShoot" || UICamera.lastHit.collider.CompareTag("BtnToMinMap"))
        {
            return false;

        }
        return true;
    }

    protected override bool HoverInNGUI()
    {
        return base.HoverInNGUI();
    }
}
