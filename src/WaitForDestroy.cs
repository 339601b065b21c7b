/*
 * Destroys its object lifeTime seconds after Awake; later changes to lifeTime have no effect.
 */
using UnityEngine;

public class WaitForDestroy : MonoBehaviour
{
	public float lifeTime = 1;
	void Awake () 
	{
		Destroy(this.gameObject, lifeTime);
	}
}
