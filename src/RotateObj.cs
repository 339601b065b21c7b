/*
 * Once StartRotate is called, spins its object around a fixed axis by a fixed step every frame.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour
{
    public Vector3 axis;
    public float speed;
    Transform tfThis;
		
    private bool enablerotate = false;
        
    void Start()
    {
        tfThis = transform;
        // Start overwrites any inspector values with axis (1,1,1) and 10 degrees per frame, so the
        // spin rate depends on frame rate.
        axis = new Vector3(1, 1, 1);
        speed = 10;
    }
    void Update()
    {		
        if (enablerotate)
        {
            tfThis.Rotate(axis, speed);
        }
    }
    public void StartRotate()
    {
        enablerotate = true;
    }
}
