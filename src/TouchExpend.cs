/*
 * Extension methods that add and remove touch handlers on the four phase events of the
 * TouchMobileManager singleton. The receiver is ignored in every method and only lets the call
 * read as a member of the caller. There are two identical sets, one for TouchInput receivers and
 * one for any object; for TouchInput instances the more specific set wins overload resolution.
 */
using UnityEngine;
using Mobile.Touch;

public static class TouchExpend
{
    /// <summary>
    /// TouchMobileManager.Inst is only assigned in that manager's Awake, so calling earlier
    /// dereferences null and throws. Adding the same delegate twice makes it fire twice per event.
    /// </summary>
    public static void AddTouchBegan(this TouchInput self,TouchMobileCallbak onTouch) {
        TouchMobileManager.Inst.onBegan += onTouch;
    }

    public static void AddTouchMoved(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onMoved += onTouch;
    }

    public static void AddTouchEnded(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onEnded += onTouch;
    }

    public static void AddTouchStationary(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onStationary += onTouch;
    }

    /// <summary>
    /// Removal takes off the most recently added matching registration and does nothing if the
    /// delegate was never added.
    /// </summary>
    public static void RemoveTouchBegan(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onBegan -= onTouch;
    }

    public static void RemoveTouchMoved(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onMoved -= onTouch;
    }

    public static void RemoveTouchEnded(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onEnded -= onTouch;
    }

    public static void RemoveTouchStationary(this TouchInput self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onStationary -= onTouch;
    }

    /// <summary>
    /// Typed on object, these overloads attach to any value; the registration is not tied to the
    /// receiver's lifetime and stays until removed.
    /// </summary>
    public static void AddTouchBegan(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onBegan += onTouch;
    }

    public static void AddTouchMoved(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onMoved += onTouch;
    }

    public static void AddTouchEnded(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onEnded += onTouch;
    }

    public static void AddTouchStationary(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onStationary += onTouch;
    }

    public static void RemoveTouchBegan(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onBegan -= onTouch;
    }

    public static void RemoveTouchMoved(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onMoved -= onTouch;
    }

    public static void RemoveTouchEnded(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onEnded -= onTouch;
    }

    public static void RemoveTouchStationary(this object self, TouchMobileCallbak onTouch)
    {
        TouchMobileManager.Inst.onStationary -= onTouch;
    }
}
