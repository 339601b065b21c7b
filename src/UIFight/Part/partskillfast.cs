/*
 * Buff widget bound to 'Part-BufferFast'. The base setup builds its clock under that root, and the
 * root is hidden afterwards.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillFast : PartSkillBuffBase
    {
        public PartSkillFast()
        {
            
        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferFast");
            base.Init(buff, parent, manager);
            this.root.gameObject.SetActive(false);
        }
    }
}
