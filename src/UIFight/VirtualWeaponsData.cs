/*
 * Fills the fight weapon setup with four fixed equipment ids. Each id is added to the equip list,
 * copied into a new FightRunData and added to FightSkada.useWeapon, which is then refreshed from
 * that list.
 */
using UnityEngine;
using Fighting;

namespace UIFight
{
    public class VirtualWeaponsData
    {

        public static void LoadWeaponData()
        {
            // Created on demand so the AddWeapon calls below have a target.
            if (Fighting.FightSkada.useWeapon == null)
                Fighting.FightSkada.useWeapon = new FightUseWeapon();
            GameProData.Inst().equipList.fighteWeaponsLiset.Add(1020101);
            GameProData.Inst().equipList.fighteWeaponsLiset.Add(1010101);
            GameProData.Inst().equipList.fighteWeaponsLiset.Add(2010101);
            GameProData.Inst().equipList.fighteWeaponsLiset.Add(3010101);

            FightRunData skill = new FightRunData();
            FightHandle.CopyWeaponData(1020101, skill);
            Fighting.FightSkada.useWeapon.AddWeapon(skill);

            skill = new FightRunData();
            FightHandle.CopyWeaponData(1010101, skill);
            Fighting.FightSkada.useWeapon.AddWeapon(skill);

            skill = new FightRunData();
            FightHandle.CopyWeaponData(2010101, skill);
            Fighting.FightSkada.useWeapon.AddWeapon(skill);

            skill = new FightRunData();
            FightHandle.CopyWeaponData(3010101, skill);
            Fighting.FightSkada.useWeapon.AddWeapon(skill);

            // Called last, once all four weapons have been added.
            Fighting.FightSkada.useWeapon.Reflash(GameProData.Inst().equipList.fighteWeaponsLiset, -1);
        }
    }
}
