/*
 * Turns player input into a Vector3 that is passed to onTouchBegan, using one of two modes chosen
 * by model. DELTA sends the normalized drag direction of the first touch. POINT sends the world
 * point that a ray from the camera through the mouse hits within 100 units, on a left-button
 * press.
 */
using UnityEngine;

public class InputRayHit : MonoBehaviour
{
    //就是一个鼠标射线模块啦
    //用于获得鼠标射线的目标
    public enum Model
    {
        DELTA,
        POINT,
    }

    private RaycastHit hit;

    public Model model;
    public Camera camera;
    public Callback<Vector3> onTouchBegan;


    void Update()
    {
        if (this.model == Model.DELTA)
        {
            Vector3 rudder = Vector3.zero;
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    rudder = Input.GetTouch(0).deltaPosition;
                    rudder.Normalize();
                }
            }

            // In DELTA mode this fires every frame, so listeners get Vector3.zero whenever touch 0
            // is missing or not moving.
            if ((this.onTouchBegan != null))
            {
                this.onTouchBegan(rudder);
            }
        }
        else if (this.model == Model.POINT)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (this.camera == null)
                {
                    this.camera = Camera.main;
                }
                Ray r = this.camera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(r, out hit, 100f))
                {
                    if ((this.onTouchBegan != null))
                    {
                        this.onTouchBegan(hit.point);
                    }
                }
            }
        }
    }
}
