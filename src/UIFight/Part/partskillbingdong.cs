/*
 * Binds this buff widget to the 'Part-BufferBingDong' child and hides it, then runs the shared
 * buff setup, which builds the clock icon under that root.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillBingDong : PartSkillBuffBase
    {
        public PartSkillBingDong()
        {

        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferBingDong");
            root.gameObject.SetActive(false);
            base.Init(buff, parent, manager);
        }
    }
}
