/*
 * Person skin with an animator; UsedSkinner sets a material as the renderer's shared material, and
 * its parameterless form uses mt.
 */
using UnityEngine;

namespace Combat.SkinMgr.Model
{
    public class CombatSkinPerson : CombatSkin
    {
        public Animator anim;
        public Transform bil;

        public override void Undo()
        {

        }

        public virtual void UsedSkinner(Material mt)
        {
            sm.sharedMaterial = mt;
        }

        public virtual void UsedSkinner()
        {
            UsedSkinner(this.mt);
        }
    }
}
