/*
 * Each frame rotates this icon about Y so that its forward points from mTarget toward itself.
 * Within 8 units it scales by (0.1125*d + 0.1)*0.8; farther away it scales by 0.8. Example: d=0
 * gives 0.08, and d=8 gives 0.8, which matches the far value.
 */
using UnityEngine;

public class LeaderIconLogic : MonoBehaviour
{
    public GameObject mTarget;
    private Quaternion rotation;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (mTarget != null)
        {
            Vector3 veca = transform.position - mTarget.transform.position;
            rotation = Quaternion.LookRotation(veca);
            transform.eulerAngles = new Vector3(0, rotation.eulerAngles.y, 0);


            float mdis = Vector3.Distance(transform.position, mTarget.transform.position);

            if (mdis <= 8f)
            {
                Vector3 veb = Vector3.one * (0.1125f * mdis + 0.1f) * 0.8f;
                transform.localScale = veb;
            }
            else
                transform.localScale = (Vector3.one * 0.8F);
        }
    }

}
