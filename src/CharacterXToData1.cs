/*
 * Reuses CharacterXToData; after the base constructor runs, this one swaps in a fresh empty _dic
 * and requests "character1".
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterXToData1 : CharacterXToData
{

    public CharacterXToData1()
    {
        _dic = new Dictionary<int, Character>();
        GetXmlFromPath("character1");
    }
}
