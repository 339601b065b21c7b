/*
 * Holds one static name string for the fight chat UI.
 */
using UnityEngine;

public class FightUIString
{
    public static string FightUIChat = "FightUIChat";

}
