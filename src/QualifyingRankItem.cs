/*
 * Fills one ranking row from either a friend rank message or a server rank entry. The OnlySelf row
 * uses only the type of the object passed in, not its values. It reads the local player's rank,
 * score and profile from the proxies, and sets _meRank when the player is ranked. Normal rows read
 * the entry itself. Both paths then share one display section: a medal sprite for ranks 1 to 3, a
 * plain number up to 50, and a top-percentage text beyond that. The row also shows the portrait,
 * flag, military rank from level and dan badge from score.
 */
using System.Collections.Generic;
using UnityEngine;

public class QualifyingRankItem : QualifyingRankItemBase
{
    public override void UpdateUI(DataBase data)
    {
        // Defaults used when nothing below supplies a value; for a normal row with no data, a rank
        // of 1000 falls into the percentage branch.
        int rank = 1000;
        int rankLevel = 0;
        int level = 1;
        string name = string.Empty;
        int score = 0;
        int icon = 0;
        int countryId = 0;

        //单独显示的排行Item
        if (OnlySelf)
        {
            // The self row needs both the rank message and the score data before anything is
            // drawn; otherwise the row keeps whatever it showed before.
            if (ProxyQualifying.Instance.MsgQualifyingRankData == null || ProxyQualifying.Instance.QualifyingScoreData == null)
            {
                return;
            }
            MsgRankData msgRankData = data as MsgRankData;
            DataRank dataRank = data as DataRank;
            if (msgRankData != null)
            {
                // Friend ranking: the rank comes from the rank message and the score from
                // GetCurStageScore; a rank of 0 or below marks the player as unranked.
                rank = ProxyQualifying.Instance.MsgQualifyingRankData.MeRank;
                icon = GameProData.Inst().player.me.icon;
                countryId = GameProData.Inst().player.me.CountryFlagId;
                score = ProxyQualifying.Instance.GetCurStageScore();
                if (rank <= 0)
                {
                    _meRank = false;
                }
                else
                {
                    _meRank = true;
                }
            }
            else if (dataRank != null)
            {
                icon = dataRank.icon;
                countryId = dataRank.country;
                // World ranking: the local player's entry is searched by id in the cached season
                // list. If the list is not cached yet, the method returns. If the id is absent,
                // _meRank stays false and rank stays 1000.
                string key = ProxyRankList.Instance.GetKey(E_RANKTYPE.GRID, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.MODEALL, E_RANKSCORETYPE.SEASON);
                if (!ProxyRankList.Instance.DicRankList.ContainsKey(key))
                {
                    return;
                }
                List<DataRank> dataRanks = ProxyRankList.Instance.DicRankList[key];
                _meRank = false;
                foreach (DataRank ranklist in dataRanks)
                {
                    if (ranklist.id == GameProData.Inst().player.me.playerID)
                    {
                        rank = ranklist.rank;
                        score = (int)ranklist.Score;
                        _meRank = true;
                        break;
                    }
                }
            }
            // The dan level is derived from the score; if no dan matches, rankLevel stays 0 and
            // the badge lookup further down receives id 0.
            Dan dan = XmlsManager.Inst.dan.GetDataByScore(score);
            if (dan != null)
            {
                rankLevel = dan.level;
            }
            // Profile fields are taken from the local player regardless of which branch ran above.
            level = GameProData.Inst().player.me.level;
            name = GameProData.Inst().player.me.playerName;
            icon = GameProData.Inst().player.me.icon;
            countryId = GameProData.Inst().player.me.CountryFlagId;
            BacSprite.spriteName = "comm_1_board_list_self_L";
        }
        else
        {
            MsgRankData msgRankData = data as MsgRankData;
            DataRank dataRank = data as DataRank;
            if (msgRankData != null)
            {
                FriendData friendData = null;
                // Profile fields come from the friend list, or else from the local player when the
                // id matches; anyone else keeps the defaults (level 1, empty name).
                if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(msgRankData.UserId))
                {
                    friendData = GameProData.Inst().mFriendManager.mFriendList[msgRankData.UserId];
                }
                if (friendData != null)
                {
                    level = friendData.level;
                    name = friendData.name;
                    icon = friendData.icon;
                    countryId = friendData.countryId;
                }
                else if (msgRankData.UserId == GameProData.Inst().player.me.playerID)
                {
                    level = GameProData.Inst().player.me.level;
                    name = GameProData.Inst().player.me.playerName;
                    icon = GameProData.Inst().player.me.icon;
                    countryId = GameProData.Inst().player.me.CountryFlagId;
                }
                // The rank is the row's position in the list panel's dictionary plus one;
                // FindDataIndex returns 1000 for a missing id, which gives 1001.
                rank = _manager.FindDataIndex(msgRankData.UserId) + 1;
                score = msgRankData.DataValue;
                Dan dan = XmlsManager.Inst.dan.GetDataByScore(score);
                if (dan != null)
                {
                    rankLevel = dan.level;
                }
                // _allCount is the denominator of the percentage text.
                _allCount = ProxyQualifying.Instance.MsgQualifyingRankData.AllCount;
                
            }
            else
            {
                // An entry that is neither type leaves the display values at their defaults, but
                // _allCount is still taken from the cached season list.
                if (dataRank != null)
                {
                    level = dataRank.level;
                    name = dataRank.name;
                    icon = dataRank.icon;
                    countryId = dataRank.country;
                    rank = dataRank.rank;
                    score = (int)dataRank.Score;
                    Dan dan = XmlsManager.Inst.dan.GetDataByScore(score);
                    if (dan != null)
                    {
                        rankLevel = dan.level;
                    }
                }
                string key = ProxyRankList.Instance.GetKey(E_RANKTYPE.GRID, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.MODEALL, E_RANKSCORETYPE.SEASON);
                if (!ProxyRankList.Instance.DicRankList.ContainsKey(key))
                {
                    return;
                }
                List<DataRank> dataRanks = ProxyRankList.Instance.DicRankList[key];
                _allCount = dataRanks.Count;
            }
            BacSprite.spriteName = "comm_1_board_list_L";
        }

