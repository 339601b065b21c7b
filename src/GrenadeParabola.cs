/*
 * Keeps the base parabola flight but limits ground checks to static terrain plus the opposing
 * block layer. The layer comes from the first combat player's team: TeamA checks BlockB, and any
 * other team checks BlockA.
 */
using UnityEngine;
using Fighting;
using Combat.Enum;
using Combat.Controller;
using Combat;

[System.Serializable]
public class GrenadeParabola : SmokeParabola {
    public GrenadeParabola()
    {
    }

    public override void AddForce(Vector3 velocity, float radius, bool groundspring)
    {
        base.AddForce(velocity, radius, groundspring);
        FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(CombatTool.first.ID);
        int layer = player.team == FightTeam.TeamA ? (int)GameLayer.BlockB : (int)GameLayer.BlockA;
        groundCheckLayerMask = 1 << layer | 1 << (int)GameLayer.StaticTerrian;
    }
}
