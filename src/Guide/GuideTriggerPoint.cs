/*
 * Two trigger components end the current guide stage when a collider enters, ignoring objects on
 * layer 5. Each disables its own collider first, so it fires once. The box version checks the
 * advanced guide scene before the plain one, sending GUIDE_PART_END or GUIDE_STEP_END. The sphere
 * version checks in the opposite order, which matters only if both scene checks are true.
 */
using UnityEngine;

namespace Guide
{
    public class GuideTriggerPoint : MonoBehaviour
    {
        public BoxCollider box;
        void OnTriggerEnter(Collider other)
        {
            if (other.transform.gameObject.layer == 5)
            {
                return;
            }
            box.enabled = false;
            if (GuideManager.Inst.IsAdvancedGuideScene())
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
            }
            else if (GuideManager.Inst.IsGuideScene())
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
            }
        }
    }

    public class GuideTriggerPointSphere : MonoBehaviour
    {
        public SphereCollider box;
        void OnTriggerEnter(Collider other)
        {
            if (other.transform.gameObject.layer == 5)
            {
                return;
            }
            box.enabled = false;
            if (GuideManager.Inst.IsGuideScene())
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
            }
            else if (GuideManager.Inst.IsAdvancedGuideScene())
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
            }
        }
    }
}
