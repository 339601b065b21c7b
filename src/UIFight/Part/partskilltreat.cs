/*
 * Healing buff widget bound to 'Part-BufferTreat'. It loads the 'drone_huifu_f_tx' texture into
 * mask, hides the root, and then runs the base setup, which needs root set to parent the clock.
 */
using Combat.Other;

namespace UIFight.Part
{
    public class PartSkillTreat : PartSkillBuffBase
    {
        public PartSkillTreat()
            : base()
        {
        }
        public override void Init(Uavbuffdata buff, UnityEngine.Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferTreat");
            if (root != null)
            {
                mask = root.FindChild("drone_huifu_f_tx").GetComponent<UITexture>();
            }
            this.root.gameObject.SetActive(false);
            base.Init(buff, parent, manager);
        }

        public override void Clear()
        {
            base.Clear();
        }


    }
}
