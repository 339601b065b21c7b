/*
 * Buff widget bound to 'Part-BufferMaBi'. The root is hidden before the base setup builds the
 * clock under it.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillMabi : PartSkillBuffBase
    {
        public PartSkillMabi()
        {
            
        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferMaBi");
            root.gameObject.SetActive(false);
            base.Init(buff, parent, manager);
        }
    }
}
