/*
 * Fills the player's own info card in the qualifying room from the local player data once Init is
 * called with the room manager. RefreshData shows the name and team, the sum of all qualifying
 * scores, a fixed text for the win label and a fixed slider value. It does nothing when the player
 * has no qualifying data.
 */
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class QualifyRoomMyInfoPanel : MonoBehaviour
{
    public UILabel playerName;

    public UILabel teamName;

    public UILabel DanName;

    public UILabel WinProbability;

    public UISlider sldier;

    public UILabel ScoreLab;

    private WinQualifyingRoomManager _manager;

    public void Init(WinQualifyingRoomManager manager)
    {
        _manager = manager;
        RefreshData();
    }

    void RefreshData()
    {
        QualifyingPersonData p = GameProData.Inst().player.me.QualifyingPersonData;
        if (p != null)
        {
            playerName.text = GameProData.Inst().player.me.playerName;
            teamName.text = GameProData.Inst().player.me.fightTeamName;

            int allScore = 0;
            for (int i = 0; i < p.scoreList.Count; i++)
            {
                // For example, scores {3, 5, 2} give 10, and an empty list shows 0.
                allScore += p.scoreList[i];
            }

            ScoreLab.text = allScore.ToString();
                
            WinProbability.text = LanguageManager.GetText("WINQUALIFYING_THROUGH_THEVICTORY");
            sldier.value = 0.3f;


        }
    }
}
