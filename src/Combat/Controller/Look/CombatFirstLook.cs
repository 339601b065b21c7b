/*
 * Turns touch swipes into a clamped look rotation for a camera root and adds recoil kick and
 * auto-aim offsets on top. Init pulls the look, recoil and zone data through broadcastFun on the
 * notifier. The RotateParameter taken from the recoil data holds the init, keep, touch, aim and
 * target angles that every method here reads and writes. OnBegan captures a finger that starts
 * inside the zone and is not blocked by the UI raycast. LocalHorizontalAndVertical then builds the
 * angles each frame while that finger is held, OnUpdate writes the result to the root, and OnEnded
 * releases the finger when it lifts.
 */
using UnityEngine;
using Combat.Data;

namespace Combat.Controller.Look
{
    public class CombatFirstLook : CombatBasicLook
    {
        /// <summary>
        /// Source of sensitivity, kick and auto-aim; OnUpdate does nothing while this is null.
        /// </summary>
        protected Recoil _recoil;
        protected LookParameter _look;
        protected RotateParameter _rotate;
        /// <summary>
        /// Finger currently steering the look, or null when none is held.
        /// </summary>
        private Lean.Touch.LeanFinger _finger;
        /// <summary>
        /// Extra horizontal sensitivity added to senNormX; reset to zero when a finger begins and
        /// when it ends.
        /// </summary>
        private float _deltaSens;
        private RaycastHit _hit;
        /// <summary>
        /// Pitch limit in degrees, applied both up and down (±85).
        /// </summary>
        int limitUp = 85;

        /// <summary>
        /// Runs once until Clear resets _isInit. With a null notifier the previously set _look and
        /// _recoil stay in use, so _look must already be assigned because the camera lines below
        /// read it.
        /// </summary>
        public override void Init(EventNotifyBase<ushort> notify)
        {
            if (_isInit)
                return;

            _isInit = true;

            if (notify != null)
            {
                _notify = notify;
                SetZone (_notify.broadcastFun<Rect>((ushort)EventType.GuiKeyboardZone));

                _look = _notify.broadcastFun<LookParameter>((ushort)EventType.LookRecoilParameter);
                _recoil = _notify.broadcastFun<Recoil>((ushort)EventType.RecoilParameter);
                // SnipeCloseMirror is registered for the zone event here and released by Clear
                // with the same handler.
                EventNotify.Add((ushort)EventType.GuiKeyboardZone, SnipeCloseMirror);

                _rotate = _recoil.rotate;
            }

            if (_look.wponcamera != null)
                _look.wponcamera.enabled = true;

            if (_look.scenecamera != null)
                _look.scenecamera.enabled = true;
        }

        /// <summary>
        /// Undoes Init: turns the cameras off, unregisters the handler and clears _isInit so Init
        /// can run again.
        /// </summary>
        public override void Clear()
        {
            if (_look != null)
            {
                _look.scenecamera.enabled = false;

                if (_look.wponcamera != null)
                    _look.wponcamera.enabled = false;
            }

            EventNotify.Release((ushort)EventType.GuiKeyboardZone, SnipeCloseMirror);
            _isInit = false;
        }

        /// <summary>
        /// While a finger is held, rebases the swipe: the keep offset is zeroed, initEuler is taken
        /// from the root's current angles, and the finger's start is moved to its current position,
        /// so the next swipe delta starts from the present view instead of jumping.
        /// </summary>
        private void SnipeCloseMirror()
        {
            if (_finger != null)
            {
                _rotate.keepEuler = Vector2.zero;
                _rotate.initEuler = new Vector3(_look.root.localEulerAngles.x, _look.root.localEulerAngles.y);
                _finger.StartScreenPosition = _finger.ScreenPosition;
            }
        }

        protected virtual void SetLookParameter(LookParameter param)
        {
            _look = param;
        }

        protected virtual void SetRecoilParameter(Recoil recoil)
        {
            _recoil = recoil;
            _rotate = recoil.rotate;
        }

        /// <summary>
        /// In modes other than normal VR the angles are still computed, but the root rotation is
        /// left alone.
        /// </summary>
        public override void OnUpdate()
        {
            if (_recoil == null)
                return;

            if (pause)
                return;

            _recoil.autoaim.OnUpdate();

            if (_recoil != null)
            {
                LocalHorizontalAndVertical(_look.root, _look.began);
            }

            if (VRManager._Mode == EVRMode.Normal)
                _look.root.localRotation = _rotate.targQua;
        }

