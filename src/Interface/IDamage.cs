/*
 * Damage calculation contract with three entry points: PvE damage to a monster, grenade damage
 * from range and distance, and bullet damage from body, headshot, range and distance factors.
 */
using UnityEngine;

namespace Interface
{
    /// <summary>
    /// 伤害计算
    /// </summary>
    public interface IDamage
    {
        void DoDamagePve(int damage, int monstId, int actionPlayerID, int weaponBaseID, int monstConfigID);
        void CalDamageGrenade(int ownerID, int damage, int range, float distance);
        void CalDamageBullet(int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int weaponBaseID, Vector3 point);
    }
}
