/*
 * Listens on event 151 for buff add and remove notices. For AddProperty buffs only, it adds or
 * removes the buff's itemparameterid in the global BufferTotalAddition. Clear unsubscribes the
 * same handler.
 */
using UnityEngine;
using Combat.Other;

namespace UIFight.Part
{
    public class PartSkillProperty : PartBase
    {
        public Transform root;
        public UITexture mask;
        public UISprite progress;
        private int _progressmax;
        private float _time;

        public PartSkillProperty()
        {
            
        }
        public void Init(Transform parent, BuffUIManager buff)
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
            // Null buffs and other buff types are ignored; the active flag chooses between adding
            // and removing the property.
            if (buff != null && buff.type == (int)BuffType.AddProperty)
            {
                if (active)
                {
                    BufferTotalAddition.Instance.AddProperty(buff.itemparameterid);
                }
                else
                {
                    BufferTotalAddition.Instance.RemoveProperty(buff.itemparameterid);
                }
            }
        }
    }
}
