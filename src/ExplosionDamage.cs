/*
 * Applies an explosion once, from Start: every collider overlapping the blast sphere is measured.
 * When the blast is not flagged remote, recognised targets get an ApplyDamageThrow message
 * carrying the weapon data and their distance. A legacy particle emitter, if present, bursts for
 * half a second, and the object destroys itself after explosionTimeout.
 */
using UnityEngine;
using System.Collections;

public class ExplosionDamage : MonoBehaviour {
    public float explosionRadius =5;
	public float explosionPower = 10;
    public float explosionDamage =100;
    public float explosionTimeout = 2;
    public float range=100;
	
    GameObject player1;
    [HideInInspector]
    public bool isRemote=false;
    
    public int damage;
    public int weaponBaseID;
    public int addBoom;
    // Start is called before the first frame update
    IEnumerator Start () {
        Vector3 explosionPosition = transform.position; 
        Collider[] colliders = Physics.OverlapSphere (explosionPosition, explosionRadius );					
        foreach (Collider hit in colliders) {
            // Measures to the nearest point on the collider's bounds, so a collider that contains
            // the centre gets distance 0.
            Vector3 closestPoint = hit.ClosestPointOnBounds (explosionPosition); 
            float distance = Vector3.Distance (closestPoint, explosionPosition); 
            // The hit points we apply fall decrease with distance from the hit point
            float hitPoints =1.0f- Mathf.Clamp01 (distance / explosionRadius );
			hitPoints*=explosionDamage;
			if(!isRemote){
				string hitName = hit.name;
				int index = hitName.IndexOf("ExplodeTarget");
				//不只是Explode target建议加上!=-1
				if(index != -1 || hit.name == "Bip01 Spine2" || hit.name== "zombie_heavy_zombi_Host_o" || hit.name== "10004_zombie_yongman" ||
                hit.name== "10005_zombie_nurse" || hit.name== "Bip001 Spine2")
				{
					// DontRequireReceiver lets the message pass silently to objects that have no
					// handler.
					hit.SendMessage ("ApplyDamageThrow", toArray(distance),SendMessageOptions.DontRequireReceiver); 
                }				
			}				             
		}

		if(particleEmitter)
        {
            particleEmitter.emit = true;
            yield return new WaitForSeconds( 0.5f );
            particleEmitter.emit = false;
        }
        // destroy the rocket after 2 seconds
		Destroy(gameObject, explosionTimeout ); 
    }

    /// <summary>
    /// Packs the fields into floats in a fixed order: damage, weaponBaseID, addBoom, range, then
    /// distance.
    /// </summary>
    float[] toArray(float distance)
    {
        float[] param = new float[5];
        param[0] = damage;
        param[1] = weaponBaseID;
        param[2] = addBoom;
        param[3] = range;
        param[4] = distance;
        return param;
    }
	
}
