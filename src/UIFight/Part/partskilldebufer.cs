/*
 * Default buff widget whose Refresh shows the clock icon, where the base Refresh hides it.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillDebufer : PartSkillDefault
    {
        public PartSkillDebufer()
        {

        }

        public override void Refresh()
        {
            base.Refresh(true);
        }
    }
}
