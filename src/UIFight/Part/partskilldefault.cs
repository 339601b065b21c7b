/*
 * Generic buff widget bound to 'Part-BufferDefault'. The root is hidden only after the base setup
 * has parented the clock to it.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillDefault : PartSkillBuffBase
    {
        public PartSkillDefault()
        {
            
        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferDefault");
            base.Init(buff, parent, manager);
            this.root.gameObject.SetActive(false);
        }
    }
}
