/*
 * Hides and shows its own transform by moving it 10000 units along x and back to the local
 * position captured once, in Awake or the first Init. Showing reports the last Show or Hide that
 * took effect.
 */
using UnityEngine;

public class UIVisibleCtl : MonoBehaviour
{
    private Vector3 locPos;

    private Transform thisTf;

    private bool hasInit = false;

    private bool showing = false;

    void Awake()
    {
        Init();
    }

    public bool Showing()
    {
        return showing;
    }

    public void Init()
    {
        // Only the first call records the position, so later moves are not taken as the shown
        // spot.
        if (!hasInit)
        {
            locPos = transform.localPosition;
            thisTf = transform;
            hasInit = true;
        }
    }

    public void Hide()
    {
        // Before Init, Hide does nothing and showing keeps its value; Show has no such check and
        // relies on Init having run.
        if (thisTf != null)
        {
            thisTf.localPosition = Vector3.right * 10000;
            showing = false;
        }
    }

    public void Show()
    {
        thisTf.localPosition = locPos;

        showing = true;
    }

}
