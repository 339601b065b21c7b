/*
 * Each frame, logs "Idle" at error level while layer 0 of the attached Animator is in the state
 * named Base Layer.Idle.
 */
using UnityEngine;

public class AnimatorTest : MonoBehaviour 
{

    Animator _animator;

	void Start () 
    {
        _animator = GetComponent<Animator>();
	}
    void Update()
    {
        if (_animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
        {
            Debug.LogError("Idle");
        }
    }
}
