/*
 * Keeps a shadow transform on the surface below this object by casting down 50 units from one unit
 * above it against mask, raising the hit point by 0.01.
 */
using UnityEngine;

public class RaycastShodow : MonoBehaviour
{
    private Transform self;
    private RaycastHit hit;

    public Transform shodow;
    public LayerMask mask = 256;

    void Start()
    {
        self = transform;
    }

    void Update()
    {
        if (Physics.Raycast(self.position + Vector3.up, Vector3.up * -1, out hit, 50,mask.value))
        {
            shodow.position = hit.point + Vector3.up * 0.01f;
        }
    }
}
