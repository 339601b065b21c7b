/*
 * Stun buff widget that shares the 'Part-BufferDefault' child with the default widget. It hides
 * the root, runs the base setup, and shows its clock icon on Refresh.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillStun : PartSkillBuffBase
    {
        public PartSkillStun()
        {
            
        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferDefault");
            root.gameObject.SetActive(false);
            base.Init(buff, parent, manager);
        }

        public override void Refresh()
        {
            base.Refresh(true);
        }
    }
}
