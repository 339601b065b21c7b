/*
 * Bends the first joint of a body chain each LateUpdate so the upper body pitches with an
 * externally set _EulerAngle.x. Start captures the euler offset between this transform and that
 * joint. Each late update, unless the blend component is missing or CheckIsDieingAnim is true,
 * resets the joint to the transform's angles minus that offset plus angAdjust. It then rotates the
 * joint about a horizontal axis perpendicular to the joint-to-fire-point direction, by a smoothed,
 * clamped pitch.
 */
using UnityEngine;

namespace FPS {

    /// <summary>
    /// Body animations.
    /// </summary>
    public class BodyAnimations : MonoBehaviour
    {

        public Transform firePoint;
        public Transform fixedfire;
         
        public BendingSegment body;
        /// <summary>
        /// Horizontal unit direction from the first joint to the fire point, and its perpendicular;
        /// LateUpdate recomputes both every frame.
        /// </summary>
        private Vector3 selfForward;

        private Vector3 selfRight;
        private Vector3 up;

        /// <summary>
        /// Smoothed pitch carried between frames; it starts at 0 and chases _EulerAngle.x.
        /// </summary>
        private float upDownLerp;
        /// <summary>
        /// Euler offset from the first joint to this transform, captured once in Initialize;
        /// LateUpdate subtracts it to rebuild the joint's base orientation.
        /// </summary>
        private Vector3 angRef = Vector3.zero;
        private Vector3 posRef = Vector3.zero;


        public Vector3 angAdjust = Vector3.zero;

        private Vector3 position
        {
            get
            {
                if (firePoint == null)
                    return fixedfire.position;
                else
                    return firePoint.position;
            }
        }

        private Vector3 eulerAngle;

        public Vector3 _EulerAngle
        {
            get { return this.eulerAngle; }
            set { this.eulerAngle = value; }
        }

        private NewAnimBlend.ThirdAnimMangerBlend animManBlend;

        public void Initialize()
        {
            // If the fire point is straight above or below the joint, flattening gives a zero
            // vector, which Normalize leaves at zero.
            this.selfForward = position - this.body.first.joint.position;
            this.selfForward.y = 0;
            this.selfForward.Normalize();

            this.selfRight = Vector3.Cross(this.selfForward, Vector3.up);
            this.selfRight.Normalize();
            for (int i = 0; i < this.body.joint.Length; i++)
                this.body.joint[i].Initialize();

            angRef = this.transform.eulerAngles - body.first.joint.transform.eulerAngles;
            posRef = this.transform.position - body.first.joint.transform.position;
        }

        private void Awake()
        {
            animManBlend = GetComponent<NewAnimBlend.ThirdAnimMangerBlend>();
        }

        /// <summary>
        /// Runs after every Awake, so body.first.joint and a fire point must be set by then.
        /// </summary>
        private void Start()
        {
            Initialize();
        }

        private void LateUpdate()
        {
            // Without the blend component looked up in Awake, the joint is never posed here.
            if (animManBlend == null)
                return;
            if (animManBlend.CheckIsDieingAnim())
            {
                //禁用上下方向的力量
                _EulerAngle = Vector3.zero;
                return;
            }
            // Like Initialize this reads the position property, so fixedfire is used when
            // firePoint is null.
            this.selfForward = position - body.first.joint.position;
            this.selfForward.y = 0;
            this.selfForward.Normalize();
            this.selfRight = Vector3.Cross(this.selfForward, Vector3.up);
            this.selfRight.Normalize();
            // Wraps angles above 270 into the negative range, e.g. 350 becomes -10; the stored
            // field is written, so the value stays wrapped.
            if (_EulerAngle.x>270)
            {
                this.eulerAngle.x -=360;
            }
            // Exponential smoothing: at 60 fps t is about 0.33 per frame; at 20 fps or lower t
            // reaches 1 and the pitch snaps to the target.
            upDownLerp = Mathf.Lerp(this.upDownLerp, this._EulerAngle.x,Time.deltaTime*20) ;
            // joint0Up is used by the rotation below, so limitUpDown bounds the applied pitch.
            float joint0Up = Clamp(upDownLerp + this.body.first.adjustAngle.x,
                                   this.body.first.limitUpDown);
            // Overwriting the euler angles each frame keeps the Rotate below from piling up across
            // frames.
            body.first.joint.eulerAngles = this.transform.eulerAngles - angRef;
            body.first.joint.eulerAngles += angAdjust;
            //First joint rotate
            this.body.first.joint.Rotate(this.selfRight, (this.body.first.updownDirection ? -1 : 1) * joint0Up);
        }

        private
            //Clamps the val with the -limit value and the +limit value.
            float Clamp(float val, float limit)
        {
            // With limit 30, 45 becomes 30, -50 becomes -30 and 10 is returned unchanged.
            if (val > limit)
                val = limit;
            else if (val < -limit)
                val = -limit;
            return val;
        }

        private Vector3 AroundAxis(Vector3 n, float angle)
        {
            float cos = Mathf.Cos(Mathf.Deg2Rad * angle);
            float sin = Mathf.Sin(Mathf.Deg2Rad * angle);
            float m00 = n.x * n.x * (1 - cos) + cos;
            float m01 = n.x * n.y * (1 - cos) - n.z * sin;
            float m02 = n.x * n.z * (1 - cos) + n.y * sin;
            float m10 = n.x * n.y * (1 - cos) + n.z * sin;
            float m11 = n.y * n.y * (1 - cos) + cos;
            float m12 = n.y * n.z * (1 - cos) - n.z * sin;
            float m20 = n.x * n.z * (1 - cos) - n.y * sin;
            float m21 = n.y * n.z * (1 - cos) + n.x * sin;
            float m22 = n.z * n.z * (1 - cos) + cos;

            return new Vector3(m00 + m01 + m02, m10 + m11 + m12, m20 + m21 + m22);
        }

        /// <summary>
        /// Subtracts root angles plus the current _EulerAngle from the joint's angles, adds
        /// adjustAngle, then clamps; e.g. with limitUpDown 30 an x of 45 becomes 30.
        /// </summary>
        private Vector3 Calculate(JointData data)
        {
            Vector3 eulerAngle = data.rooteuler + this._EulerAngle;
            eulerAngle = data.eulerAngle - eulerAngle;
            eulerAngle += data.adjustAngle;
            eulerAngle.z = Mathf.Clamp(eulerAngle.z, -data.limitLeftRight, data.limitLeftRight);
            eulerAngle.x = Mathf.Clamp(eulerAngle.x, -data.limitUpDown, data.limitUpDown);
            return eulerAngle;
        }

    }
}
