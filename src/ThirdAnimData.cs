/*
 * A plain data record that pairs weapon, action, body, mask, walk and direction types with an art
 * name and a program name.
 */
using System;

public class ThirdAnimData
{
    public FightWeaponType FightWeaponType;

    public FightActionType FightActionType;

    public string ArtName;

    public string ProgramName;

    public FightBodyType FightBodyType;

    public FightMaskType FightMaskType;

    public FightWalkType FightWalkType;

    public FightDirectionType FightDirectionType;
}
