/*
 * Ladder volume: at start it takes its climb vector from the bottom and top markers, and when a
 * Player-tagged root enters the trigger, it latches that root's LadderPlayer.
 */
using UnityEngine;

public class Ladder : MonoBehaviour {
	public GameObject ladderBottom;
	public GameObject ladderTop;
	private Vector3 climbDirection					= Vector3.zero;
	
	void  Start () {
		climbDirection = ladderTop.transform.position - ladderBottom.transform.position;
	}

	public Vector3 ClimbDirection () {
		return climbDirection;
	}

	void OnTriggerEnter ( Collider other  ){
		if ( other.transform.root.tag == "Player" ){
			LadderPlayer player = other.transform.root.GetComponent<LadderPlayer>();
			player.LatchLadder(this);
		}
	}
}
