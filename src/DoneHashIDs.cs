// The project's ids of the Animator parameters a walking AI sets.
using UnityEngine;

public class DoneHashIDs : MonoBehaviour
{
    public int speedFloat = Animator.StringToHash("Speed");
    public int angularSpeedFloat = Animator.StringToHash("AngularSpeed");
}
