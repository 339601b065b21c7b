/*
 * Moves a CharacterController along a ladder once Ladder latches it: each physics step applies
 * vertical input along the climb vector and horizontal input sideways, and the player leaves the
 * ladder on Space or when nothing lies ahead. OnLadder and OffLadder messages tell other
 * components on this object when climbing starts and stops; OffLadder carries the last movement.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class LadderPlayer : MonoBehaviour {

	public	float	climbSpeed									= 6.0f;
	public	float	climbDownThreshold							= -0.4f;		//Works off "forward" signed y.
	
	private Ladder 	currentLadder;
	private bool	latchedToLadder								= false;
	private bool	inLandingPad								= false;
	private Vector3	climbDirection								= Vector3.zero;
	private Vector3 lateralMove									= Vector3.zero;
	private Vector3 ladderMovement								= Vector3.zero;
	private GameObject mainCamera;
	private	CharacterController controller;
	private	bool trigger										= false;

	void Start () {
		mainCamera = Camera.main.gameObject;
		controller = GetComponent<CharacterController>();
	}

	public void LatchLadder ( Ladder latchedLadder ){
		currentLadder = latchedLadder;
		latchedToLadder = true;
		climbDirection = currentLadder.ClimbDirection();
		// RequireReceiver logs an error if no component on this object handles OnLadder.
		this.gameObject.SendMessage("OnLadder", null, SendMessageOptions.RequireReceiver);
		trigger = true;
	}

	void UnlatchLadder () {
		latchedToLadder = false;
		currentLadder = null;
		trigger = false;
		this.gameObject.SendMessage("OffLadder", ladderMovement, SendMessageOptions.RequireReceiver);
	}

	void FixedUpdate (){
		if ( !latchedToLadder )
			return;

		if(trigger)
		{
			RaycastCheck();
		}

		// Space unlatches, but the rest of this step still moves the player.
		if ( Input.GetKey (KeyCode.Space ) )
			UnlatchLadder();

		Vector3 vertical = climbDirection.normalized;
		vertical *= Input.GetAxis ( "Vertical" );
		// Looking below the threshold flips the input; for example, a camera forward.y of -0.6
		// makes pressing forward climb down.
		vertical *= (mainCamera.transform.forward.y > climbDownThreshold ? 1 : -1 );

        if ( inLandingPad )
			lateralMove = new Vector3 ( Input.GetAxis ( "Horizontal" ), 0, Input.GetAxis ( "Vertical" ) );
		else
			lateralMove = new Vector3 ( Input.GetAxis ( "Horizontal" ), 0, 0 );
		lateralMove = transform.TransformDirection ( lateralMove );

		ladderMovement = vertical + lateralMove;
		

		controller.Move( ladderMovement * climbSpeed * Time.deltaTime );
	}


	void RaycastCheck()
	{
		Vector3 cc1;
		Vector3 cc2;
		cc1 = transform.position + controller.center + Vector3.up * (-controller.height * 0.5f);
		cc2 = cc1 + Vector3.up * controller.height;
		RaycastHit hitinfo;
		// Casts the controller's capsule forward by one radius; no hit means nothing to climb, so
		// it unlatches.
		if (!Physics.CapsuleCast(cc1, cc2, controller.radius, transform.forward, out hitinfo, controller.radius))
		{
			UnlatchLadder();
		}
	}
}
