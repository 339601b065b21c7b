/*
 * Hit box for PVE monsters. After the normal damage path, it spawns the monster's configured hit
 * effect from the pool and attaches it to this hit box.
 */
using UnityEngine;

/// <remarks>
/// 测试用生成的碰撞体
/// </remarks>
public class JointHitBox_Pve : JointHitBox
{
    private PveAIBase _ai;

    protected override void Init()
    {
        base.Init();
        _ai = transform.root.GetComponent<PveAIBase>();
    }

    protected override void ApplyDamage(float[] hurtData)
    {
        base.ApplyDamage(hurtData);

        // Without a PveAIBase on the root, damage is still applied and only the effect is skipped.
        if (_ai == null)
        {
            return;
        }

        var resData = XmlsManager.Inst.resourcedata.getDataById(_ai.MonsterData.hitEffect);
        if (resData != null)
        {
            GameObject preBullet = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, resData.resName, Vector3.zero, Quaternion.identity);
            if (preBullet != null)
            {
                // Parenting and then zeroing the local position places the effect exactly on this
                // hit box.
                preBullet.transform.parent = transform;
                preBullet.transform.localPosition = Vector3.zero;
            }
        }
    }

    void ApplyDamageThrow(float[] hurtData)
    {
        if (damage == null)
        {
            return;
        }
    }
}
