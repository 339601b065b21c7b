/*
 * Shield variant that runs the shield setup, then binds root to 'Part-BufferInfShield' and
 * registers SetValue for event 152. Both registrations resolve to this class's SetValue, which
 * ignores the value.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillInfShield : PartSkillShield
    {
        public PartSkillInfShield()
        {

        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            base.Init(buff, parent, manager);
            // The clock, mask and progress were already set up under 'Part-BufferShield' by
            // base.Init. Later Refresh and Over act on this new root.
            root = parent.FindChild("Part-BufferInfShield");
            if (root != null)
            {
                EventNotify.Add<int>(152, SetValue);
            }
            this.root.gameObject.SetActive(false);
        }

        /// <summary>
        /// Activation restarts the countdown, shows the clock icon and reads the shield maximum;
        /// the root is hidden in both cases.
        /// </summary>
        public override void SetState(bool active)
        {
            if (active)
            {
                Refresh();
                this.Clock.gameObject.SetActive(active);
                _progressmax = UavTool.GetShieldMax(PhotonNetwork.player.ID, Data);
            }
            this.root.gameObject.SetActive(false);
        }

        public override void SetValue(int value)
        {
        }
    }
}
