/*
 * Weapon logic combining wait, fire, reload and clear contracts, plus a next fire time and a
 * team-based ray mask.
 */
using UnityEngine;
using Fighting;
namespace Interface.Fight
{
    public interface IWeponLogic : IWaitForFire,IFire, IReload, IClear
    {
        float NextFireTime { get; }
        void SetFireRayMask(FireRay fireRay,  FightTeam mark);
    }
}
