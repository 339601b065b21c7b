/*
 * Combat mode derived from CombatModeInf that manages supply points. A refresh posts a tip, hides
 * every current point, then lets the base refresh. Round end also hides all points. A pickup
 * carries the picker id, the point index and an item id: item 1 refills clips, item 2 only hides
 * the point, and any other id is handed to the picker as a weapon. Dead players of the V types
 * drop back to level one.
 */
using System;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Fighting;
using UnityEngine;
using static TimerSystem;
using Combat.Enum;

namespace Combat.Game
{
	public class CombatModeVInf : CombatModeInf
	{
		protected override void OnRefreshSupply(object[] data)
		{
			var content = LanguageManager.GetText("FIGHT_TIP_FIGHT_UI24");
			FightEventManager.Instance.DispatchEvent("92", new object[] { content });
			ClearSupplyPoint();
			base.OnRefreshSupply(data);
		}

		private void ClearSupplyPoint()
		{
			// A null or empty list is skipped.
			if (SupplyPointList != null && SupplyPointList.Count > 0)
			{
				foreach (var point in SupplyPointList)
				{
					point.SetShow(false);
				}
			}
		}

		protected override void RoundEnd(object[] data)
		{
			ClearSupplyPoint();
			base.RoundEnd(data);
		}

		protected override void OnGetSupply(object[] data)
		{
			int getID = (int)data[0];
			int id = (int)data[1];
			int wponID = (int)data[2];

			// Only the client whose ownerID is the picker shows a pickup message. Item 2 shows
			// none.
			if (getID == ownerID)
			{
				var content1 = LanguageManager.GetText("FIGHT_TIP_FIGHT_UI25");
				var wponName = string.Empty;
				if (wponID == 1)
				{
					wponName = LanguageManager.GetText("FIGHT_TIP_FIGHT_UI26");
					// content1 is a format string whose {0} receives the item name.
					var content = string.Format(content1, wponName);
					FightEventManager.Instance.DispatchEvent("92", new object[] { content });
				}
				else if (wponID != 2)
				{
					var equipData = EquipTool.GetEquipuiDataByEquip(wponID);
					// Unknown equipment leaves the name empty in the message.
					if (equipData != null)
						wponName = equipData.name;
					var content = string.Format(content1, wponName);
					FightEventManager.Instance.DispatchEvent("92", new object[] { content });
				}
			}

			// An index at or past the count hides nothing.
			if (SupplyPointList != null && SupplyPointList.Count > 0 && id < SupplyPointList.Count)
			{
				var point = SupplyPointList[id];
				point.SetShow(false);
			}

			if (wponID == 1)
			{
				// Ammo refill reloads the main and secondary clips of the local cache only when the
				// local player is the picker.
				var cache = CombatTool.firstCache;
				// The clips of whatever weapons sit in the Main and Secondary slots are refilled.
				// A slot with no weapon is skipped.
				if (cache != null && getID == ownerID)
				{
					var runData = cache.GetWeaponAtHand(cache.GetWponByWponSoft(WponSoft.Main));
					if (runData != null)
					{
						runData.ResetClip();
					}

					runData = cache.GetWeaponAtHand(cache.GetWponByWponSoft(WponSoft.Secondary));
					if (runData != null)
					{
						runData.ResetClip();
					}
				}
				// The ammo notice is broadcast for every picker, not only the local one.
				EventNotify.Broadcastmsg((ushort)EuiNotifyKey.Fp_Ammo);
			}
			else if (wponID != 2)
			{
				var player = CombatTool.playerCache.GetPlayer(ownerID);
				// A MonKiller player stops here and receives no weapon. This check uses ownerID,
				// not getID.
				if (player != null && player.InfType == EInfType.MonKiller)
				{
					return;
				}

				if (getID == ownerID)
				{
					if (wponID == 3010109)
					{
						// The slot stored in lastGrenadeSID is removed first, unless it holds -1.
						if (CombatTool.firstCache.lastGrenadeSID != -1)
						{
							CombatTool.firstCache.RemoveWponAtHand(CombatTool.firstCache.lastGrenadeSID);
						}

						var runData = new FightRunData(wponID);

						CombatTool.firstCache.AddWeaponAtHandAndThrow(runData);
						// tempDic keeps one entry per baseID, and duplicates are skipped.
						if (!CombatTool.firstCache.tempDic.ContainsKey(runData.baseID)) CombatTool.firstCache.tempDic.Add(runData.baseID, runData);
					}
					// A separate run-data object is created for every weapon id, including
					// 3010109, and is added and selected on the current controller.
					var runData2 = new FightRunData(wponID);
					CombatTool.firstFightCtrl.current.AddAndSelectWpon(runData2);
				}
			}
		}

		//被干掉后 不同类型的人变成什么类型
		public override EInfType ChangeInfTypeAfterDie(FightPlayerData player)
		{
			var infType = player.InfType;

			// Matrix types collapse to VMatrixLv1 and V-mon types to VMonLv1. Any other type is
			// returned unchanged.
			if (GTool.IsVMatrixType(player.InfType))
			{
				infType = EInfType.VMatrixLv1;
			}
			else if (GTool.IsVMonType(player.InfType))
			{
				infType = EInfType.VMonLv1;
			}
			return infType;
		}

		public override int GetMonKillerWponId()
		{
			return 2012701;
		}
	}
}
