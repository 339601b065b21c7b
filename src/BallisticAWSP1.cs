/*
 * Activates the muzzle with zeroed local rotation, resets the timer and plays each particle system
 * listed in this class's own array.
 */
using UnityEngine;

public class BallisticAWSP1 : MuzzleFlash {
	public ParticleSystem[] particle;
	public override void Show (Transform target, int formID)
	{
		if(muzzle == null){
			muzzle = this.gameObject;
		}
		timing = 0;
		muzzle.SetActive(true);
		muzzle.transform.localEulerAngles = new Vector3(0,0,0);
		foreach (ParticleSystem par in particle)
		{
			par.Play();
		}
	}
}