        // The self row shows "--" when the player is unranked; every other row always shows a
        // rank.
        if ((OnlySelf && _meRank) || (OnlySelf == false))
        {
            if (rank < 4)
            {
                RankSprite.gameObject.SetActive(true);
                if (rank == 1)
                {
                    RankSprite.spriteName = "comm_1_icon_1st_phb";
                }
                else if (rank == 2)
                {
                    RankSprite.spriteName = "comm_1_icon_2nd_phb";
                }
                else if (rank == 3)
                {
                    RankSprite.spriteName = "comm_1_icon_3rd_phb";
                }
                RankLbl.gameObject.SetActive(false);
                RankRateLbl.gameObject.SetActive(false);
            }
            else if(rank <= 50)
            {
                RankSprite.gameObject.SetActive(false);
                RankRateLbl.gameObject.SetActive(false);
                RankLbl.gameObject.SetActive(true);
                RankLbl.text = rank.ToString();
            }
            else
            {
                RankSprite.gameObject.SetActive(false);
                RankLbl.gameObject.SetActive(false);
                RankRateLbl.gameObject.SetActive(true);
                // Above rank 50, the label shows a top percentage truncated to an integer: rank
                // 120 of 400 gives 120/400*100 = 30. A rank past _allCount shows 100.
                if (rank > _allCount)
                {
                    RankRateLbl.text = string.Format(LanguageManager.GetText("WINQUALIFYING_RANK_TOPNO"), 100);
                }
                else
                {
                    RankRateLbl.text = string.Format(LanguageManager.GetText("WINQUALIFYING_RANK_TOPNO"), ((int)((float)rank / _allCount * 100)).ToString());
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
        if (HeadSprite != null)
        {
            UITools.SetHeadPortrait(HeadSprite, icon);
        }

        if (CountrySprite != null)
        {
            UITools.SetCountryTxu(CountrySprite, countryId);
        }

        // The military rank comes from the player's level, with levels below 1 read as level 1.
        Levelup dataLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(level > 0 ? level : 1);
        MilitaryRankLbl.text = dataLevel.name;
        MilitaryRankSprite.spriteName = dataLevel.icon;
        UIAtlas uiatlas = UITools.UpdateAtlas(dataLevel.icon);
        MilitaryRankSprite.atlas = uiatlas;
        MilitaryRankSprite.MakePixelPerfect();

        Dan danConfig = XmlsManager.Inst.dan.GetDataById(rankLevel);
        if (danConfig != null)
        {
            // The dan badge uses the "_small" variant of the configured picture. The sprite is
            // replaced only when that atlas is found, but the badge is shown either way.
            UIAtlas dan = UITools.UpdateAtlas(danConfig.danpic + "_small");
            if (dan != null)
            {
                HonorSprite.atlas = dan;
                HonorSprite.spriteName = danConfig.danpic + "_small";
            }
            HonorSprite.gameObject.SetActive(true);
            HonorLbl.text = danConfig.danname;
        }
        else
        {
            HonorSprite.gameObject.SetActive(false);
            HonorLbl.text = string.Empty;
        }
        NameLbl.text = name;
        LevelLbl.text = UITools.GetLevelStr(level);
        ScoreLbl.text = score.ToString();
        // Negative scores are displayed as 0.
        if (score < 0)
        {
            ScoreLbl.text = "0";
        }
    }
}
