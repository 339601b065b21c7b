/*
 * Moves MoveObj between StartPoint and EndPoint along one axis. OnClick flips the target end and
 * starts the motion, and each later OnUpdate call moves the object halfway toward that end until
 * it snaps there. _go picks the target and _moving gates OnUpdate, so OnUpdate does nothing until
 * OnClick has run.
 */
using UnityEngine;
[System.Serializable]
public class UIAnimatePart
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }
    public Transform StartPoint;
    public Transform EndPoint;
    public Transform MoveObj;
    public Arrangement Direction;
    public GameObject Button;

    /// <summary>
    /// True means the target is EndPoint, false means StartPoint; it starts false, so the first
    /// click heads for EndPoint.
    /// </summary>
    protected bool _go = false;
    protected bool _moving = false;

    public virtual void Init()
    {
    }
    public virtual void OnClick()
    {
        // Clicking while the object is still moving reverses it toward the other end from wherever
        // it currently is.
        _go = !_go;
        _moving = true;
    }
    public virtual void OnUpdate()
    {
        if (_moving)
        {
            if (Direction == Arrangement.Vertical)
            {
                if (_go)
                {
                    // Lerp with 0.5 halves the remaining gap on each call, and z is forced to 0.
                    // From y 0 to an end y of 10 the gap goes 10, 5, 2.5, 1.25, 0.625, 0.3125,
                    // 0.156, so the snap below fires on the sixth call.
                    MoveObj.localPosition = new Vector3(MoveObj.localPosition.x, Mathf.Lerp(MoveObj.localPosition.y, EndPoint.localPosition.y, 0.5f), 0);
                    if (Mathf.Abs(MoveObj.localPosition.y - EndPoint.localPosition.y) < 0.3f)
                    {
                        // The snap copies the whole end position, so x and z also jump to the end
                        // point's values.
                        MoveObj.localPosition = EndPoint.localPosition;
                        _moving = false;
                    }
                }
                else
                {
                    MoveObj.localPosition = new Vector3(MoveObj.localPosition.x, Mathf.Lerp(MoveObj.localPosition.y, StartPoint.localPosition.y, 0.5f), 0);
                    float d = Mathf.Abs(MoveObj.localPosition.y - StartPoint.localPosition.y);
                    if (d < 0.3f)
                    {
                        MoveObj.localPosition = StartPoint.localPosition;
                        _moving = false;
                    }
                }
            }
            else if (Direction == Arrangement.Horizontal)
            {
                if (_go)
                {
                    MoveObj.localPosition = new Vector3(Mathf.Lerp(MoveObj.localPosition.x, EndPoint.localPosition.x, 0.5f), MoveObj.localPosition.y, 0);
                    if (Mathf.Abs(MoveObj.localPosition.x - EndPoint.localPosition.x) < 0.3f)
                    {
                        MoveObj.localPosition = EndPoint.localPosition;
                        _moving = false;
                    }
                }
                else
                {
                    MoveObj.localPosition = new Vector3(Mathf.Lerp(MoveObj.localPosition.x, StartPoint.localPosition.x, 0.5f), MoveObj.localPosition.y, 0);
                    float d = Mathf.Abs(MoveObj.localPosition.x - StartPoint.localPosition.x);
                    if (d < 0.3f)
                    {
                        MoveObj.localPosition = StartPoint.localPosition;
                        _moving = false;
                    }
                }
            }
        }
    }
}
