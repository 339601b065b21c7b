/*
 * Picks the AttackBehavior subclass that matches the skill's behaviorType, tags it with that type
 * and initialises it. It returns null for a null skill or any other type.
 */
using UnityEngine;

public class BehaviorHelper  
{ 
    public BehaviorHelper()
    {
    }

    public static AttackBehavior CreateAttackBehavior(int playerId, Pveskilldata skillData, Callback callBack, bool isTrigger)
    {
        AttackBehavior behavior = null;
        if (skillData != null)
        {
            if (skillData.behaviorType == (int)AttackBehaviorType.Fixed)
            {
                behavior = new FixedBehavior();
                behavior.AttackBehaviorType = AttackBehaviorType.Fixed;
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.Easy)
            {
                behavior = new EasyBehavior();
                behavior.AttackBehaviorType = AttackBehaviorType.Easy;
            }
            if (behavior != null)
            {
                // Init runs here, so an Easy behavior has already dealt its damage and called the
                // callback before this returns.
                behavior.Init(playerId, skillData, callBack, isTrigger);
            }
        }
        return behavior;
    }
}
