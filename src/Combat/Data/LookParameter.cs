/*
 * Serializable set of cameras, masks and view settings used to cast rays from the scene camera
 * into the world. Raycast starts from a screen point and RaycastWorld from the camera position
 * toward a world point. Both store the ray direction in viewDir and the result in hit, and both
 * test only the layers in sceneMask.
 */
using System;
using UnityEngine;
using Fighting;

namespace Combat.Data
{
    [Serializable]
    public class LookParameter
    {
        public Transform root;
        public Camera scenecamera;
        public Camera wponcamera;

        /// <summary>
        /// 有些时候命中场景的时候，是不想管其他层级上的物体
        /// </summary>
        public LayerMask sceneMask;
        /// <summary>
        /// LookMask, hit and viewDir are NonSerialized. They hold runtime values only and are not
        /// saved with the object.
        /// </summary>
        [NonSerialized]
        public LayerMask LookMask;

        public float minFOV = 25f;
        public float maxFOV = 60f;

        [NonSerialized]
        public RaycastHit hit;
        [NonSerialized]
        public Vector3 viewDir;
        public bool began;

        public float height = 1.7f;
        public float distance = 1f;

        public LookParameter() { }

        public void Init()
        {
        }

        public bool Raycast(Vector3 screen, float range)
        {
            Ray ray = scenecamera.ScreenPointToRay(screen);
            viewDir = ray.direction;
            // hit is meaningful only when this returns true. range is a distance in world units
            // along the ray.
            return Physics.Raycast(ray, out hit, range, sceneMask);
        }

        public bool RaycastWorld(Vector3 worldPos, float range)
        {
            // Ray normalizes its direction, so viewDir is a unit vector even though worldPos minus
            // the camera position usually is not.
            Ray ray = new Ray(scenecamera.transform.position, worldPos - scenecamera.transform.position);
            viewDir = ray.direction;
            return Physics.Raycast(ray, out hit, range, sceneMask);
        }
    }
}
