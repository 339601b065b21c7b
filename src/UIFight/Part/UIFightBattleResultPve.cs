/*
 * Fills the PvE result table with the non-TeamB entries only, one per row in the left cell,
 * ordered by the inherited SortFightInfo.
 */
using System;
using CSUI.Core;
using System.Collections.Generic;
using static DataBase;
using UnityEngine;
using UIAdaption;
using static TimerSystem;

namespace UIFight.Part
{
	public class UIFightBattleResultPve : UIFightBattleResult
	{
		protected override void ShowFightResult(List<DataFightInfo> lst)
		{
			var count = items.Count;
			// Both cells of every reused row are cleared, since rows may still hold data from an
			// earlier call.
			for (var i = 0; i < count; i++)
			{
				items[i].left.SetData(null);
				items[i].right.SetData(null);
			}

			lst.Sort(SortFightInfo);
			count = lst.Count;

			int total = 0;
			for (int i = 0; i < count; i++)
			{
				DataFightInfo info = lst[i];
				// TeamB entries are skipped without taking a rank, so ranks stay consecutive:
				// sorted entries A, B (TeamB) and C give ranks 1 and 2 to A and C.
				if (info.TeamName == FightTeam.TeamB)
				{
					continue;
				}
				total++;
				info.Rank = total;

				if (items.Count < total)
				{
					var rootT = addItemByNull();
					items.Add(rootT.GetComponent<PartFightInfoItem>());
					rootT.name = total.ToString();
					items[total - 1].SetLeftData(null);
					items[total - 1].SetRightData(null);
				}
				items[total - 1].SetLeftData(info, SelectDataFightInfo);
			}

			grid.repositionNow = true;
			grid.transform.parent.GetComponent<UIPanel>().Refresh();
			gameObject.transform.localPosition = Vector3.zero;
		}

		public new static GameObject Load(GameObject root)
		{
			var obj = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultPve", typeof(GameObject)) as GameObject;
			obj = Instantiate(obj) as GameObject;
			obj.transform.parent = root.transform;
			obj.transform.Reset();
			UIFightBatlleInfo.Adaption(obj);
			return obj;
		}

	}
}
