/*
 * Places a camera on an orbit around mTargetPos. Each frame it turns the stored pitch and yaw into
 * a rotation and puts the camera follow.distance behind the target along it. If anything on the
 * watch-view layer lies between, the camera is pulled in front of it. Movement is smoothed by
 * per-second rates, unless Immediate asks for a one-frame snap, which the pause setter arms. Touch
 * callbacks and ForceLook do nothing in this class.
 */
using UnityEngine;

namespace Fighting
{
    /// <summary>
    /// With this attribute Update also moves the camera while editing, not only in play mode.
    /// </summary>
    [ExecuteInEditMode]
    public class WatchView : TouchInput
    {
        private bool mPause = false;

        public Camera roleCamera;

        public Transform defaultWatch;
        public TouchLookAt.Follow follow;
        public Vector3 mTargetPos;
        public Vector3 mDefaultWatch;


        public EWatchStyle _Style
        {
            get { return style; }
            set { style = value; } 
        }

        public FightPlayerData _CurWatchTarget
        {
            get { return curWatchTarget; }
            set { curWatchTarget = value; }
        }

        private int playerid = -1;
        

        [System.NonSerialized]public bool Immediate;//是否立即改变位置
        public float erpPos = 5;//位置插值
        public float erpAng = 20;//旋转插值

        private int index;
        private Transform self;

        private Vector3 defaultRotation = new Vector3(0,0,0);
        private Transform mTarget;
        private RaycastHit hit;

        private EWatchStyle style;
        private FightPlayerData curWatchTarget;

        public Vector3 changeRotation = new Vector3();

        protected virtual void Awake()
        {
            self = transform;
        }

        public Vector3 targetPos
        {
            get
            {
                // Falls back to mDefaultWatch when no defaultWatch transform is assigned; Update
                // reads mTargetPos directly and does not go through this getter.
                return defaultWatch == null ? mDefaultWatch : mTargetPos;
            }
            set
            {
                if (mTargetPos != value)
                {
                    mTargetPos = value;
                }
            }
        }

        protected override void Update()
        {
            float delta = Time.deltaTime;

            if (pause)
            {
                return;
            }

            Quaternion rota = Quaternion.Euler(defaultRotation);
            // Assigning eulerAngles replaces the rotation built from defaultRotation, so the
            // result is just Euler(changeRotation).
            rota.eulerAngles = changeRotation;

            Vector3 tarPos = mTargetPos;


            var ldir = (rota * Vector3.forward * -follow.distance + tarPos);
            Vector3 dir = (ldir - tarPos).normalized;

            // The ray runs from the target toward the wanted camera spot; on a hit the camera
            // moves back 0.01 toward the target, so it sits just in front of the surface.
            if (Physics.Raycast(tarPos, dir, out hit, follow.distance, FightLayer.LAYER_WATCHVIEW_NOR))
            {
                ldir = hit.point - dir * 0.01f;
            }


            if (Immediate)
            {
                // Cleared here so the snap lasts one frame only; later frames interpolate again.
                Immediate = false;
                self.rotation = rota;
                self.position = ldir;
            }
            else
            {
                // The factor is rate times frame time, e.g. erpAng 20 at 60 fps turns about a
                // third of the remaining angle per frame; a long frame can push it past 1, where
                // Slerp clamps.
                self.rotation = Quaternion.Slerp(self.rotation, rota, delta * erpAng);

                self.position = Vector3.Slerp(self.position, ldir, delta * erpPos);
            }
        }

        /// <summary>
        /// Horizontal drag turns yaw and inverted vertical drag turns pitch, clamped to ±10
        /// degrees; e.g. changeRotation (8, 30, 0) plus rotation (4, -5) gives pitch 8+5=13,
        /// clamped to 10, and yaw 34.
        /// </summary>
        public void SetChangeRotation(Vector2 rotation)
        {
            float x = rotation.x;
            float y = rotation.y * -1;

            Vector3 vals = new Vector3(changeRotation.x + y,  changeRotation.y + x, changeRotation.z);
            changeRotation = new Vector3(Mathf.Clamp(vals.x, -10f, 10f), vals.y, vals.z); 
        }

        public virtual bool pause
        {
            get
            {
                return mPause;
            }
            set
            {
                // roleCamera must be assigned before pause is set. Immediate becomes true on
                // unpause, so the first frame after a pause snaps instead of sliding from the old
                // spot.
                roleCamera.enabled = !value;
                Immediate = !value;
                mPause = value;

                if (value)
                {
                    // Pausing resets style to None and the watch target to null; they stay so
                    // until set again.
                    _Style = EWatchStyle.None;
                    _CurWatchTarget = null;
                }
            }
        }

        public virtual void ForceLook(int ownerid, float time, EWatchStyle style)
        {
        }

        public virtual void ForceLook(int ownerid, float time, float delay, EWatchStyle style)
        {
        }

        #region ToCache

        protected override void OnTouchBegan(int id, Mobile.Touch.Finger touch)
        {
        }

        protected override void OnTouchMoved(int id, Mobile.Touch.Finger touch)
        {
     
        }

        protected override void OnTouchEnded(int id, Mobile.Touch.Finger touch)
        {

        }

        protected override void OnTouchStationary(int id, Mobile.Touch.Finger touch)
        {

        }
        #endregion

    }
}
