/*
 * Marks a trigger zone that broadcasts ENTER_OUTTIPREGION, passing the controller and this point,
 * when the controller whose ID matches CombatTool.first enters it or stays in it while the point
 * is open. Both trigger callbacks share one timestamp, so together they send at most one broadcast
 * per half second. SetState recolors the particles and the gradient material for the open or
 * closed state. It then switches the particle objects off and turns them back on one frame later.
 */
using UnityEngine;
using System.Collections;
using Combat.Controller;
using Combat;

[RequireComponent(typeof(BoxCollider))]
public class BKOOutPoint : MonoBehaviour {

	public int pointID;
	public Color colorOpen;
	public Color colorClose;
	public ParticleSystem[] particles;
	public Material matGrad;

	/// <summary>
	/// Time of the last broadcast, shared by enter and stay so the 0.5 second gap in
	/// triggerTimeInter counts across both.
	/// </summary>
	float lastTrigerTime = 0;
	float triggerTimeInter = 0.5f;
	bool mIsOpen = false;
	/// <summary>
	/// Points start in the open state.
	/// </summary>
	void Start()
	{
		SetState(true);
	}

	public void OnTriggerEnter( Collider other )
	{
		BasicController bc = 
			BasicController.Get(other.transform);
		if(bc == null)  return;
		if(CombatTool.first != null 
            && bc.ID == CombatTool.first.ID 
            && Time.time - lastTrigerTime > triggerTimeInter)
		{
			lastTrigerTime = Time.time;
			EventNotify.Broadcastmsg(
				ECommand.ENTER_OUTTIPREGION,bc,this);
		}
	}

	/// <summary>
	/// Unlike OnTriggerEnter, this repeats only while the point is open; a controller standing
	/// inside gets a new broadcast each time more than 0.5 s has passed since the last one.
	/// </summary>
	public void OnTriggerStay( Collider other )
	{
		if(mIsOpen)
		{
			BasicController bc = 
				BasicController.Get(other.transform);
			if(bc == null)  return;
			if(CombatTool.first != null 
                && bc.ID == CombatTool.first.ID 
                && Time.time - lastTrigerTime > triggerTimeInter )
			{
				lastTrigerTime = Time.time;
				EventNotify.Broadcastmsg(
					ECommand.ENTER_OUTTIPREGION,bc,this);
			}
		}
	}

	public void SetState( bool isOpen )
	{
		mIsOpen = isOpen;
		for(int i = 0; i < particles.Length; i++)
		{
			// Keeps each system's current start alpha so that only the hue follows the state.
			float a = particles[i].startColor.a;
			Color color = isOpen ? colorOpen : colorClose;
			color.a = a;
			particles[i].startColor = color;
		}
		ReEmsiParticle(particles);
		matGrad.SetColor("_Color01", isOpen ? colorOpen : colorClose);
		matGrad.SetColor("_Color02", isOpen ? colorOpen : colorClose);
	}

	void ReEmsiParticle( ParticleSystem[] particles )
	{
		// Every particle object is switched off now, and CoReEnsiPart switches them back on across
		// a frame boundary.
		for(int j = 0; j < particles.Length; j++)
			particles[j].gameObject.SetActive(false);
		StartCoroutine(CoReEnsiPart(particles));
	}
	
	IEnumerator CoReEnsiPart( ParticleSystem[] particles )
	{
		// Waits one frame before reactivating.
		yield return 0;
		for (int i = 0; i < particles.Length; i++) {
			particles[i].gameObject.SetActive(true);
		}
	}
}
