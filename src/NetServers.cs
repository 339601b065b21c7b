/*
 * ServerData holds one server's login endpoint, names, flags and last-landing info. ServerDataList
 * indexes servers by id, groups ids by GameUpServerName, keeps separate chat-server and
 * last-landed lists, and keeps a list of ids to check. The current server id is persisted in
 * PlayerPrefs under "LastServerId", while CurServer comes from AppStartManager's selected server.
 */
using UnityEngine;
using System.Collections.Generic;
using AppStart;

public class ServerData
{
    private string _newServerIp = "203.0.113.10";
    private ushort _newServerPost = 11000;

    public string loginServerIp;
    public ushort loginServerPost;

    public int GameServerPlayCount = -1;

    public bool isLinkNewServer = false;
    public int checkNumber;

    public int id;
    public string GameServerName = string.Empty;
    public string GameUpServerName = string.Empty;

    public ushort GameServerCount = 0;
    //岛屿gameServer
    public byte GameServerISLand = 0;
    public int LastLandTime = -1;
    public int LastLandId = -1;
    public bool isLandGameServerOk = false;
    public bool isLandLoginServerOK = false;

    public byte vPlatType;
    public byte isNewServer = 0;
    public byte isRecommend = 0;
    public byte None = 0;

    /// <summary>
    /// Wraps private fields that start with built-in defaults; a set replaces them.
    /// </summary>
    public string newServerIP 
    {
        set
        {
            _newServerIp = value;
        }
        get
        {
            return _newServerIp;
        }
    }

    public ushort newServerPost
    {
        set
        {
            _newServerPost = value;
        }
        get
        {
            return _newServerPost;
        }
    }

    /// <summary>
    /// Includes only the id, login endpoint, new and recommend flags and island value.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[ ServerData id={0}, ip={1}, port={2} ,new={3},Recommend={4}, GameServerISLand={5}]",
            id, loginServerIp, loginServerPost, isNewServer, isRecommend, GameServerISLand);
    }
}


public class ServerDataList
{
    public Dictionary<string, List<int>> _gameUpServerList = new Dictionary<string, List<int>>();

    private int m_curServerID = 0;
    private Dictionary<int, ServerData> _ServerList = new Dictionary<int, ServerData>();
    private Dictionary<int, ServerData> _ChatServerList = new Dictionary<int, ServerData>();
    private List<ServerData> _LastLandServerList = new List<ServerData>();
    private List<int> _checkServerID = new List<int>();

    #region 显示服务器在线状态 
    /// <summary>
    /// The getter reads PlayerPrefs rather than m_curServerID, so the value survives restarts.
    /// PlayerPrefs.GetInt returns 0 when the key was never set.
    /// </summary>
    public int curServerID
    {
        get
        {
            return PlayerPrefs.GetInt("LastServerId");
        }
        set
        {
            PlayerPrefs.SetInt("LastServerId", value);
            m_curServerID = value;
           
        }
    }
    /// <summary>
    /// Independent of curServerID; it returns whatever AppStartManager has selected.
    /// </summary>
    public ServerData CurServer
    {
        get
        {
            return AppStartManager.Inst.server.SelectServer;
        }
    }

    /// <summary>
    /// The server map replaces entries by id. The check list and group list are appended without a
    /// duplicate check, so adding the same id twice lists it twice there.
    /// </summary>
    public void AddItem(ServerData data)
    {
        if (_ServerList.ContainsKey(data.id))
        {
            _ServerList[data.id] = data;
        }
        else
        {
            _ServerList.Add(data.id, data);
        }
        _checkServerID.Add(data.id);
        if(!_gameUpServerList.ContainsKey(data.GameUpServerName))
        {
            _gameUpServerList.Add(data.GameUpServerName, new List<int>());
        }
        _gameUpServerList[data.GameUpServerName].Add(data.id);
    }

    /// <summary>
    /// Appended without a duplicate check, in call order.
    /// </summary>
    public void AddLastLandServer(ServerData vData)
    {
        _LastLandServerList.Add(vData);
    }

    public void AddChatServerList(ServerData vData)
    {
        if(_ChatServerList.ContainsKey(vData.id))
        {
            _ChatServerList[vData.id] = vData;
        }
        else
        {
            _ChatServerList.Add(vData.id, vData);
        }
        
    }

    /// <summary>
    /// This and the other collection properties return the live internal collections.
    /// </summary>
    public Dictionary<int, ServerData> chatServerList
    {
        get
        {
            return _ChatServerList;
        }
    }

    public List<ServerData> lastLandServerList
    {
        get
        {
            return _LastLandServerList;
        }
    }

    public Dictionary<int, ServerData> serverList
    {
        get
        {
            return _ServerList;
        }
    }

    /// <summary>
    /// Clears only the check list; the server map and groups keep their entries.
    /// </summary>
    public void ClearCheckServerID()
    {
        _checkServerID.Clear();
    }

    public List<int> checkServerID
    {
        get
        {
            return _checkServerID;
        }
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public ServerData findServerByID(int ServerId)
    {
        if (_ServerList.ContainsKey(ServerId))
        {
            return _ServerList[ServerId];
        }

        return null;
    }
   
    #endregion
}
