/*
 * Turns a two-finger pinch on this GameObject into a scale factor. Presses and drags, from NGUI or
 * forwarded by the owner, keep per-touch positions up to date. A press that brings the touch count
 * to two stores the finger distance as a baseline. Each later drag reports the current distance
 * divided by that baseline, e.g. baseline 200 and current 300 report 1.5.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class winCustomUIMask : MonoBehaviour {

    /// <summary>
    /// Last known screen position for each touch ID; entries are added or updated, and removed on release.
    /// </summary>
    Dictionary<int, Vector2> _posDic = new Dictionary<int, Vector2>();
    
    Action<float> _scaleCallback;

    /// <summary>
    /// Baseline finger distance for the current pinch, replaced on each two-finger press.
    /// </summary>
    float touchDes = 100f;

    bool _scaleMode = false;

    public void Init(Action<float> callBack) {
        UIEventListener.Get(gameObject).onDrag += OnCurtomDrag;
        UIEventListener.Get(gameObject).onPress += OnCurtomPress;
        _scaleCallback = callBack;
    }

    public void OnCurtomPress(GameObject go, bool isDown)
    {
        RefreshPos(isDown);
        if (isDown && UICamera.touchCount == 2)
        {
            _scaleMode = true;
            touchDes = GetFingerDistance();
        }
        else
        {
            // Any release, or a press with other than two touches, ends the pinch, so drags stop
            // reporting.
            _scaleMode = false;
        }
    }

    public void OnCurtomDrag(GameObject go, Vector2 delta)
    {
        if (_scaleMode)
        {
            RefreshPos();
            float fingerDistance = GetFingerDistance();
            float allDis = fingerDistance / touchDes;
            if (_scaleCallback != null)
            {
                _scaleCallback(allDis);
            }
        }
    }

    private float GetFingerDistance()
    {
        if (_posDic.Values.Count >= 2)
        {
            List<Vector2> ls = new List<Vector2>(_posDic.Values);
            Vector2[] vec = new Vector2[ls.Count];
            for (int i = 0; i < ls.Count; i++)
            {
                vec[i] = ls[i];
            }
            // Takes the first two values the dictionary enumerates; with three or more touches the
            // rest are ignored.
            return Vector2.Distance(vec[0], vec[1]);
        }
        // With fewer than two stored touches the distance is 1.
        return 1.0f;
    }

    private void RefreshPos(bool isDown = true)
    {
        int touchID = UICamera.currentTouchID;
        Vector2 pos = UICamera.GetTouch(touchID).pos;
        // A release removes the stored position.
        if (isDown)
        {
            if (_posDic.ContainsKey(touchID))
            {
                _posDic[touchID] = pos;
            }
            else
            {
                _posDic.Add(touchID, pos);
            }
        }
        else
        {
            _posDic.Remove(touchID);
        }
    }
}
