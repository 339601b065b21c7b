using UnityEngine;
using Combat.SkinMgr.SkinCharacter;
using Combat.Data;
using Debuger;
using Fighting;
using Combat.Component;
using Combat.SkinMgr.Model;

/// <summary>
/// Empties the Unity callbacks of the base class, so this model does no aim registration and no
/// body tilt.
/// </summary>
public class CombatSkinRaidMon : CombatSkinPersonThird
{
    void Start()
    {

    }

    void OnDestroy()
    {

    }

    void LateUpdate()
    {

    }
}
