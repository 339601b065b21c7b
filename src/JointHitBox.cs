/*
 * Per-body-part collider that passes a bullet hit to a BaseDamage, adding its head flag and body
 * coefficient. The BaseDamage comes from the inspector or, if unset, from the transform root.
 */
using UnityEngine;

/// <remarks>
/// 在unity中创建的碰撞体
/// </remarks>
public class JointHitBox : MonoBehaviour
{
    //about damage
    [SerializeField]
    public BaseDamage damage;

    //策划填写，是否为头
    public bool isHeader;
    //策划填写，是否为身体
    public int bodyCoefficient;

    void Start()
    {
        Init();
    }

    protected virtual void Init()
    {
        if (damage == null)
        {
            damage = transform.root.GetComponent<BaseDamage>();
        }
    }

	protected virtual void ApplyDamage(float[] hurtData)
    {
        if (damage == null)
        {
            return;
        }

        // hurtData layout: [0]-[3] are passed as ints in CalDamageBullet's parameter order (base
        // hurt, range coefficient, distance, weapon base id), and [4]-[6] give the hit point.
        Vector3 hitPoint = new Vector3();
        hitPoint.x = hurtData[4];
        hitPoint.y = hurtData[5];
        hitPoint.z = hurtData[6];

        damage.CalDamageBullet(bodyCoefficient, isHeader, (int)hurtData[0], (int)hurtData[1], (int)hurtData[2], (int)hurtData[3], hitPoint);
    }


    void ApplyDamageThrow(float[] hurtData)
    {
        if (damage == null)
        {
            return;
        }
    }
}
