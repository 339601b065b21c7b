/*
 * Fills the base-info labels from the local player: name, team name, and the honor rank name and
 * icon looked up by player level. These are written only when the player already has
 * QualifyingPersonData, though none of its fields are read. RefreshData writes nothing.
 */
using UnityEngine;

public class PersonQBaseInfoPanel : MonoBehaviour {

    public UILabel playerName;
    public UILabel RankName;
    public UISprite RankLv;
    public UILabel TeamName;

    public void InitPanel(WinQualifyingPersonPanel PanelManager)
    {
        QualifyingPersonData data = GameProData.Inst().player.me.QualifyingPersonData;
        if (data != null)
        {
            playerName.text = GameProData.Inst().player.me.playerName;
            TeamName.text = GameProData.Inst().player.me.fightTeamName;
            RankLv.spriteName = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).icon;
            RankLv.atlas = UITools.UpdateAtlas(RankLv.spriteName);
            RankName.text = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).name;
        }
    }

    public void RefreshData(QualifyingPersonData data)
    {
        if (data != null)
        {
        }
    }
}