        /// <summary>
        /// While the held finger started inside the zone, the angle is absolute: initEuler plus the
        /// whole swipe since the start, scaled by sensitivity. Vertical is negated, so with delta.y
        /// 10 and senNormY 0.5 keep.x is 5 and touch.x is init.x − 5, a 5° upward pitch.
        /// </summary>
        protected internal virtual void LocalHorizontalAndVertical(Transform root, bool began)
        {
            if (_finger != null && began && ContainsZone(_finger))
            {
                Vector2 delta = _finger.SwipeScaledDelta;
                float v = delta.y * _recoil.senNormY;
                float h = delta.x * (_recoil.senNormX + _deltaSens);

                // add to keep.
                _rotate.keepEuler = new Vector2(v, h);

                // Unless auto-aim is force-sleeping, its offset is folded into initEuler so it
                // persists under the finger; otherwise, with no finger, it is added straight to
                // touchEuler below.
                if (!_recoil.autoaim.forcesleep)
                    _rotate.initEuler += (Vector3)_rotate.aimEuler;

                _rotate.touchEuler.x = _rotate.initEuler.x + _rotate.keepEuler.x * -1;
                _rotate.touchEuler.y = _rotate.initEuler.y + _rotate.keepEuler.y;
                _rotate.touchPosition = _finger.ScreenPosition;

            }
            else
            {
                if (_recoil.autoaim.forcesleep)
                    _rotate.touchEuler += (Vector3)_rotate.aimEuler;
            }

            // Euler pitch comes in as 0..360, so 350 becomes −10 before the ±85 clamp; without
            // this a slight upward look would clamp to 85, fully down.
            if (_rotate.touchEuler.x > 180)
                _rotate.touchEuler.x -= 360;

            _rotate.touchEuler.x = ClampFloat(_rotate.touchEuler.x, limitUp * -1, limitUp);
            // Any NaN component becomes zero, the default previous vector.
            _rotate.touchEuler = NaNSafeVector3(_rotate.touchEuler);

            _rotate.touchQua = Quaternion.Euler(_rotate.touchEuler.x, _rotate.touchEuler.y, 0);
            // Kick is added only to the target, not to touchEuler, so it never accumulates into
            // the swipe base.
            _rotate.targEuler.x = _rotate.touchEuler.x + _recoil.kickUp;
            _rotate.targEuler.y = _rotate.touchEuler.y + _recoil.kickLateral;

            _rotate.targEuler = NaNSafeVector3(_rotate.targEuler);
            _rotate.targQua = Quaternion.Euler(_rotate.targEuler);

            // The factor is deltaTime × 20: about 0.33 at 60 fps, closing a third of the remaining
            // gap each frame; below 20 fps it reaches 1, Slerp clamps it, and the rotation snaps.
            _rotate.targQua = Quaternion.Slerp(root.localRotation, _rotate.targQua, Time.deltaTime * 20);
        }

        /// <summary>
        /// Point behind the root along its rotated forward, raised to height; with identity
        /// rotation, x 0, distance 3 and height 1.5 it gives (0, 1.5, −3).
        /// </summary>
        public Vector3 GetTargetPosition()
        {
            Vector3 orbit = new Vector3(_look.root.localPosition.x, _look.height, 0f);
            return _look.root.localRotation * Vector3.forward * (-_look.distance) + orbit;
        }

        protected float ClampFloat(float val, float min, float max)
        {
            if (val > max)
                val = max;
            else if (val < min)
                val = min;

            return val;
        }

 
        /// <summary>
        /// Replaces each NaN component with the matching one from prevVector, which is zero by
        /// default.
        /// </summary>
        public static Vector2 NaNSafeVector2(Vector2 vector, Vector2 prevVector = new Vector2())
        {
            vector.x = double.IsNaN(vector.x) ? prevVector.x : vector.x;
            vector.y = double.IsNaN(vector.y) ? prevVector.y : vector.y;
            return vector;
        }

