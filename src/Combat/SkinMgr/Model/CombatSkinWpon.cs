/*
 * Weapon skin whose Undo puts the stored bones and root bone back on its renderer, read as a
 * SkinnedMeshRenderer; the parameterless UsedSkinner applies mt.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using Combat.Enum;
using Combat.Data;

namespace Combat.SkinMgr.Model
{
    public class CombatSkinWpon : CombatSkin
    {
        public override void Undo()
        {
            (sm as SkinnedMeshRenderer).bones = bones;
            (sm as SkinnedMeshRenderer).rootBone = rootBone;
        }

        public virtual void UsedSkinner(Material mt)
        {
            OnDestroy(mt);
            sm.sharedMaterial = mt;
        }

        public virtual void UsedSkinner()
        {
            UsedSkinner(this.mt);
        }
    }
}
