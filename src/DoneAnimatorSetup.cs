using UnityEngine;

/// <summary>
/// Sends speed and turn rate to the Animator. Call it once per frame, because the damping uses
/// Time.deltaTime.
/// </summary>
public class DoneAnimatorSetup
{
    Animator anim;												// Private reference to Done_Character's animator component.
    DoneHashIDs hash;
    
    public float speedDampTime = 0.1f;							// The damping for the speed parameter.
    public float angularSpeedDampTime = 0.7f;					// The damping for the angular speed parameter.
    public float angleResponseTime = 0.6f;						// The response time for turning an angle into angularSpeed.

    public DoneAnimatorSetup(Animator animator, DoneHashIDs hashIDs)
    {
        anim = animator;										// Reference to Done_Character's animator.
        hash = hashIDs;											// Reference to the Done_HashIDs.
    }

    public void Setup(float speed, float angle)
    {
        // Turns an angle into a rate. With a response time of 0.6, an angle of 1.2 gives 2.0.
        float angularSpeed = angle / angleResponseTime;			// Calculate the angular speed using the angle and the response time.

        // The damped overload moves the parameter toward the target over about the damp time
        // instead of jumping to it.
        anim.SetFloat(hash.speedFloat, speed, speedDampTime, Time.deltaTime);					// Set the Animator's speed parameter.
        anim.SetFloat(hash.angularSpeedFloat, angularSpeed, angularSpeedDampTime, Time.deltaTime);	// Set the Animator's angularSpeed parameter.
    }
    
}