        public static Vector3 NaNSafeVector3(Vector3 vector, Vector3 prevVector = new Vector3())
        {
            vector.x = double.IsNaN(vector.x) ? prevVector.x : vector.x;
            vector.y = double.IsNaN(vector.y) ? prevVector.y : vector.y;
            vector.z = double.IsNaN(vector.z) ? prevVector.z : vector.z;
            return vector;
        }

        /// <summary>
        /// A non-negative kickUp resets the swipe base to the root's current angles. A negative
        /// kickUp folds the last keep offset into initEuler with the same signs used for
        /// touchEuler, so the view continues from where the last swipe left it. Angles are computed
        /// at once, before began is set.
        /// </summary>
        protected internal override void OnBegan(Lean.Touch.LeanFinger finger)
        {
            if (!finger.Down || !VerifyTouch(finger))
            {
                return;
            }

            _deltaSens = 0;
            _finger = finger;
            _recoil.autoaim.AutoaimActive(true);
            _recoil.autoaim.AutosleepActive(false);

            if (_recoil.kickUp >= 0f)
            {
                _rotate.keepEuler = Vector2.zero;
                _rotate.initEuler = new Vector3(_look.root.localEulerAngles.x, _look.root.localEulerAngles.y);
            }
            else
            {
                _rotate.initEuler = new Vector3(_rotate.initEuler.x - _rotate.keepEuler.x, _rotate.initEuler.y + _rotate.keepEuler.y, 0);
            }

            LocalHorizontalAndVertical(_look.root, true);

            _look.began = true;
            EventNotify.Broadcastmsg((ushort)EventType.HitSightToggle);
        }

        /// <summary>
        /// A scaled move larger than aimstoppixel, measured as delta times dpi, puts auto-aim to
        /// sleep, so only small finger motion leaves it awake.
        /// </summary>
        protected internal override void OnMoved(Lean.Touch.LeanFinger finger)
        {
            if (pause || _finger != finger)
            {
                return;
            }

            if (finger.ScaledDelta.magnitude * GameConstData.dpi > GameOption.Inst.aimstoppixel)
                _recoil.autoaim.AutosleepActive(true);
        }

        /// <summary>
        /// Fingers are matched by Index; −1 when none is held, so no lifted finger matches.
        /// </summary>
        protected internal override void OnEnded(Lean.Touch.LeanFinger finger)
        {
            if (finger == null)
                return;

            int index = _finger == null ? -1 : _finger.Index;
            if (finger.Up && index == finger.Index)
            {
                _deltaSens = 0;
                _finger = null;

                _look.began = false;
                _recoil.autoaim.OnEnded();
            }
        }

        /// <summary>
        /// Tests the start position, so a swipe that later leaves the zone keeps steering.
        /// </summary>
        protected virtual bool ContainsZone(Lean.Touch.LeanFinger finger)
        {
            return _zone.Contains(finger.StartScreenPosition);
        }

        /// <summary>
        /// A zero start position is rejected outright.
        /// </summary>
        protected virtual bool VerifyTouch(Lean.Touch.LeanFinger finger)
        {
            if (finger.StartScreenPosition == Vector2.zero)
                return false;

            if (NotBeginToNGUI(finger.StartScreenPosition))
                return false;

            if (!ContainsZone(finger))
                return false;
            return true;
        }

        /// <summary>
        /// Returns false, letting the touch through, when the ray hits nothing within 20 units or
        /// hits a shoot button or the minimap-tagged collider. It returns true, blocking, when
        /// there is no UI camera or any other collider is hit.
        /// </summary>
        private  bool NotBeginToNGUI(Vector2 rawPosition)
        {
            UnityEngine.Camera cam = UICamera.currentCamera;

            if (cam == null)
                return true;

            Ray ray = cam.ScreenPointToRay(rawPosition);
            if (!Physics.Raycast(ray, out _hit, 20f, cam.cullingMask))
            {
                return false;
            }

            if (_hit.collider.name == "BtnShoot" || _hit.collider.name == "BtnShoot2" || _hit.collider.CompareTag("BtnToMinMap"))
                return false;

            return true;
        }

        /// <summary>
        /// In normal VR mode this returns euler angles; otherwise it returns the scene camera's
        /// forward direction vector.
        /// </summary>
        public Vector3 GetTargEuler()
        {
            if (VRManager._Mode == EVRMode.Normal)
                return _rotate.targEuler;
            else
                return _look.scenecamera.transform.rotation * Vector3.forward;
        }
    }
}
