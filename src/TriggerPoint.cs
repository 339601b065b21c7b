/*
 * Ends the guide step when any collider not on layer 5 enters, then removes this component so it
 * fires once.
 */
using UnityEngine;
using Guide;

public class TriggerPoint : MonoBehaviour 
{
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.gameObject.layer == 5)
        {
            return;
        }
        GuideManager.Inst.RunStepEnd();
        Destroy(this);
    }
}
