/*
 * Guide target with 300 hit points, taking bullet and grenade damage. When they run out, its
 * collider and the parent's "jiantou" child are turned off, the training manager counts a kill,
 * and the parent spins about z until the object is destroyed.
 */
using UnityEngine;

public class GuideDamage : BaseDamage
{
    public Vector3 toEuler = new Vector3(0, 0, 90);

	private int hp = 300;
	private bool isUpdate = false;
	private Vector3 forward;
    private float time = 0f;
	private float z = 0f;

    protected void Awake()
    {
		// Tweens the parent over 0.5 seconds to its current rotation with z set to 0.
		forward = transform.parent.transform.forward;
		Vector3 rotation = transform.parent.transform.localRotation.eulerAngles;
		Vector3 toV = new Vector3 (rotation.x, rotation.y, 0f);
		Quaternion quate = Quaternion.Euler(toV);
		TweenRotation.Begin(transform.parent.gameObject, 0.5f, quate);
    }
	protected override void Update()
	{
		if (isUpdate) {
			// Rotates 500 degrees per second; once local z passes 85 the spin stops and the object
			// is destroyed one second later.
			transform.parent.transform.Rotate(Vector3.forward * 500f * Time.deltaTime);
			if(transform.parent.transform.localRotation.eulerAngles.z>85){
				isUpdate = false;
				Destroy(gameObject,1f);
			}
		}
	}

    /// <summary>
    /// Bullet hits subtract baseHurt only; the body, headshot and range coefficients do not change
    /// the damage.
    /// </summary>
    public override void CalDamageBullet( int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int weaponBaseID, Vector3 point)
	{
       
        DamagerHandle(baseHurt);
    }

    public override void CalDamageGrenade(int damage, int weaponBaseID, int range, float distance) 
	{
        DamagerHandle(damage);
	}

	private void DamagerHandle(int damage)
	{
        hp -= damage;
		if (hp <= 0) {
			BoxCollider collider = gameObject.GetComponent<BoxCollider> ();
			collider.enabled = false;
			Transform trans2 = gameObject.transform.parent.FindChild("jiantou");
			if(trans2 != null)
			{
				trans2.gameObject.SetActive(false);
			}
			isUpdate = true;

            TrainingManager tm = NewRoom.RoomManager.Inst.transform.GetComponent<TrainingManager>();
            tm.RunKillCount();
		}
	}

}
