/*
 * Camera animation component: Awake broadcasts GUIDE_SCENCE_CAMERA_CHANGE with false, and Ending
 * broadcasts it with true, then asks for the camera animation to be destroyed and ends the guide
 * step.
 */
using Broadcast;
using UnityEngine;

namespace Guide.Camera
{
    public class GuideCamera : MonoBehaviour
    {
        void Awake()
        {

            BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_SCENCE_CAMERA_CHANGE.ToString(), false);
        }

        public void Playering()
        {

        }

        public void Ending()
        {
            BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_SCENCE_CAMERA_CHANGE.ToString(), true);
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_DESTROY_CAMERA_ANIMATION.ToString());

            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
        }
    }
}
