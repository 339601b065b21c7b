/*
 * Holds four settable touch callbacks for the began, moved, ended and stationary phases, each
 * taking a finger id and a Finger.
 */
using UnityEngine;
using Interface;
namespace Mobile.Touch
{
    public interface ITouchCallback
    {
        TouchMobileCallbak onBegan { get; set; }

        TouchMobileCallbak onMoved { get; set; }

        TouchMobileCallbak onEnded { get; set; }

        TouchMobileCallbak onStationary { get; set; }
    }
}
