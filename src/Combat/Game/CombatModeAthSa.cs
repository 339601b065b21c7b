/*
 * Narrows the player's weapon package to melee items only for the knife leaderboard mode. It
 * returns each item's config ID (vXmlId) rather than its server ID. The base CombatModeAth drives
 * the rest, and Init sets the room mode type to Ath after base setup.
 */
using System.Collections.Generic;
using Combat.Data;
using Combat.Enum;

namespace Combat.Game
{
    //武器榜  刀榜
    public class CombatModeAthSa : CombatModeAth
    {

        protected override List<int> GetWponPackgeByCustom()
        {
            List<int> wponPackage = PlayerWponPackge.GetWponPackgeByIndex();
            List<int> wponPackageMelee = new List<int>();
            for (int i = 0; i < wponPackage.Count; i++)
            {
                if (wponPackage[i] > 0)
                {
                    CSEquipData customData = EquipTool.GetCSEquipDataByServerID(wponPackage[i]);
                    // Entries with no equip data, or with a custom type other than EQUIP, are
                    // dropped.
                    if (customData != null && customData.type == CUSTOMTYPE.EQUIP)
                    {
                        Equipui equip = EquipTool.GetEquipuiDataByEquip(customData.vXmlId);
                        WponSoft soft = (WponSoft) equip.weaponsoft;
                        if (soft == WponSoft.Melee) //近战 --默认
                            wponPackageMelee.Add(customData.vXmlId);
                    }
                }
            }

            return wponPackageMelee;
        }

        public override void Init()
        {
            base.Init();
            PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
        }
    }
}
