/*
 * Shield buff widget bound to 'Part-BufferShield' that shows the remaining shield on a progress
 * sprite. Turning it on reads the shield maximum for the local player. Event 152 then feeds shield
 * values to SetValue, and Clear unsubscribes.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillShield : PartSkillBuffBase
    {
        public PartSkillShield()
        {

        }

        public override void Init(Uavbuffdata buff, Transform parent, BuffUIManager manager)
        {
            root = parent.FindChild("Part-BufferShield");
            if (root != null)
            {
                // Both children must exist under the shield root, because GetComponent is called
                // on each lookup directly.
                mask = root.FindChild("drone_hudun_f_tx").GetComponent<UITexture>();
                progress = root.FindChild("uav_progress").GetComponent<UISprite>();
                EventNotify.Add<int>((ushort)152, SetValue);
            }
            this.root.gameObject.SetActive(false);
            base.Init(buff, parent, manager);
        }

        public override void Clear()
        {
            base.Clear();
            EventNotify.Release<int>((ushort)152, SetValue);
        }

        public virtual void SetState(bool active)
        {
            if (active)
            {
                Refresh();
                // The maximum is read after Refresh, for the local Photon player and this buff;
                // SetValue divides by it.
                this._progressmax = UavTool.GetShieldMax(PhotonNetwork.player.ID, Data);
            }
            this.root.gameObject.SetActive(active);
        }

        /// <summary>
        /// A value of 0 or less hides the shield. Otherwise the fill is the value as a share
        /// of the maximum.
        /// </summary>
        public virtual void SetValue(int value)
        {
            if (value > 0)
            {
                if (this.progress != null)
                {
                    // For example, a value of 30 with a maximum of 120 gives a fill of 0.25.
                    this.progress.fillAmount = value * 1f / this._progressmax;
                }
            }
            else
            {
                // Calls SetState(false), which only hides the root.
                SetState(false);
            }
        }
    }
}
