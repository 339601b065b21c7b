/*
 * Third-person variant of the look controller. Init gathers motor, walk, look and recoil data from
 * the notifier, turns the first-person cameras off and yaws the walk's third-person root to the
 * current target yaw. OnUpdate replaces the base touch steering: only in normal VR mode while the
 * viewer manager shows first-person view does it ease the look root toward targEuler.
 */
using UnityEngine;
using Combat.Data;
using Combat.Controller.Move;

namespace Combat.Controller.Look
{
    public class CombatThirdLook : CombatFirstLook
    {
        CombatMotor _motor;
        Walk _walk;

        public override void Init(EventNotifyBase<ushort> notify)
        {
            if (_isInit)
                return;

            _isInit = true;

            if (notify != null)
            {
                _notify = notify;

                SetZone(_notify.broadcastFun<Rect>((ushort)EventType.GuiKeyboardZone));
                _motor = _notify.broadcastFun<CombatMotor>((ushort)EventType.DriveController);
                _walk = _notify.broadcastFun<Walk>((ushort)EventType.MoveWalk);
                _look = _notify.broadcastFun<LookParameter>((ushort)EventType.LookRecoilParameter);
                _recoil = _notify.broadcastFun<Recoil>((ushort)EventType.RecoilParameter);

                _rotate = _recoil.rotate;
            }

            if(_look.wponcamera != null)
                _look.wponcamera.enabled = false;

            if (_look.scenecamera != null)
                _look.scenecamera.enabled = false;

            if (_walk != null)
            {
                _walk.thirdRoot.localEulerAngles = new Vector3(0f, _rotate.targEuler.y, 0f);
            }
        }

        /// <summary>
        /// Only clears _isInit so Init may run again; cameras are not touched.
        /// </summary>
        public override void Clear()
        {
            if (notify != null)
            {
                _notify = notify;
            }

            _isInit = false;
        }

        public override void OnUpdate()
        {
            if (VRManager._Mode == EVRMode.Normal && CombatViewerManager.Instance.ViewType == Enum.ViewerType.First)
            {
                // Differences are wrapped into ±180 so the root turns the short way: target y 10
                // against current 350 gives −340, which wraps to +20.
                Vector3 vel = _rotate.targEuler - _look.root.localRotation.eulerAngles;
                vel.z = 0;
                if (vel.x > 180)
                    vel.x -= 360;
                else if (vel.x < -180)
                    vel.x = 360 + vel.x;

                if (vel.y > 180)
                    vel.y -= 360;
                else if (vel.y < -180)
                    vel.y = 360 + vel.y;

                // Pitch eases at deltaTime × 3 and yaw at × 5, about 5% and 8% of the remaining
                // gap per frame at 60 fps.
                vel.x = Mathf.Lerp(0, vel.x, Time.deltaTime * 3);
                vel.y = Mathf.Lerp(0, vel.y, Time.deltaTime * 5);
                vel.z = Mathf.Lerp(0, vel.z, Time.deltaTime * 3);

                _look.root.localRotation = Quaternion.Euler(_look.root.localRotation.eulerAngles + vel);
            }
        }
    }

}
