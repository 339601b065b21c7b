/*
 * Third-person weapon skin component, adding nothing to CombatSkinWpon.
 */
using UnityEngine;
using Combat.Data;

namespace Combat.SkinMgr.Model
{
    public class CombatSkinWponThird : CombatSkinWpon
    {
    }
}
