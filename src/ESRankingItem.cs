/*
 * Renders one leaderboard row from an ESBattleRankItem: head portrait, honor-level icon, rank,
 * name, level and score. Config stores the record and then refreshes.
 */
using UnityEngine;

public class ESRankingItem : MonoBehaviour
{
    public UISprite faceSprite;
    public UISprite rankSprite;
    public UILabel lb_name;
    public UILabel lb_rank;
    public UILabel lb_level;
    public UILabel lb_score;
    ESBattleRankItem mESRank;

    public void Config(ESBattleRankItem rank)
    {
        mESRank = rank;
        Refresh();
    }
	
    void Refresh()
    {
        if (faceSprite != null)
        {
            faceSprite.gameObject.SetActive(true);
            UITools.SetHeadPortrait(faceSprite, mESRank.icon);
        }
        // Levels of 0 or below are looked up as level 1, so a level 0 player still gets the level
        // 1 icon.
        Levelup data = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(mESRank.level>0?mESRank.level:1);
        if (data != null)
        {
            UISprite sp = rankSprite.GetComponent<UISprite>();
            if (sp != null)
            {
                sp.atlas = UITools.UpdateAtlas(data.icon);
                sp.spriteName = data.icon;
            }
        }
       
       
        lb_rank.text = string.Empty + mESRank.rank;
        lb_name.text = string.Empty + mESRank.name;
        lb_level.text = UITools.GetLevelStr(mESRank.level);
        // NGUI color tags give the localized score caption and the value separate colors.
        lb_score.text = string.Format("[88b6c5]{0}:[-][00c6ff]{1}[-]", LanguageManager.GetText("WINESREPORT_SCORE"),mESRank.score);
    }
}
