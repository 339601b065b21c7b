/*
 * A parabola whose ground mask depends on the viewed player's team, and which stops once its
 * forward probe has hit often enough.
 */
using UnityEngine;
using Fighting;
using Combat.Enum;
using Combat.Controller;

[System.Serializable]
public class MissileParabola : SmokeParabola {
    public MissileParabola()
    {
    }

    public override void AddForce(Vector3 velocity, float radius, bool groundspring)
    {
        base.AddForce(velocity, radius, groundspring);
        int playerID = -1;
        // Local-first and default views use the first combat player; any other view uses the
        // viewer's target. Team None checks BlockS, TeamA checks BlockB and any other team checks
        // BlockA.
        if (CombatViewerManager.Instance.ViewType == ViewerType.LocalFirst || CombatViewerManager.Instance.ViewType == ViewerType.Default)
        {
            playerID = Combat.CombatTool.first.ID;
        }
        else
        {
            playerID = CombatViewerManager.Instance.targert.ID;
        }

        FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(playerID);
        int layer = player.team == FightTeam.None ? (int)GameLayer.BlockS : (player.team == FightTeam.TeamA ? (int)GameLayer.BlockB : (int)GameLayer.BlockA);
         groundCheckLayerMask = 1 << layer | 1 << (int)GameLayer.StaticTerrian;
    }

    /// <summary>
    /// Each call casts a 1-unit ray along direction, and a hit on the mask uses up one touch. At
    /// zero touches or fewer it sets ground and returns zero. Otherwise it returns direction scaled
    /// by the frame time until ground is set.
    /// </summary>
    public override Vector3 GetDeltaVelocity(Vector3 position)
    {
        RaycastHit hitInfo;
        if (Physics.Raycast(new Ray(position, this.direction), out hitInfo, 1, (int)this.groundCheckLayerMask))
        {
            touchCount--;
        }

        if (touchCount <= 0)
        {
            ground = true;
            return Vector3.zero;
        }

        Vector3 deltaVelocity = Vector3.zero;
        if (!ground)
        {
            deltaVelocity = direction * Time.deltaTime;
            return deltaVelocity;
        }
        return Vector3.zero;
        
    }
}
