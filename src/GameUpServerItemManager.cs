/*
 * One server-group entry in a server list window; it shows the group id and asks that window to
 * show its servers.
 */
using UnityEngine;

public class GameUpServerItemManager : MonoBehaviour {

    public UIToggle mToggle;
    public UILabel serverName;
    private ServerAllListManager _winServer;
    public string ServerID;

    /// <summary>
    /// Must be called before SelectServerGroup or ShowServers, because both go through _winServer,
    /// which only this method sets.
    /// </summary>
    public void Init(ServerAllListManager winServer, string serverGroupId)
    {
        _winServer = winServer;
        ServerID = serverGroupId;
        serverName.text = serverGroupId;
    }

    public void SelectServerGroup()
    {
        _winServer.ShowServers(ServerID);
    }

    /// <summary>
    /// Same as SelectServerGroup, but it also turns the entry's toggle on.
    /// </summary>
    public void ShowServers()
    {
        _winServer.ShowServers(ServerID);
        mToggle.value = true;
    }

    public void Clear()
    {
    }
}
