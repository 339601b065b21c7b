/*
 * Fills one row of the team qualifying leaderboard. It works either from a QualifyingTeamRankData
 * entry or, when OnlySelf is set, from the player's own team data in ProxyQualifyingTeam. The
 * score is mapped to a Dan tier by GetDataByScore. That tier's level is then looked up again by id
 * to get the honor icon and name. The rank is shown as a medal, a number or a percentage depending
 * on how high it is.
 */
using CSUI.Core;
using UnityEngine;

public class QualifyingTeamRankItem : QualifyingRankItemBase
{
    public override void UpdateUI(DataBase data)
    {
        // These defaults stay in place when no rank entry is given. With them the row shows rank
        // 1000, no honor, an empty name and score 0.
        int rankOrder = 1000;
        int honorId = 0;
        string name = string.Empty;
        int honor = 0;

        QualifyingTeamRankData curRankData = data as QualifyingTeamRankData;

        // The self row hides itself if the team, the rank data or the rank list is missing.
        // Otherwise it takes the rank from MyTeamRank and the score from the team's
        // QualifyingScore, but only when a rank entry was also passed in.
        if (OnlySelf)
        {
            if (ProxyQualifyingTeam.Instance.TeamData == null || 
                ProxyQualifyingTeam.Instance.RankData == null || 
                ProxyQualifyingTeam.Instance.RankData.RankList == null)
            {
                gameObject.SetActive(false);

                return;
            }
            else
            {
                gameObject.SetActive(true);

                if (curRankData != null)
                {
                    rankOrder = ProxyQualifyingTeam.Instance.RankData.MyTeamRank;
                    honor = ProxyQualifyingTeam.Instance.TeamData.QualifyingScore;

                    // A rank of 0 or less counts as not ranked, and the rank column then shows
                    // "--".
                    if (rankOrder <= 0)
                    {
                        _meRank = false;
                    }
                    else
                    {
                        _meRank = true;
                    }
                }

                HeadSprite.spriteName = "icon_5_team_" + ProxyQualifyingTeam.Instance.TeamData.HonorId;
                HeadSprite.atlas = UITools.UpdateAtlas(HeadSprite.spriteName);

                Dan dan = XmlsManager.Inst.dan.GetDataByScore(honor);
                if (dan != null)
                {
                    honorId = dan.level;
                }

                name = ProxyQualifyingTeam.Instance.TeamData.TeamName;
                BacSprite.spriteName = "comm_1_board_list_self_L";
            }
        }
        else
        {
            if (curRankData != null)
            {
                name = curRankData.TeamName; 
                honor = curRankData.QualifyingScore;
                rankOrder = curRankData.Rank;

                Dan dan = XmlsManager.Inst.dan.GetDataByScore(honor);
                if (dan != null)
                {
                    honorId = dan.level;
                }

                // _allCount is the number of entries in the full rank list and is the denominator
                // for the percentage shown for ranks above 50.
                _allCount = ProxyQualifyingTeam.Instance.RankData.RankList.Count;
            }

            BacSprite.spriteName = "comm_1_board_list_L";
            HeadSprite.spriteName = "icon_5_team_" + curRankData.HonorId;
            HeadSprite.atlas = UITools.UpdateAtlas(HeadSprite.spriteName);
        }

        // rank
        if (!OnlySelf || OnlySelf && _meRank)
        {
            // Ranks 1 to 3 get a medal sprite, 4 to 50 a plain number, and anything higher a
            // percentage of the list. For example, rank 100 in a list of 400 gives (int)(100f /
            // 400 * 100) = 25.
            if (rankOrder <= 3)
            {
                RankSprite.gameObject.SetActive(true);

                if (rankOrder == 1)
                {
                    RankSprite.spriteName = "comm_1_icon_1st_phb";
                }
                else if (rankOrder == 2)
                {
                    RankSprite.spriteName = "comm_1_icon_2nd_phb";
                }
                else if (rankOrder == 3)
                {
                    RankSprite.spriteName = "comm_1_icon_3rd_phb";
                }

                RankLbl.gameObject.SetActive(false);
                RankRateLbl.gameObject.SetActive(false);
            }
            else if (rankOrder <= 50)
            {
                RankSprite.gameObject.SetActive(false);
                RankRateLbl.gameObject.SetActive(false);

                RankLbl.gameObject.SetActive(true);
                RankLbl.text = rankOrder.ToString();
            }
            else
            {
                RankSprite.gameObject.SetActive(false);
                RankLbl.gameObject.SetActive(false);

                RankRateLbl.gameObject.SetActive(true);

                // A rank beyond the list size is capped at 100 percent.
                if (rankOrder > _allCount)
                {
                    RankRateLbl.text = string.Format(LanguageManager.GetText("WINQUALIFYING_TEAMRANK_1"), 100);
                }
                else
                {
                    RankRateLbl.text = string.Format(LanguageManager.GetText("WINQUALIFYING_TEAMRANK_1"), (int)((float)rankOrder / _allCount * 100));
                }
            }
        }
        else
        {
            RankSprite.gameObject.SetActive(false);
            RankRateLbl.gameObject.SetActive(false);

            RankLbl.gameObject.SetActive(true);
            RankLbl.text = "--";
        }

        // honor
        Dan honorData = XmlsManager.Inst.dan.GetDataById(honorId);
        // honorId stays 0 when no tier matched the score. If GetDataById then finds no row, the
        // honor icon is hidden and its label cleared. The atlas and sprite are replaced only when
        // the small-icon atlas loads.
        if (honorData != null)
        {
            UIAtlas curAtlas = UITools.UpdateAtlas(honorData.danpic + "_small");
            if (curAtlas != null)
            {
                HonorSprite.atlas = curAtlas;
                HonorSprite.spriteName = honorData.danpic + "_small";
            }
            HonorSprite.gameObject.SetActive(true);

            HonorLbl.text = honorData.danname;
        }

        else
        {
            HonorSprite.gameObject.SetActive(false);
            HonorLbl.text = string.Empty;
        }

        // name
        NameLbl.text = name; 

        // score
        ScoreLbl.text = honor.ToString();
        // Negative scores are shown as 0.
        if (honor < 0)
        {
            ScoreLbl.text = "0";
        }

        // Team rows never show military rank or level.
        MilitaryRankLbl.gameObject.SetActive(false);
        MilitaryRankSprite.gameObject.SetActive(false);
        LevelLbl.gameObject.SetActive(false);

        RefreshUI();
    }

    // 刷新UI表现
    public void RefreshUI()
    {
    }      
}
