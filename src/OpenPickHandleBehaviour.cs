/*
 * Calls OnTriggerEnter through SendMessage on the first WeaponItem found, passing its own
 * collider. It ends the step whether or not an item was found.
 */
using UnityEngine;
using Guide;

public class OpenPickHandleBehaviour : GuideBehaviourBase
{
    public OpenPickHandleBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        WeaponItem item = Object.FindObjectOfType(typeof(WeaponItem)) as WeaponItem;
        if (item != null)
        {
            item.SendMessage("OnTriggerEnter", item.collider);
        }
        GuideManager.Inst.RunStepEnd();  //指引操作流程
    }
}
