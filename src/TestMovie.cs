using UnityEngine;

/// <summary>
/// Keeps the next Animator off until PlayNextAnimation turns it on.
/// </summary>
public class TestMovie : MonoBehaviour {
    public Animator NextAnimator;
	// Use this for initialization
	void Start () {
        NextAnimator.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayNextAnimation()
    {
        NextAnimator.enabled = true;
    }
}
