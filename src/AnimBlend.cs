/*
 * Turns keyboard and mouse input into animation state for the player object. Start gets the
 * player's ThirdAnimatorManager and seeds one AnimDataThirdBlend, and Update changes that same
 * object from input and hands it to OnAnimationDataChangeBlend every frame, even when nothing
 * changed. Fire, hit and reload skip the data object and go straight to SetUpperAnimState.
 */
using UnityEngine;
using NewAnimBlend;

public class AnimBlend : MonoBehaviour {

	public GameObject player;

	private ThirdAnimatorManager tab;

	/// <summary>
	/// One instance reused every frame, so a field not set this frame keeps its last value: dir
	/// stays after the keys are released, and isDie is never reset once K is pressed.
	/// </summary>
	private AnimDataThirdBlend animData = new AnimDataThirdBlend();

	private bool isCourching = false;

	/// <summary>
	/// Only x changes, by 2 per frame while an arrow is held, and it is unbounded; holding Up for
	/// 10 frames gives x = -20.
	/// </summary>
	Vector3 lookat = Vector3.zero;

	// Use this for initialization
	void Start () {
		tab = player.GetComponent<ThirdAnimatorManager> ();
		animData.standType = EStandType.Stand;
		animData.walkType = EWalkType.Idle;
		animData.weaponType = EWeaponsType.ShortGun;
		animData.upperState = EUpperState.Idle;
		animData.dir = EDir.Forward;
		animData.isDie = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.K)){
            animData.isDie = true;
        }

        // At most one upper action per frame, and the mouse click wins over T and R.
        if(Input.GetMouseButtonDown(0)){
            tab.SetUpperAnimState(EUpperState.Fire);
        }
        else if(Input.GetKeyDown(KeyCode.T)){
            tab.SetUpperAnimState(EUpperState.Hited);
        }
        else if(Input.GetKeyDown(KeyCode.R)){
            tab.SetUpperAnimState(EUpperState.Reload);
        }
				
		// A, D, W, S are checked in that order, so with A and W both held the direction is Left.
		if(Input.GetKey(KeyCode.A)){
			animData.walkType = EWalkType.Walk;
			animData.dir = EDir.Left;
		}else if (Input.GetKey (KeyCode.D)) {
			animData.walkType = EWalkType.Walk;
			animData.dir = EDir.Right;
		}else if (Input.GetKey (KeyCode.W)) {
			animData.walkType = EWalkType.Walk;
			animData.dir = EDir.Forward;
		}else if (Input.GetKey (KeyCode.S)) {
			animData.walkType = EWalkType.Walk;
			animData.dir = EDir.Back;
		}else{
			animData.walkType = EWalkType.Idle;
		}
		
		
		// Jump comes after the movement block, so it wins only on the press frame; the next
		// frame's movement block overwrites it.
		if (Input.GetKeyDown (KeyCode.Space)) {
			animData.walkType = EWalkType.Jump;
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha1)){
			animData.weaponType = EWeaponsType.ShortGun;
		}else if(Input.GetKeyDown(KeyCode.Alpha2)){
			animData.weaponType = EWeaponsType.LongGun;
		}else if(Input.GetKeyDown(KeyCode.Alpha3)){
			animData.weaponType = EWeaponsType.Knife;
		}else if(Input.GetKeyDown(KeyCode.Alpha4)){
			animData.weaponType = EWeaponsType.Bomb;
		}else if(Input.GetKeyDown(KeyCode.Alpha5)){
			animData.weaponType = EWeaponsType.RPG;
		}else if(Input.GetKeyDown(KeyCode.Alpha6)){
			animData.weaponType = EWeaponsType.C4;
		}
		
		
		if(Input.GetKeyDown(KeyCode.LeftControl)){
			if(isCourching){
				animData.standType = EStandType.Stand;
				isCourching = false;
			}else{
				animData.standType = EStandType.Crouch;
				isCourching = true;
			}
		}
		
		if(Input.GetKey(KeyCode.UpArrow)){
			lookat.x -= 2f;
			animData.lookAt = lookat;
		}
		else if(Input.GetKey(KeyCode.DownArrow)){
			lookat.x += 2f;
			animData.lookAt = lookat;
		}
		
		//动作数据状态改变时
		tab.OnAnimationDataChangeBlend (animData);
	}
}
