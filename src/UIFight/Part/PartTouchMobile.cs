/*
 * Drives the on-screen movement joystick: a finger knob kept near the joystick base, one arrow
 * sprite per direction, and a rotating area sprite. Outside normal VR mode, Init only hides both
 * objects and subscribes nothing. Otherwise it stores the UI camera, subscribes to touch and
 * move-direction events, and caches the base's screen position, which GetMoveAnchor hands back to
 * the mode. The knob is moved both by raw touches in TouchPosition and by the mode's movement
 * state in SetMoveDirectionCallback.
 */
using UnityEngine;
using Combat.Game;
using Combat.Enum;

namespace UIFight.Part
{
    [System.Serializable]
    public class PartTouchMobile : PartBase
    {
        public GameObject touchmoveObj;
        public GameObject touchfinger;
        public UISprite area;
        public UISprite[] arrow;
        private int lastIndex = 0;
        public bool IsOpen = false;
        private Camera uicamera;

        public PartTouchMobile()
        {
        }

        /// <summary>
        /// Screen-space position of the joystick base, set by RefreshPosition; move offsets from
        /// the mode are added to it.
        /// </summary>
        Vector3 _touchAnchor;
        public void Init(Camera uicamera)
        {
            if (vrmode != EVRMode.Normal)
            {
                touchmoveObj.SetActive(false);
                touchfinger.SetActive(false);
                return;
            }
            IsOpen = true;
            this.uicamera = uicamera;
            EventNotify.Add<Vector3, Vector3, TouchPhase>((ushort)MessageID.TouchPosition, TouchPosition);

            // Runs after uicamera is stored, because RefreshPosition converts the anchor through
            // it.
            RefreshPosition();
            EventNotify.Add((ushort)MessageID.RefreshTouchPartPosition, this.RefreshPosition);

            ModeNotify.AddFun<Vector3>(ModeEvent.GetMoveAnchor, GetMoveAnchor);
            ModeNotify.Release(ModeEvent.SetMoveDirection);
            ModeNotify.Add<MoveDirection, float, Vector3[]>(ModeEvent.SetMoveDirection, SetMoveDirection);
        }

        public override void Clear()
        {
            EventNotify.Release<Vector3, Vector3, TouchPhase>((ushort)MessageID.TouchPosition, TouchPosition);
            ModeNotify.ReleaseFun<Vector3>(ModeEvent.GetMoveAnchor, GetMoveAnchor);
            ModeNotify.Release<MoveDirection, float, Vector3[]>(ModeEvent.SetMoveDirection, SetMoveDirection);
        }

        public void RefreshFixedTouchCenter()
        {
        }
        /// <summary>
        /// 设置罗盘
        /// </summary>
        public void SetMoveDirectionCallback(MoveDirection dir, float euler, ref Vector3[] touchs)
        {
            if (null == this.uicamera || !IsOpen)
            {
                return;
            }
            Vector3 joytouchpos = Vector3.zero;
            Vector3 joytouchatom = Vector3.zero;
            // touchs[0] is read as the touch offset from _touchAnchor in screen space; without
            // touchs the knob returns to the base.
            if (touchs != null)
            {
                joytouchpos = touchs[0];
                joytouchatom = touchs[1];
            }

            Vector3 anchor = touchmoveObj.transform.position;
            float curdistjoytouch = joytouchpos.magnitude;
            // The area sprite shows only when the offset is longer than GameOption.Inst.silentrun.
            float curdistpos = curdistjoytouch / GameOption.Inst.silentrun;

            if (touchs != null && dir != MoveDirection.STOP && PhotonTool.roundState == RoundState.Playing)
            {
                joytouchpos = _touchAnchor + joytouchpos;
                joytouchpos = UIHandle.GetUIPositonByScreen(this.uicamera, joytouchpos);
            }
            else
            {
                joytouchpos = anchor;
            }

            Vector3 dis = joytouchpos - anchor;


            this.arrow[lastIndex].spriteName = "batt_6_icon_arrow_orient_move_dark";
            if (dir == MoveDirection.LEFT || dir == MoveDirection.RIGHT || dir == MoveDirection.FORWARD || dir == MoveDirection.BACK)
            {
                // The previous arrow is dimmed first, and only the four plain directions light
                // one, at index (int)dir - 1; any other direction leaves every arrow dark.
                this.lastIndex = (int)dir - 1;
                this.arrow[lastIndex].spriteName = "batt_6_icon_arrow_orient_move";
            }

            // The angle is mirrored by which side of the base the knob is on: an euler of 30
            // becomes -30 when the knob is level or above, and 150 when below.
            if (dis.y >= 0)
            {
                euler *= -1;
            }
            else
            {
                euler = 180 - euler;
            }

            area.transform.localEulerAngles = Vector3.forward * euler;
            this.area.enabled = curdistpos > 1 ? true : false;

            // The knob distance grows linearly up to 0.2 world units at compassarea; with
            // compassarea 100, an offset of 50 puts it 0.1 from the base.
            dis = dis.normalized * (curdistjoytouch < GameOption.Inst.compassarea ? curdistjoytouch / GameOption.Inst.compassarea * 0.2f : 0.2f);

            joytouchpos = anchor + dis;

            touchfinger.transform.position = joytouchpos;
        }
        void SetMoveDirection(MoveDirection dir, float euler, Vector3[] touchs)
        {
            SetMoveDirectionCallback(dir, euler, ref touchs);
        }
        /// <summary>
        /// 触摸事件
        /// </summary>
        private void TouchPosition(Vector3 anchor, Vector3 rectJoyTouch, TouchPhase phase)
        {
            if (null == this.uicamera)
            {
                return;
            }
            // The anchor argument is replaced by the base's current world position.
            anchor = touchmoveObj.transform.position;

            rectJoyTouch = UIHandle.GetUIPositonByScreen(this.uicamera, rectJoyTouch);

            // A lifted finger, or a round not in play, snaps the knob back to the base.
            if (phase == TouchPhase.Ended || PhotonTool.roundState != RoundState.Playing)
            {
                rectJoyTouch = anchor;
            }

            Vector3 dis = rectJoyTouch - anchor; // 触摸点的相对 摇杆的   小于0.3 的向量
            dis = dis.magnitude > 0.3f ? dis.normalized * 0.3f : dis;
            rectJoyTouch = anchor + dis;
            touchfinger.transform.position = rectJoyTouch;
        }


        public override void RefreshPosition()
        {
            if (null == touchmoveObj)
            {
                return;
            }
            touchmoveObj.transform.localPosition = LoadObjectAdaptivePosition(touchmoveObj.transform);

            touchmoveObj.transform.localScale = UIDefault.GetLocalScale(touchmoveObj.transform.name, touchmoveObj.transform.localScale);

            // Converts the base's local position through the UI camera, so uicamera must be set;
            // this also runs on the RefreshTouchPartPosition message.
            _touchAnchor = uicamera.WorldToScreenPoint(uicamera.transform.TransformPoint(touchmoveObj.transform.localPosition));
        }

        Vector3 GetMoveAnchor()
        {
            return _touchAnchor;
        }
    }

}
