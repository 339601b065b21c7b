using UnityEngine;

/// <summary>
/// One row of the damage list in the skada panel: name and damage dealt to the player.
/// </summary>
public class PartHurterItem : MonoBehaviour
{
    public UISprite team;
    public UILabel playerName;
    public UILabel dmg;

    public void SetData(PlayerDMG data)
    {
        if (team != null)
            team.spriteName = data.team == FightTeam.TeamA ? "batt_6_board_bluecamp" : "batt_6_board_redcamp";
        if (playerName != null)
            playerName.text = data.name;
        if (dmg != null)
            dmg.text = data.totalDmg.ToString();
    }
}
