/*
 * Each frame, casts a physics ray from the UI camera through the screen position of centerPoint.
 * When the first collider hit is on the "UI" layer, its GameObject is passed to OnRayCastHit, if
 * that callback is set.
 */
using UnityEngine;
using CSUI.Core;
public class CenterOnRay : MonoBehaviour
{
    public delegate void OnRayCast(GameObject hitInfo);
    public OnRayCast OnRayCastHit;
    [HideInInspector]
    public Vector3 centerPoint;
    private GameObject obj;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // centerPoint is a world position, so it is projected to screen space and then turned back
        // into a camera ray through that pixel.
        Ray ray = UIManager.GetInstance().UICamera.ScreenPointToRay(UIManager.GetInstance().UICamera.WorldToScreenPoint(centerPoint));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("UI"))
            {
                if (OnRayCastHit != null)
                {
                    OnRayCastHit(hit.collider.gameObject);
                }
            }
        }
    }
}
