/*
 * Single-column version of the result table. Every player gets the left half of its own row,
 * ranked 1..n across both teams in sorted order, and two labels show how many players each team
 * has. Filtering, row pooling, padding to five rows and Load follow the base class's pattern, but
 * this version never fills right halves.
 */
using Combat.Data;
using UnityEngine;
using System.Collections.Generic;
using Combat.Game;

namespace UIFight.Part
{
    public class UIFightBatlleInfoInf : UIFightBatlleInfo
    {

        public UILabel aTeamPerson;

        public UILabel bTeamPerson;

        public UIPanel uiPanel;

        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Unlike the base, placeholder entries are removed before sorting, and the Rank is the
        /// overall position. For example, 4 A players and 3 B players get Ranks 1..7 in rows 0..6,
        /// and the labels show 4 and 3. Rows from 7 onward that are left from earlier shows get
        /// their left half emptied.
        /// </summary>
        protected override void ShowFightResult(List<DataFightInfo> lst)
        {

            int count = items.Count;
            //item重置
            for (int i = 0; i < count; i++)
            {
                items[i].left.SetData(null, null);
                items[i].right.SetData(null, null);
            }

            //清除错误数据
            int u = 0;
            while (u < lst.Count)
            {
                if (lst[u].PlayerName.Equals("null") && lst[u].PlayerId == 0)
                {
                    lst.RemoveAt(u);
                    continue;
                }
                u++;
            }

            //排序
            lst.Sort(SortFightInfo);

            count = lst.Count;
            int teamMax = 0;
            int curA = 0;
            int curB = 0;
            for (int i = 0; i < count; i++)
            {
                DataFightInfo info = lst[i];

                if (info.TeamName == FightTeam.TeamA)
                {
                    curA++;
                }
                else if (info.TeamName == FightTeam.TeamB)
                {
                    curB++;
                }
                // teamMax counts every entry, including those in neither team, so it is both the
                // Rank and the row number.
                teamMax++;
                info.Rank = teamMax;
                if (items.Count < teamMax)
                {
                    Transform t = addItemByNull();
                    items.Add(t.GetComponent<PartFightInfoItem>());
                    t.name = teamMax.ToString();
                    items[teamMax - 1].SetLeftData(null, null);
                    items[teamMax - 1].SetRightData(null, null);
                }

                items[teamMax - 1].SetLeftData(info, SelectDataFightInfo);
            }

            if (items.Count > teamMax)
            {
                for (int i = teamMax; i < items.Count; i++)
                {
                    items[i].SetLeftData(null, null);
                }
            }
            if (items.Count < 5)
            {
                for (int i = items.Count; i < 5; i++)
                {
                    Transform t = addItemByNull();
                    items.Add(t.GetComponent<PartFightInfoItem>());
                    t.name = (i + 1).ToString();
                    items[i].SetLeftData(null, null);
                }
            }

            grid.repositionNow = true;

            gameObject.transform.localPosition = Vector3.zero;

            grid.transform.parent.GetComponent<UIPanel>().Refresh();

            // Counts are wrapped in NGUI color tags. curA and curB include only TeamA and TeamB
            // entries, while every remaining entry gets a row.
            aTeamPerson.text = "[94d1fb]" + curA + "[-]";
            bTeamPerson.text = "[f3a9a9]" + curB + "[-]";

            uiPanel.Refresh();
        }

        /// <summary>
        /// Same loading steps as the base Load, using this variant's prefab path.
        /// </summary>
        public static GameObject Load(GameObject root)
        {

            GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightBatlleInfoInf", typeof(GameObject)) as GameObject;
            prefab = Instantiate(prefab) as GameObject;
            prefab.transform.parent = root.transform;
            prefab.transform.Reset();
            Adaption(prefab);
            return prefab;

        }

    }
}
