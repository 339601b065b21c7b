/*
 * Team entry panel. InitTeamPanel shows or hides it, and its two button handlers open the
 * WinCreateQualifyingTeam and WinSearchFightTeam windows through UIManager.
 */
using CSUI.Core;



using Broadcast;
using UnityEngine;

public class QualifyingTeamInitPanel : MonoBehaviour
{
    public GameObject CreateTeam;
    public GameObject SearchTeam;

    public void InitTeamPanel(bool isShow)
    {
        gameObject.SetActive(isShow);
    }

    void Start()
    {

    }

    public void Invoke_CreateTeam()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinCreateQualifyingTeam, null);
    }

    public void Invoke_SearchTeam()
    {
         UIManager.GetInstance().ShowWindow(HudType.WinSearchFightTeam, null);
    }
}
