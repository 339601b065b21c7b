/*
 * Maps a mission's first condition type, or a bot win-condition type, to a condition object and
 * initialises it.
 */
using UnityEngine;

public class ConditionFactory
{
    public static MissionConBase CreateCondition(Pvemissioncomp mission)
    {
        MissionConBase missionCon = null;
        // Only msCondition1 decides the kind of condition. Init receives the whole mission record,
        // so each condition reads its own parameters from it.
        switch ((ConditionType)mission.msCondition1)
        {
            case ConditionType.KillNum:
                missionCon = new KillNmumCon();
                break;
            case ConditionType.TimeUp:
                missionCon = new TimeUpCon();
                break;
            case ConditionType.ReachPos:
                missionCon = new ReachPosCon();
                break;
            case ConditionType.NpcReachPos:
                missionCon = new NpcReachPosCon();
                break;
        }
        missionCon.Init(mission);

        return missionCon;
    }


    public static BOTConditionBase CreBotCondition(int conType,int conNum)
    {
        BOTConditionBase boidlian = null;
        switch ((BotWinCondition)conType)
        {
            // Kill-count and win-count goals share one class; the original type is still passed to
            // Init.
            case BotWinCondition.KillNum:
            case BotWinCondition.WinNum:
                boidlian = new BOTCondition_WinNum();
                break;
            case BotWinCondition.WeaponLevel:
                boidlian = new BOTCondition_WponLev();
                break;
            case BotWinCondition.Point:
                boidlian = new BOTCondition_Point();
                break;
        }

        // Unknown types return null without Init being called, so callers must check for null.
        if (boidlian != null)
        {
            boidlian.Init((BotWinCondition)conType, conNum);
        }

        return boidlian;
    }
}
