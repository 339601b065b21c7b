/*
 * Turns touch, joystick or key axes into the motor's world-space move direction for first-person
 * play. Lean Touch callbacks track one finger: OnBegan accepts it only inside the useful zone and
 * past the UI raycast check, and OnEnded releases it. Each OnUpdate reads that finger's offset,
 * from a fixed anchor or from the swipe delta, or reads the axes when no finger is held in a
 * non-normal VR mode. It then classifies the offset, reports it to the UI callback, and writes a
 * horizontal inputMoveDirection rotated by the look root. Init must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Enum;
using Combat.Data;

namespace Combat.Controller.Move
{
    public class CombatFirstMove : CombatBasicMove
    {
        protected bool _pause;
        /// <summary>
        /// Pausing zeroes the motor input at once, so the character stops without waiting for
        /// OnUpdate; unpausing leaves the input as it is.
        /// </summary>
        public override bool pause
        {
            get
            {
                return _pause;
            }
            set
            {
                if (_motor != null && value)
                {
                    _motor.inputMoveDirection = Vector3.zero;
                }
                _pause = value;
            }
        }

        protected Data.Recoil _recoil;
        protected Data.LookParameter _look;        
        protected CombatMotor _motor = null;
        protected Lean.Touch.LeanFinger _finger;
        private Vector2 anchor
        {
            get;
            set;
        }
        /// <summary>
        /// _isInit ignores repeated calls until Clear resets it. The motor is used without a null
        /// check, so the hub must supply one.
        /// </summary>
        public override void Init(EventNotifyBase<ushort> notify)
        {
            if (_isInit)
                return;
            _isInit = true;
            base.Init(notify);
            if (_notify != null)
            {
                _look = _notify.broadcastFun<LookParameter>((ushort)ECombatBroadcast.LookParameter);          
                _recoil = _notify.broadcastFun<Recoil>((ushort)ECombatBroadcast.LookRecoil);
                _motor = _notify.broadcastFun<CombatMotor>((ushort)ECombatBroadcast.Motor);                
                SetZone(_notify.broadcastFun<Rect>((ushort)ECombatBroadcast.UsefulZone));
                onMoveDirection = new OnMoveDirection(PhotonTool.pvp.uimode.SetMoveDirectionCallback);
                _motor.enabled = true;
                skip.Add(PhotonTool.pvp.uimode.uictrl.baseGroup.btnShoot);
            }
        }


        /// <summary>
        /// Drops the tracked finger and the motor input, and clears _isInit so a later Init runs
        /// again in full.
        /// </summary>
        public override void Clear()
        {
            _finger = null;
            if (_motor != null)
            {
                _motor.inputMoveDirection = Vector3.zero;
            }
            if (_notify != null)
            { 
            }
            _isInit = false;
        }

        JoyMove joy = new JoyMove();
        Vector3 position = Vector3.zero;
        /// <summary>
        /// Written by OnMoved.
        /// </summary>
        float stopTime = 0;
        /// <summary>
        /// True from a finger's start until its offset first reaches mintouchmove; only OnBegan
        /// sets it again.
        /// </summary>
        bool first;
        /// <summary>
        /// Reused buffer passed to the callback: the unrotated offset followed by the finger's
        /// start position.
        /// </summary>
        Vector3[] point = new Vector3[2];
        OnMoveDirection onMoveDirection = null;
        /// <summary>
        /// Never assigned, so callbacks receive a null array whenever no touch data applies.
        /// </summary>
        private Vector3[] NULL;
        private RaycastHit _hit;
        private List<GameObject> skip = new List<GameObject>(5); 
        /// <summary>
        /// While paused, normal mode also drops the finger, so movement resumes only with a new
        /// touch after unpausing.
        /// </summary>
        public override void OnUpdate()
        {
            if (pause)
            {
                if (VRManager._Mode == EVRMode.Normal)
                    _finger = null;

                if (onMoveDirection != null)
                {
                    onMoveDirection(MoveDirection.None, 0, ref NULL);
                }
                _motor.inputMoveDirection = Vector2.zero;
                return;
            }

            if (_motor == null)
                return;

            position = Vector2.zero;
            Vector2 noRotation = Vector2.zero;
            float mag = 0;
            // True in any VR mode other than Normal. This local hides the joy field, which is
            // reached as this.joy.
            bool joy = (VRManager._Mode == EVRMode.Normal) ? false : true;
            // In fixed mode the anchor is fetched again each frame, so a moved UI anchor takes
            // effect at once.
            if (GameOption.Inst.moveMode == MoveMode.Fixed)
            {
                anchor = (Vector2)ModeNotify.BroadcastmsgFun<Vector3>(Game.ModeEvent.GetMoveAnchor);
            }
            if (_finger == null)
            {

                bool _joy = (VRManager._Mode == EVRMode.Normal) ? false : true;
                if (_joy)
                {
                    position = Vector2.zero;
                    position = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
                    if (VRManager._Mode != EVRMode.Normal)
                        position = new Vector2(Input.GetAxis("HorizontalJoy"), Input.GetAxis("VerticalJoy"));
                    // Axis input is clamped to unit length, so diagonals are not faster.
                    if (position.magnitude > 1.0f)
                        position.Normalize();
                    noRotation = position * 50.0f;
                    mag = position.magnitude;
                }
            }
            else
            {
                // Fixed mode measures from the anchor in scaled screen units; otherwise the
                // frame's scaled swipe delta is used.
                if (GameOption.Inst.moveMode == MoveMode.Fixed)
                {
                    position = (_finger.ScreenPosition - anchor) * Lean.Touch.LeanTouch.ScalingFactor;
                }
                else
                {
                    position = _finger.SwipeScaledDelta;
                }
                mag = position.magnitude;
                // Dead zone: below mintouchmove the finger produces no movement until it first
                // crosses that distance.
                if (first && mag < GameOption.Inst.mintouchmove)
                {
                    position = Vector3.zero;
                    mag = 0;
                }
                else
                    first = false;
                noRotation = position;
                // Two zones in normal mode. Example with silentrun 40: offset (20,0) is in the
                // small zone, giving position (0.5,0) and mag 0.5; offset (60,80) has length 100,
                // giving unit (0.6,0.8) and mag 1.
                if (VRManager._Mode == EVRMode.Normal)
                {
                    _motor.inMinArea = mag < GameOption.Inst.silentrun ? true : false;
                    if (_motor.inMinArea == false)
                    {
                        position = position.normalized;
                        mag = 1.0f;
                    }
                    else
                    {
                        position = position / GameOption.Inst.silentrun;
                        mag = mag / GameOption.Inst.silentrun;
                    }
                }
            }

            float euler = 0;
            MoveDirection dir = GetMoveDirection(position, ref euler);
            // With no finger and no magnitude, None is reported. A held finger reports its
            // direction, angle and point buffer. Axis input without a finger still reports None
            // while the motor moves.
            if (_finger == null && mag == 0.0f)
            {
                if (onMoveDirection != null)
                {                    
                    _motor.dirType = MoveDirection.None;
                    onMoveDirection(MoveDirection.None, 0.0f, ref NULL);
                }
            }
            else if (_finger != null)
            {
                if (onMoveDirection != null)
                {
                    point[0] = noRotation;
                    point[1] = _finger.StartScreenPosition;
                    _motor.dirType = dir;
                    onMoveDirection(dir, euler, ref point);
                }
            }
            else
            {
                if (onMoveDirection != null)
                {
                    _motor.dirType = MoveDirection.None;
                    onMoveDirection(MoveDirection.None, 0.0f, ref NULL);
                }
            }

            // Pure left, right, forward or back moves are snapped to one axis; other directions
            // keep both components.
            if (dir == MoveDirection.LEFT || dir == MoveDirection.RIGHT)
                position.y = 0;
            else if (dir == MoveDirection.FORWARD || dir == MoveDirection.BACK)
                position.x = 0;
            _motor.touchDirection = position;
            if (joy)
            {
                // The joystick path smooths the input through JoyMove, rotates it by the look
                // root, flattens it and keeps the smoothed magnitude.
                this.joy.HandlTweenMove(position);
                Vector3 vec = _look.root.rotation * this.joy.g_V;
                _motor.inputMoveDirection = new Vector3(vec.x, 0, vec.z).normalized * vec.magnitude;
            }
            else
            {
                // While the guide's move callback is active, only forward input is kept; sideways
                // and backward input are removed.
                if (PhotonTool.pvp.guide.OnGuideCombatByScript(GuideCallBackType.MoveCallBack))
                {
                    position = position.y > 0 ? new Vector2(0, position.y) : new Vector2(0, 0);
                }
                // Local (x,0,y) is rotated into world space and flattened so the view pitch does
                // not tilt the movement. It is then scaled by mag, and a zero offset gives a zero
                // direction.
                Vector3 vec = _look.root.rotation * new Vector3(position.x, 0, position.y);
                vec.y = 0;
                _motor.inputMoveDirection = vec.normalized * mag;
            }
        }
        protected virtual void RefreshUIMoveAnchor(Vector3 anchor)
        {
            this.anchor = anchor;
        }
        protected virtual void SetMoveMotor(CombatMotor motor)
        {
           _motor = motor;                      
        }

        /// <summary>
        /// Rejects a missing finger, a start position of exactly zero, a start on blocking UI, or a
        /// start outside the useful zone.
        /// </summary>
        protected virtual bool VerifyTouch(Lean.Touch.LeanFinger finger)
        {
            if (finger == null || finger.StartScreenPosition == Vector2.zero)
                return false;
            if (NotBeginToNGUI(finger.StartScreenPosition))
                return false;
            if (_zone.Contains(finger.StartScreenPosition) == false)
                return false;
            return true;
        }

        /// <summary>
        /// A valid new finger replaces any tracked one and re-arms the dead zone.
        /// </summary>
        protected internal override void OnBegan(Lean.Touch.LeanFinger finger)
        {
            if (pause)
                return;
            if (VerifyTouch(finger))
            {
                _finger = finger;
                first = true;
            }
        }

        protected internal override void OnMoved(Lean.Touch.LeanFinger finger)
        {
            stopTime = Time.realtimeSinceStartup;
        }
        /// <summary>
        /// Only the tracked finger releases movement; other fingers ending are ignored.
        /// </summary>
        protected internal override void OnEnded(Lean.Touch.LeanFinger finger)
        {
            if (_finger != finger)
                return;
            _finger = null;
        }
        /// <summary>
        /// Clears only the computed offset; the tracked finger stays.
        /// </summary>
        protected void Reposition()
        {
            if (_finger != null)
            {                                    
            }
            position = Vector2.zero;
        }
        /// <summary>
        /// Returns true (reject) when there is no UI camera or when the ray hits a UI collider
        /// within 20 units other than the shoot button or a collider tagged for the minimap.
        /// Starting on those two still drives movement.
        /// </summary>
        private bool NotBeginToNGUI(Vector2 rawPosition)
        {
            Camera camera2 = UICamera.currentCamera;
            if (camera2 == null)
            {
                return true;
            }
            Ray ray = camera2.ScreenPointToRay(rawPosition);
            if (Physics.Raycast(ray, out _hit, 20.0f, camera2.cullingMask))
            {              
                if (_hit.collider.name == "BtnShoot" || _hit.collider.CompareTag("BtnToMinMap"))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        void JoyInput()
        {
        }

        public void ClearFinger()
        {
            _finger = null;
        }
    }
}
