/*
 * Lets the local player switch teams in a Photon room. Start caches the two team names. On every
 * FixedUpdate the room's players are sorted into lists by their team custom property, and
 * checkCanChooseTeam enables only the toggle of the team the local player is not on. The click
 * handlers send a custom event to the server with 1 or 2 to pick a team.
 */
using UnityEngine;
using CS.Net;
using CSUI.Core;
using System.Collections.Generic;


public class SystemSetItem : MonoBehaviour
{

    public SystemSetItem()
    {

    }
}


public class TeamAtoTeamBSet : MonoBehaviour
{

    /// <summary>
    /// 队伍A选择
    /// </summary>
    string teamAName;
    /// <summary>
    /// 队伍B选择
    /// </summary>
    string teamBName;

    public UIToggle ToggleTeamA;
    public UIToggle ToggleTeamB;

    public UILabel teamAChangeLab;
    public UILabel teamBChangeLab;

    /// <summary>
    /// These lists are rebuilt from scratch on every FixedUpdate. Players whose team property
    /// matches neither name go into neither list.
    /// </summary>
    List<PhotonPlayer> teamAPlayers = new List<PhotonPlayer>();
    List<PhotonPlayer> teamBPlayers = new List<PhotonPlayer>();

    void Start()
    {
        teamAName = RoomMultiplayerMenuStrs.TeamAName;
        teamBName = RoomMultiplayerMenuStrs.TeamBName;

    }

    void FixedUpdate()
    {
        teamAPlayers.Clear();
        teamBPlayers.Clear();


        // The lists are cleared before filling, so players who have left the room drop out on the
        // next step.
        foreach (PhotonPlayer player in PhotonNetwork.playerList)
        {
            if ((string)player.customProperties[NormalConstCustom.TeamName] == teamAName)
            {
                teamAPlayers.Add(player);
            }
            else if ((string)player.customProperties[NormalConstCustom.TeamName] == teamBName)
            {
                teamBPlayers.Add(player);

            }
        }


        checkCanChooseTeam();

    }

    void checkCanChooseTeam()
    {
        // A player on team A, or on no team, falls here: only B is choosable and only B's change
        // label shows.
        if ((string)PhotonNetwork.player.customProperties[NormalConstCustom.TeamName] != teamBName)
        {
            if (teamAName != null && teamBName != null)
            {
                setTeamCanChoose(ToggleTeamA, false);
                setTeamCanChoose(ToggleTeamB, true);
                teamAChangeLab.gameObject.SetActive(false);
                teamBChangeLab.gameObject.SetActive(true);
            }
        }
        else if ((string)PhotonNetwork.player.customProperties[NormalConstCustom.TeamName] != teamAName)
        {
            if (teamAName != null && teamBName != null)
            {
                setTeamCanChoose(ToggleTeamA, true);
                setTeamCanChoose(ToggleTeamB, false);
                teamAChangeLab.gameObject.SetActive(true);
                teamBChangeLab.gameObject.SetActive(false);
            }
        }
        else
        {
            if (teamAName != null && teamBName != null)
            {
                setTeamCanChoose(ToggleTeamA, true);
                setTeamCanChoose(ToggleTeamB, true);
                teamAChangeLab.gameObject.SetActive(true);
                teamBChangeLab.gameObject.SetActive(true);
            }
        }


    }

    void setTeamCanChoose(UIToggle vTogg, bool icCanChoose)
    {
        // The collider and the toggle value are set together, so a choosable team also shows as
        // checked.
        vTogg.GetComponent<BoxCollider>().enabled = icCanChoose;
        vTogg.value = icCanChoose;
    }




    /// <summary>
    /// 点击队伍A
    /// </summary>
    public void clickTeamA()
    {
        if (ToggleTeamA)
        {
            // Team A is sent as 1 and team B as 2. clickTemaB sends its event without the toggle
            // check used here.
            CustomEventManager.SendToServer(107, 1);
        }
        Debug.Log("clickTeamA() --->?");
    }

    /// <summary>
    /// 点击队伍B
    /// </summary>
    public void clickTemaB()
    {
        CustomEventManager.SendToServer(107, 2);
        Debug.Log("clickTemaB() --->?");
    }
}
