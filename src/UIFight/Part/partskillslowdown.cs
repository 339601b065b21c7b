/*
 * Subscribes to the event 151 buff notices in Init and unsubscribes in Clear. SetState picks out
 * SpeedDown buffs but takes no action for them.
 */
using UnityEngine;

namespace UIFight.Part
{
    public class PartSkillSlowDown : PartBase
    {
        public Transform root;
        public UITexture mask;
        public UISprite progress;
        private int _progressmax;
        private float _time;

        public PartSkillSlowDown()
        {
            
        }

        public void Init(Transform parent)
        {
            EventNotify.Add<Uavbuffdata, bool>((ushort)151, SetState);
        }

        public void OnUpdate()
        {

        }

        public override void Clear()
        {
            base.Clear();
            EventNotify.Release<Uavbuffdata, bool>((ushort)151, SetState);
        }

        public void SetState(Uavbuffdata buff, bool active)
        {
            // Uses the same null and type filter as the property widget, but matches SpeedDown.
            if (buff != null && buff.type == (int)BuffType.SpeedDown)
            {
            

            }
        }
    }
}
