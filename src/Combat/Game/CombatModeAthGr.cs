/*
 * Limits the loadout to grenades for this mode. It keeps only the package equipment whose subclass
 * is Grenade and returns their config IDs (vXmlId) to the base CombatModeAth. Init then tags the
 * room as Ath.
 */
using System.Collections.Generic;
using Combat.Data;
using Combat.Enum;

namespace Combat.Game
{
	//武器榜  手雷榜
	public class CombatModeAthGr : CombatModeAth
	{
		protected override List<int> GetWponPackgeByCustom()
		{
			List<int> wponPackage = PlayerWponPackge.GetWponPackgeByIndex();
			List<int> wponPackageMelee = new List<int>();
			for(int i = 0; i <  wponPackage.Count; i ++)
			{
				// Only positive server IDs are looked up; other entries are skipped.
				if(wponPackage[i] > 0)
				{
					CSEquipData customData = EquipTool.GetCSEquipDataByServerID(wponPackage[i]);
					if(customData != null && customData.type == CUSTOMTYPE.EQUIP)
					{
						Equipui equip = EquipTool.GetEquipuiDataByEquip(customData.vXmlId);
						WponType soft = (WponType)equip.subclass;
						if(soft == WponType.Grenade) //手雷 --指定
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
