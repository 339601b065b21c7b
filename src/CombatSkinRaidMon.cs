/*
 * Third-person person skin that declares empty Start, OnDestroy and LateUpdate methods.
 */
using UnityEngine;
using Combat.Data;
using Fighting;
using Combat.SkinMgr.Model;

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
