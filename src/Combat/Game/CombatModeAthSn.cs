/*
 * Serves the sniper leaderboard mode by keeping only the Melee or Main slot equipment from the
 * player's current weapon package. It returns their config IDs to the base CombatModeAth, and Init
 * tags the room as Ath.
 */
using System.Collections.Generic;
using Combat.Data;
using Combat.Enum;

namespace Combat.Game
{
    //武器榜  狙击榜
    public class CombatModeAthSn : CombatModeAth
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
                    if (customData != null && customData.type == CUSTOMTYPE.EQUIP)
                    {
                        Equipui equip = EquipTool.GetEquipuiDataByEquip(customData.vXmlId);
                        WponSoft soft = (WponSoft)equip.weaponsoft;
                        // Main-slot items pass whatever their subclass. The result follows the
                        // order of the package.
                        if (soft == WponSoft.Melee || soft == WponSoft.Main) //近战 或 主武器 --默认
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
