/*
 * Draws the player's honor-level experience bar and rank labels on the fight UI. Refresh reads the
 * pre-fight level and experience from GameProData, then sizes the curExp bar against allExp's
 * width. When isResult is true, it adds the fight's gain and passes the total to Calculation.
 * Calculation rolls that total over the levelup table's thresholds and returns the new level plus
 * the leftover experience. That resulting level then picks the current and next rank icons and
 * names.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class PartFighExp
    {
        public GameObject root;

        /// <summary>
        /// Bar for the experience held before the fight, sized as a fraction of allExp's width.
        /// </summary>
        public UISprite curExp;
        
        /// <summary>
        /// Bar for the experience after the fight's gain, shown only when Refresh runs with
        /// isResult true.
        /// </summary>
        public UISprite addExp;

        /// <summary>
        /// Full-length bar; its width is the 100% reference for both other bars.
        /// </summary>
        public UISprite allExp;

        public UISprite curRankIcon;

        public UISprite nextRankIcon;

        public UILabel curExpLab;

        public UILabel needExpLab;

        public UILabel curRankLab;

        public UILabel nextRankLab;

        /// <summary>
        /// In the Bot, GkS and PersonS modes, addValue is replaced by the current map's exp and the
        /// starting experience stays 0, so the bar begins empty. In every other mode, the caller's
        /// addValue is kept.
        /// </summary>
        public virtual void Refresh(int addValue = 0, bool isResult = false)
        {
            int exp = 0;

            int needExp = 0;

            int nextExp = 0;

            if (PhotonTool.lastRoomData.gameMode == "Bot" || PhotonTool.lastRoomData.gameMode == "GkS" || PhotonTool.lastRoomData.gameMode == "PersonS")
            {
                addValue = Combat.Game.CombatModeBOT.CurMap.exp;
            }
            else
            {
                nextExp = GameProData.Inst().player.me.fightBeforeExp;
            }

            // Despite its name, exp holds the pre-fight level, not an amount of experience;
            // needExp is that level's threshold from the levelup table.
            exp = GameProData.Inst().player.me.fightBeforeLv;
            needExp = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(exp).needexp;

            // Example: 50 of 200 needed gives 0.25, so a 300-wide allExp makes curExp 75 wide.
            float per = (((float)nextExp / needExp));

            int maxWidth = this.allExp.width;
            curExp.width = (int)(maxWidth * per);
            curExp.enabled = true;

            int addData = nextExp;
            int liv = 0;
            if (isResult)
            {
                addExp.enabled = true;
                nextExp += addValue;
                addData = nextExp;
                // Example: the player is at level 3, which needs 200, and has 150 before gaining
                // 100. The 250 rolls over to level 4 with 50 left. If level 4 needs 300, the
                // addExp bar is 50/300 of full width and needExp becomes 250.
                liv = Calculation(nextExp, out addData);

                int oneNeedExp = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(liv).needexp;

                // After a level-up, the old-level bar is hidden and the guide flag is set to 1;
                // otherwise the flag is reset to 0.
                if (liv > exp)
                {
                    curExp.enabled = false;
                    GameProData.Inst().isRunGuidePartByFightCount = 1;
                }
                else
                {
                    GameProData.Inst().isRunGuidePartByFightCount = 0;
                }
                float addPer = (((float)addData / oneNeedExp));

                addExp.width = (int)(maxWidth * addPer);

                needExp = oneNeedExp - addData;
            }
            else
            {
                addExp.enabled = false;
            }

            // liv stays 0 when isResult is false, so the icons and names fall back to the
            // pre-fight level.
            if (liv == 0)
            {
                liv = exp;
            }
            Levelup curData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(liv);
            Levelup nextData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(liv+1);

            curExpLab.text = addData.ToString();
            needExpLab.text = string.Format(LanguageManager.GetText("FIGHT_TIP_PARTFIGH_EXP"), needExp);

            if (curRankIcon != null)
            {
                curRankIcon.spriteName = curData.icon;
                curRankIcon.atlas = UITools.UpdateAtlas(curData.icon);
            }

            if (nextRankIcon != null)
            {
                nextRankIcon.atlas = UITools.UpdateAtlas(nextData.icon);
                nextRankIcon.spriteName = nextData.icon;
            }
            if (curRankLab != null)
            {
                curRankLab.text = curData.name;
            }
            if (nextRankLab != null)
            {
                nextRankLab.text = nextData.name;
            }
        }

        //计算经验是否全部变化， 并返回对应的等级
        public int Calculation(int exp, out int oexp)
        {
            oexp = 0;
            // Starts from the pre-fight level, so exp passed in must be counted from the start of
            // that level.
            int curLevel = GameProData.Inst().player.me.fightBeforeLv;//当前等级
            Levelup istLevelupData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(curLevel);
            int needexp = istLevelupData.needexp;//达到下一等级所需经验

            int total = XmlsManager.Inst.levelup.list.Count;

            // The loop is left only through the returns. The comparison is strict, so experience
            // exactly equal to a threshold stays at the current level with a full bar. Once the
            // level reaches the levelup list's count, the leftover is returned as is, even when it
            // is above the threshold.
            int t = 1;
            while (t == 1)
            {
                if (exp > needexp)//刷新经验大余需要经验
                {
                    exp -= needexp;//扣除需要经验
                    curLevel++;
                    Levelup dt =  XmlsManager.Inst.levelup.GetHonorLvDataByLevel(curLevel);//下一等级属性

                    needexp = dt.needexp;//刷新等级经验
                }
                else
                {
                    oexp = exp;
                    return curLevel;
                }

                if (curLevel >= total)
                {
                    oexp = exp;
                    return curLevel;
                }
            }

            return curLevel;
        }
    }
}
