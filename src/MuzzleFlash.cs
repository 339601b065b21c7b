/*
 * Base muzzle effect. Show makes sure this object and the muzzle are active, resets the timer and
 * replays the muzzle's child particle systems. Disabling the component deactivates the muzzle
 * again.
 */
using System;
using UnityEngine;


public class MuzzleFlash : MonoBehaviour
{
	public GameObject muzzle;

	[NonSerialized]
	public GameObject self;

	/// <summary>
	/// Found on the first Show and cached, so children added later are not picked up.
	/// </summary>
	private ParticleSystem[] particle;

	protected float timing = 0;

	public float duration = 0.1f;


	void OnDisable()
	{
		muzzle.SetActive(false);
	}

	public virtual void Show(Transform target,int formID)
	{
		// Without an assigned muzzle, the component's own object serves as one.
		if (muzzle == null)
		{
			muzzle = gameObject;
		}
		if (self == null)
		{
			self = gameObject;
		}
		timing = 0;
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		if (!muzzle.activeSelf)
		{
			muzzle.SetActive(true);
		}
		if (particle == null)
		{
			particle = muzzle.GetComponentsInChildren<ParticleSystem>();
		}
		for (int i = 0; i < particle.Length; i++)
		{
			if (particle [i] != null)
			{
				particle [i].Play();
			}
		}
	}
}
