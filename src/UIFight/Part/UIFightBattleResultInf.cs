/*
 * Variant of the result screen with a single column. Every player is ranked 1, 2, 3 in the sorted
 * order regardless of team, and only the left column of each row is used. The victory sound always
 * plays, and the column navigation calls do nothing. Rows are named with their rank, and the grid
 * orders them numerically through Sort.
 */
using CSUI.Core;
using System;
using System.Collections.Generic;
using Combat;
using Combat.Enum;
using Combat.Game;
using UnityEngine;

namespace UIFight.Part
{
    public class UIFightBattleResultInf : UIFightBattleResult
    {
        protected override void PlayerBattleResultSound()
        {
            // Plays the win sound regardless of the match outcome.
            CombatAudio.Inst.Play(SoundType.UI, "account_battlewin");
        }

        protected override void ShowFightResult(List<DataFightInfo> lst)
        {
            int count = this.items.Count;
            for (int i = 0; i < count; i++)
            {
                // Only left columns are cleared, because this layout never fills the right column.
                this.items[i].left.SetData(null, null);
            }
            lst.Sort(new Comparison<DataFightInfo>(this.SortFightInfo));
            count = lst.Count;
            int num = 0;
            for (int j = 0; j < count; j++)
            {
                DataFightInfo dataFightInfo = lst[j];
                if (j == 0)
                {
                    dataFightInfo.isTheBest = true;
                }
                num++;
                // One rank counter for all players; the status text is cleared for each of them.
                dataFightInfo.Rank = num;
                dataFightInfo.PlayerStat = string.Empty;
                // A row is added only when the rank exceeds the existing row count. Unlike the
                // two-team layout, no padding rows are added.
                if (this.items.Count < num)
                {
                    Transform transform = this.addItemByNull();
                    this.items.Add(transform.GetComponent<PartFightInfoItem>());
                    this.items[num - 1].SetLeftData(null, null);
                    this.items[num - 1].SetRightData(null, null);
                }
                this.items[num - 1].gameObject.name = num.ToString();
                this.items[num - 1].SetLeftData(dataFightInfo, new Callback<DataFightInfo, GameObject>(this.SelectDataFightInfo));
            }
            this.grid.sorting = UIGrid.Sorting.None;
            this.grid.onCustomSort = new Comparison<Transform>(this.Sort);
            this.grid.repositionNow = true;
            this.grid.transform.parent.GetComponent<UIPanel>().Refresh();
            base.gameObject.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Overridden with an empty body, so it has no effect on this screen.
        /// </summary>
        public override void ToLeft()
        {
        }

        public override void ToRight()
        {
        }

        public static GameObject Load(GameObject root)
        {
            GameObject gameObject = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightUIBattleResultInf", typeof(GameObject)) as GameObject;
            gameObject = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
            gameObject.transform.parent = root.transform;
            ExpandTools.Reset(gameObject.transform);
            UIFightBatlleInfo.Adaption(gameObject);
            return gameObject;
        }

        /// <summary>
        /// Orders rows by their names read as integers, so "9" comes before "10" (9 &lt; 10 gives
        /// -1). A row name that is not an integer makes int.Parse throw.
        /// </summary>
        private int Sort(Transform a, Transform b)
        {
            int num = int.Parse(a.name);
            int num2 = int.Parse(b.name);
            if (num > num2)
            {
                return 1;
            }
            if (num == num2)
            {
                return 0;
            }
            return -1;
        }
    }
}
