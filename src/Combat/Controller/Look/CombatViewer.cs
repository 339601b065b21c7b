/*
 * Places an observer camera behind a target from a given rotation and distance, pulling it in when
 * a physics ray from the target hits something. SetObCameraState records the view type and enables
 * the camera only for types other than None and First, and OnUpdate returns early for those same
 * types. Each update caches the camera transform and its parent, picks the view parameters, and
 * computes a position in the parent's local space or in world space according to space. The hit is
 * passed back to the caller through the ref argument.
 */
using UnityEngine;
using Combat.Enum;
using Combat.Controller;

namespace Combat.Controller.Look
{
    [System.Serializable]
    public class CombatViewer
    {
        [System.Serializable]
        public class ViewParameter
        {
            /// <summary>
            /// A distance of 0 puts the camera at the target itself, with no height offset.
            /// </summary>
            public float distance;
            public float height;
            public LayerMask mask;
        }

        [SerializeField]
        ViewerType type;
        Transform self;
        LayerMask mask;
        Transform root;
        ViewParameter current;
        public Transform target;
        [SerializeField]
        public Camera camera;
        public ViewerSpace space;
        public ViewParameter first = new ViewParameter();
        public ViewParameter third = new ViewParameter();

        /// <summary>
        /// Smoothing rate for local-space third-person moves; delta × 40 is about 0.67 at 60 fps.
        /// </summary>
        [SerializeField]
        private float erpAng = 40;

        public void SetObCameraState(ViewerType type)
        {
            this.type = type;

            if (camera == null)
                return;

            if (type == ViewerType.None || type == ViewerType.First)
            {
                if (camera.enabled)
                {
                    camera.enabled = false;
                }
            }
            else
            {
                camera.enabled = true;
            }
        }

        public void OnUpdate(Quaternion rotation, ref RaycastHit hit)
        {
            if (type == ViewerType.None || type == ViewerType.First)
                return;

            // Transforms are cached on first use; the parent is needed for local-space conversion.
            if (self == null && camera != null)
                self = camera.transform;

            if (root == null && self != null)
                root = self.parent;

            float delta = Time.deltaTime;

            if (type == ViewerType.First)
                current = first;
            else
                current = third;

            camera.cullingMask = 0x08CF0501;

            if (current == null)
                return;

            Vector3 wp = space == ViewerSpace.Self ? GetLocalToWorldPosition(current, ref rotation, ref hit) : GetWorldPosition(current, ref rotation, ref hit);

			if (space == ViewerSpace.Self)
            {
                if(type == ViewerType.First)
                {
                    self.localPosition = wp;

                    if(CombatViewerManager.Instance.ViewType != ViewerType.First)
                        self.localRotation = rotation;
                    else
                        self.localRotation = root.GetComponent<FightController>().look.root.localRotation;
                }
                else
                {
                    self.localRotation = Quaternion.Slerp(self.localRotation, rotation, delta * erpAng);
                    self.localPosition = Vector3.Slerp(self.localPosition, wp, delta * erpAng);
                }
                    
            }
            else
            {
                if (type != ViewerType.First)
                {
                    if(CombatViewerManager.Instance.ViewType != ViewerType.First)
                        self.rotation = rotation;

                    self.position = wp;
                }

            }
        }

        /// <summary>
        /// The position is built in the parent's local space and converted to world only for the
        /// ray; with no parent the local point is used as world. The ray runs from the target
        /// toward that point for distance + 0.1. On a hit the camera sits 80% of the way to it plus
        /// height: with distance 4 and a hit at 2, 1.6 from the target.
        /// </summary>
        protected virtual Vector3 GetLocalToWorldPosition(ViewParameter param, ref Quaternion rotation, ref RaycastHit hit)
        {
            Vector3 wp = Vector3.zero;

            if (param.distance == 0)
            {
                wp = target.localPosition;
            }
            else
            {
                wp = rotation * Vector3.forward * (-param.distance) + target.localPosition + Vector3.up * param.height;
            }

            Vector3 fix = root == null ? wp :  root.TransformPoint(wp);
            Vector3 p = (fix - target.position).normalized;
            if (Physics.Raycast (target.position, p, out (hit), param.distance + 0.1f, param.mask))
			{
                Vector3 hitPoint = root.InverseTransformPoint(hit.point);
				wp = ( hitPoint - target.localPosition ) * 0.8f + target.localPosition + Vector3.up * param.height;
			}

            return wp;
        }

        /// <summary>
        /// Same as the local version but entirely in world space, so no parent is needed.
        /// </summary>
        protected virtual Vector3 GetWorldPosition(ViewParameter param, ref Quaternion rotation, ref RaycastHit hit)
        {
            Vector3 wp = Vector3.zero;

            if (param.distance == 0)
            {
                wp = target.position;
            }
            else
            {
                wp = rotation * Vector3.forward * (-param.distance) + target.position + Vector3.up * param.height;
            }

			Vector3 p = (wp - target.position).normalized;
			if (Physics.Raycast (target.position, p, out (hit), param.distance + 0.1f, param.mask))
			{
				wp = ( hit.point - target.position ) * 0.8f + target.position + Vector3.up * param.height;
			}

            return wp;
        }

    }
}
