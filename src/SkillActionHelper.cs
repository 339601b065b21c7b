/*
 * Static check on passive skill action types: Born, Beattack and HitTarget always pass and every
 * other type fails, without looking at the controllers or the two integer parameters.
 */
using UnityEngine;
using Combat.Controller;

public class SkillActionHelper
{
    public SkillActionHelper() { }
    
    public static bool CheckPasSkill(UavController uav, BasicController bc, SkillActionType type, int param1, int param2)
    {
        switch (type)
        {
            case SkillActionType.Born:
                return true;
            case SkillActionType.Beattack:
                return true;
            case SkillActionType.HitTarget:
                return true;
            default:
                return false;
        }
    }

    //触发技能激活条件检测
    public static void CheckTriggerSkill()
    {

    }
}
