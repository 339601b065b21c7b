/*
 * Makes a UI element draggable inside a bounded area of local coordinates and refuses moves into
 * fixed forbidden zones. Init stores the bounds, the element size and a press callback, widens the
 * centre zone by half the element size, and hooks NGUI press and drag events. Each press records
 * or clears that touch's position by touch ID and passes the press state to the callback. Each
 * single-touch drag converts the screen delta to panel units through ConvertPosition and hands it
 * to MoveBy, then fires DragCallBack. MoveBy clamps the new position to the bounds and leaves the
 * element where it is if the result falls in any forbidden zone.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 自定义UI部件
/// </summary>
public class winCustomUIObject : MonoBehaviour {
    private string ObjectName;

    private Vector2 _positionMax;

    private Vector2 _positionMin;

    private Vector2 _selfSize;

    /// <summary>
    /// Called with this object and true on press, false on release.
    /// </summary>
    private Action<winCustomUIObject, bool> _clickCallBack;
    private Action _dragCallBack;
    public Action DragCallBack
    {
        set { _dragCallBack = value; }
        get { return _dragCallBack; }
    }

    //记录不能停留的坐标区域
    int[] unableOne = new int[2] { -323, 104 };
    /// <summary>
    /// Index 0 is a top-edge threshold; indices 1 and 2 are right and left x limits, checked in
    /// MoveBy only once the top edge reaches index 0.
    /// </summary>
    int[] unableTwo = new int[3] { 250, 190, -190 };
    /// <summary>
    /// Starts as ±30 on each axis around the origin; Init grows it by half the element size, so a
    /// 100 by 60 element gets x limits 80 and -80 and y limits 60 and -60.
    /// </summary>
    int[] unableThree = new int[4] { 30, -30, 30, -30 };


    // 配置当前控件是否可以拖动，及拖动范围
    public string Init(Vector2 pMax, Vector2 pMin, Vector2 selfSize, Action<winCustomUIObject, bool> callBack)
    {
        _clickCallBack = callBack;
        UIFight.UIDefault.Load(GameProData.Inst().player.me.playerID.ToString());

        ObjectName = gameObject.name;
        UIEventListener.Get(this.gameObject).onPress += OnCurtomPress;
        UIEventListener.Get(this.gameObject).onDrag += OnCurtomDrag;
        _positionMax = pMax;
        _positionMin = pMin;

        _selfSize = selfSize;
        // The cast applies before the halving, so an odd width of 101 adds 50, not 50.5.
        unableThree[0] += (int)_selfSize.x / 2;
        unableThree[1] -= (int)_selfSize.x / 2;
        unableThree[2] += (int)_selfSize.y / 2;
        unableThree[3] -= (int)_selfSize.y / 2;

        // Returns the GameObject's name as read during Init.
        return ObjectName;
    }

    //恢复默认位置
    public void ToDefault(Vector3 dePos)
    {
        this.transform.localPosition = dePos;
        // Resets scale to 1 as well as position.
        this.transform.localScale = Vector3.one;
    }


    /// <summary>
    /// Holds the latest press position for each touch ID, one entry per finger currently down.
    /// </summary>
    private Dictionary<int, Vector2> _posDic = new Dictionary<int, Vector2>();
    private void OnCurtomPress(GameObject go, bool isDown)
    {
        int id = UICamera.currentTouchID;
        UICamera.MouseOrTouch item = UICamera.currentTouch;
        int num = UICamera.touchCount;
        // Removing first and adding only on press keeps one entry per ID, since Add throws on a
        // duplicate key.
        if (_posDic.ContainsKey(id))
        {
            _posDic.Remove(id);
        }
        if (isDown)
        {
            _posDic.Add(id, item.pos);
        }

        if (_clickCallBack != null)
        {
            _clickCallBack(this, isDown);
        }
    }

    private void OnCurtomDrag(GameObject go, Vector2 delta)
    {
        // Moves only with exactly one touch, but the drag callback fires whatever the touch count.
        if (UICamera.touchCount == 1)
        {
            MoveBy(ConvertPosition(delta));
        }
        if (_dragCallBack != null)
        {
            _dragCallBack();
        }
    }
    /// <summary>
    /// 移动控件
    /// </summary>
    /// <param name="pos"></param>
    public void MoveBy(Vector2 pos)
    {
        

        if (gameObject == null) return;

        Vector3 pos3 = new Vector3(pos.x, pos.y, 0);
        Vector3 target = gameObject.transform.localPosition;
        target += pos3;
        // Per axis, values at or above max become max and values below min become min.
        if (target.x >= _positionMax.x)
        {
            target.x = _positionMax.x;
        }
        if (target.x < _positionMin.x)
        {
            target.x = _positionMin.x;
        }
        if (target.y >= _positionMax.y)
        {
            target.y = _positionMax.y;
        }
        if (target.y < _positionMin.y)
        {
            target.y = _positionMin.y;
        }
        // The rect starts at the left edge and at the top edge (y plus half the height), so rt.x
        // is the left and rt.y the top; a centre of (100, 50) with size (40, 20) gives left 80,
        // top 60.
        Rect rt = new Rect(target.x - _selfSize.x / 2, target.y + _selfSize.y / 2, _selfSize.x, _selfSize.y);

        //限制控件放置区域


        if (rt.x <= unableOne[0] && rt.y >= unableOne[1])
        {
            // A rejected move returns without touching the transform, so the element stays at its
            // last position.
            return;
        }

        // With the top edge at or above unableTwo[0], the move is rejected if the centre, the left
        // edge or the right edge lies between unableTwo[2] and unableTwo[1] on its side of zero.
        if (rt.y >= unableTwo[0])
        {
            if ((target.x >= 0 && target.x <= unableTwo[1]) ||
                (target.x < 0 && target.x >= unableTwo[2]))
            {
                return;
            }

            if (rt.x >= 0 && rt.x <= unableTwo[1])
            {
                return;
            }

            if (rt.x + _selfSize.x <= 0 && rt.x + _selfSize.x >= unableTwo[2])
            {
                return;
            }
        }

        // Rejects a centre inside the box widened in Init, each axis split at zero.
        if ((target.x >= 0 && target.x <= unableThree[0])
            || (target.x < 0 && target.x >= unableThree[1]))
        {
            if ((target.y >= 0 && target.y <= unableThree[2])
                || (target.y < 0 && target.y >= unableThree[3]))
            {
                return;
            }
        }


        // target is a Vector3, so this resolves to the Vector3 overload below and sets the
        // position directly; it is not recursion.
        MoveBy(target);
    }

    //设置为指定位置（本地坐标）
    public void MoveBy(Vector3 pos)
    {
        this.transform.localPosition = pos;
    }


    private static Vector2 TranslateCenterOrigin(Vector2 pos) {
        Vector2 cameraSize = HudRoot.Instance.WindowSize;
        // Subtracts half the window size so the window centre becomes the origin; in a 1280 by 720
        // window, (640, 360) maps to (0, 0).
        pos.x -= cameraSize.x / 2;
        pos.y -= cameraSize.y / 2;
        return pos;
    }

    public static Vector2 RealSize
    {
        get
        {
            return new Vector2(Screen.width, Screen.height);
        }
    }

    public static Vector2 ConvertPosition(Vector2 screenPos)
    {
        Vector2 size = winHotCustomUI.Instance.customRoot.GetComponent<UIPanel>().GetWindowSize();
        Vector2 real = RealSize;
        Vector2 r;
        r = new Vector2() { x = size.x / real.x, y = size.y / real.y };
        // Scales each axis by panel size over screen size; with a 1280-wide panel on a 640-pixel
        // screen, a 10-pixel drag becomes 20 units.
        return new Vector2() { x = (screenPos.x * r.x), y = (screenPos.y * r.y) };
    }

    private float GetFingerDistance()
    {
        List<Vector2> positions = new List<Vector2>(_posDic.Values);

        Vector2[] temp = new Vector2[positions.Count];
        for (int i = 0; i < positions.Count; i++)
        {
            temp[i] = positions[i];
        }

        // Needs at least two entries in _posDic and uses the first two in the dictionary's value
        // order.
        float size = Vector2.Distance(temp[0], temp[1]);
        return size;
    }

}
