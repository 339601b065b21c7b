/*
 * A confirm dialog for leaving the team: Invoke_Close returns to the team manager panel, and
 * Invoke_Submit sends a quit request and then closes that manager.
 */
using UnityEngine;
using Broadcast;
using CSUI;

public class QuitTeamConfirm : MonoBehaviour
{
    public GameObject TeamQManagerPanel;

    void Start()
    {
       

    }
    public void Invoke_Close()
    {
        TeamQManagerPanel.SetActive(true);
        gameObject.SetActive(false);
    }
    public void Invoke_Submit()
    {
        new NetSendQualifyingTeamQuit();

        TeamQManagerPanel.SetActive(true);
        TeamQManagerPanel.GetComponent<WinTeamQManager>().Close();
    }
}
