/*
 * Sets the _Invincible float on the skinner's material to 1 or 0, and does nothing when there are
 * no skins.
 */
using UnityEngine;

namespace Fighting
{
    public class FightRoleSkin : Skinner
    {
        public void SetInvincible(bool isInvincible)
        {
            if (skins.Length > 0)
            {
                material.SetFloat("_Invincible", isInvincible ? 1 : 0);
            }
        }
    }
}
