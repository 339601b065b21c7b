/*
 * Drives the body joint of a third-person model each frame. It pins the joint's rotation to the
 * model root using an Euler offset saved by Initialize, adds a tunable angle adjustment, and then
 * tilts the joint about the model's horizontal right axis by a smoothed copy of EulerAngle.x.
 * Initialize must run before LateUpdate.
 */
using UnityEngine;
using NewAnimBlend;

namespace Combat.SkinMgr.Model
{
    [System.Serializable]
    public class CombatBodyAnim
    {
        public Vector3 EulerAngle;
        public Transform forward;

        [Tooltip(" 角度修正 (localEuler)// ")]
        public Vector3 angAdjust = Vector3.zero;

        public JointData body = new JointData();

        float upDownLerp;
        Transform self;
        Vector3 selfForward;
        Vector3 selfRight;
        Vector3 up;

        // reference
        Vector3 angRef;
        Vector3 posRef;

        #region 外观
        // reference
        // 胯外展朝前为正 4 0 15
        // 胯 y z x
        // 背 z y x
        // 头 y z -x
        [System.Serializable]
        public class JointData
        {
            public string name;
            public Transform joint;
        }
        #endregion

        private Vector3 position
        {
            get
            {
                return forward.position;
            }
        }

        ThirdAnimMangerBlend animManBlend;

        public void Initialize(Transform transform)
        {
            self = transform;
            animManBlend = self.GetComponent<ThirdAnimMangerBlend>();
            // Forward is the horizontal direction from the body joint to the forward marker; y is
            // zeroed before normalising so that pitch does not enter it.
            selfForward = position - body.joint.position;
            selfForward.y = 0;
            selfForward.Normalize();

            selfRight = Vector3.Cross(selfForward, Vector3.up);
            selfRight.Normalize();
            // save ref
            angRef = self.eulerAngles - body.joint.transform.eulerAngles;
            posRef = self.position - body.joint.transform.position;
        }

        public void LateUpdate()
        {
            if (animManBlend == null)
            {
                return;
            }
            // While a dying animation plays, the pitch input is zeroed and the joint is left as
            // animated.
            if (animManBlend.CheckIsDieingAnim())
            {
                EulerAngle = Vector3.zero;
                return;
            }
            selfForward = position - body.joint.position;
            selfForward.y = 0;
            selfForward.Normalize();
            selfRight = Vector3.Cross(selfForward, Vector3.up);
            selfRight.Normalize();
            // Maps pitch above 270 to a negative angle; for example, 350 becomes -10, so angles
            // just under 360 act as small tilts instead of near-full turns.
            if (EulerAngle.x > 270)
            {
                EulerAngle.x -= 360;
            }

            // Eases toward the target pitch. At 60 fps the factor is about 0.33 per frame, and at
            // 20 fps or lower it reaches 1 and snaps to the target.
            upDownLerp = Mathf.Lerp(upDownLerp, EulerAngle.x, Time.deltaTime * 20f);

            //find reference
            body.joint.eulerAngles = self.eulerAngles - angRef;

            //adjust angle
            angAdjust.z = Mathf.Min(angAdjust.z, 60f);
            // angAdjust.z has just been capped at 60 degrees. The whole adjustment is added on top
            // of the pinned rotation before the world-space tilt about selfRight by minus the
            // smoothed pitch.
            body.joint.eulerAngles += angAdjust;
            //add body up down
            //			角 = 角 + (上下值 * (向右射线 * -1))
            body.joint.Rotate(selfRight, -1 * upDownLerp, Space.World);
        }

        float Clamp(float val, float limit)
        {
            if (val > limit)
            {
                val = limit;
            }
            else if (val < -limit)
            {
                val = -limit;
            }
            return val;
        }
    }
}
