// The project's spawn point of a battle room: where and facing which way a player appears.
using UnityEngine;

namespace NewRoom
{
    public class SwapPoint
    {
        public Vector3 point;
        public Quaternion rotation;

        /// <summary>
        /// Takes the place's position and rotation as they are now.
        /// </summary>
        public SwapPoint(Transform place)
        {
            point = place.position;
            rotation = place.rotation;
        }
    }
}
