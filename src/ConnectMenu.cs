/*
 * Drives the lobby's connection to a Photon master server and turns menu requests into room joins.
 * Public Invoke_ methods build a QualifyingRoomData and store it as the single pending
 * ConnectAction. Each Update either runs a one-time ping sweep over the configured servers, or
 * reconnects when disconnected, drops a connection whose master address differs from the
 * configured IP and port, and runs the pending action once connected and ready. Photon callbacks
 * such as OnJoinedRoom then start scene loading. CustomEventManager routes incoming Photon events
 * and raises outgoing ones, and FastConnectMenu is a reduced path that connects and goes straight
 * to the guide training room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Fighting;
using Debug = UnityEngine.Debug;

public class ConnectMenu : Photon.MonoBehaviour {
    private System.Threading.Timer qualifyingTime; //排位定时器 
    private QualifyingRoomData qualifyingData = null;
    private string newRoomName;
    private string playerName;
    private RoomInfo[] allRooms;
    /// <summary>
    /// Cleared in OnConnectedToMaster once the master server connection succeeds.
    /// </summary>
    private bool connectingToMasterServer = true;
    /// <summary>
    /// Set when a join or scene load starts; cleared when leaving a room or when a join or create
    /// fails.
    /// </summary>
    private bool connectingToRoom;
    /// <summary>
    /// Countdown in seconds until the next reconnect attempt while disconnected; starts at 0, so
    /// the first attempt happens on the first disconnected frame.
    /// </summary>
    private float nextUpdateTime;
    private float updateConnectRate = 3f;
    private float updateRoomsRate = 2f;
    /// <summary>
    /// Seconds spent in a connecting state; Update forces a disconnect after 10 s so the reconnect
    /// branch can try again.
    /// </summary>
    private float timeout = 0;
    /// <summary>
    /// Holds at most one action, because AddConnectActionToQueue clears the list before adding;
    /// Update always executes index 0.
    /// </summary>
    private List<ConnectAction> _listConnectAction = new List<ConnectAction>();
    /// <summary>
    /// Player id passed to PhotonTool.SetAuthValues and copied into room data;
    /// Invoke_ESportJoinRoom overwrites it from the e-sport fight data.
    /// </summary>
    public static int mPhotonPlayerId = 0;
  
    /// <summary>
    /// Server entry whose ping probe is in flight; null means the next unprobed entry may be
    /// started.
    /// </summary>
    PhotonServerInfo tmpPhotonServerInfo;
    /// <summary>
    /// Seconds since the current probe began; a probe still running at 2 s is scored as 500.
    /// </summary>
    float pingTimeOut;
    /// <summary>
    /// While true, Update does nothing but the ping sweep; CheckPhotonPing clears it once every
    /// server entry has been probed.
    /// </summary>
    public static bool isfirstPing = false;
    private void Start()
    {
      
        // LoadMap pauses the message queue before a scene load, so it is switched back on when
        // this menu starts.
        PhotonNetwork.isMessageQueueRunning = true;
        Screen.lockCursor = false;
        newRoomName = "Room Name " + UnityEngine.Random.Range(111, 999);
        playerName = GameProData.Inst().player.me.playerID.ToString();

        // Falls back to the name saved by QualifyingJoinGame when the player id converts to an
        // empty string.
        if (playerName == string.Empty)
        {
            playerName = PlayerPrefs.GetString("PlayerName");
        }
        CustomEventManager.InitEvent();
        // When the e-sport data manager is in End or None, the normal server IP and port replace
        // whatever address GameProData held, so Update connects to the normal server.
        if (GameProData.Inst().DataManagerES.State == EESState.End||GameProData.Inst().DataManagerES.State==EESState.None)
        {
            GameProData.Inst().PhotonServerIp= GameProData.Inst().PhotonServerIpNormal;
            GameProData.Inst().PhotonServerPort= GameProData.Inst().PhotonServerPortNormal;
        }

        // Name and auth values are set here, before Update makes any connection attempt.
        PhotonNetwork.playerName = playerName;
        PhotonTool.SetAuthValues();
    }

    private void Update()
    {
        if (isfirstPing)
        {

            CheckPhotonPing();
            return;
        }
        // With no pending action, Update neither keeps the connection alive nor retries it.
        if (_listConnectAction.Count == 0)
        {
            return;
        }
        
        // Watchdog: the peer states below are the in-progress handshake steps; if they last more
        // than 10 s in total, the attempt is dropped.
        if (PhotonNetwork.networkingPeer.State == ClientState.Authenticating
         || PhotonNetwork.networkingPeer.State == ClientState.ConnectingToGameserver
         || PhotonNetwork.networkingPeer.State == ClientState.ConnectingToNameServer
         || PhotonNetwork.networkingPeer.State == ClientState.ConnectingToMasterserver)
        {
            timeout += Time.deltaTime;
            if (timeout > 10f)
            {
                timeout = 0;
                PhotonNetwork.Disconnect();
            }
        }
        // Reconnects at most once per updateConnectRate seconds: with dt 0.02, nextUpdateTime goes
        // 0 → -0.02, a connect is made and it resets to 3, then about 150 frames pass before the
        // next try.
        if (PhotonNetwork.connectionState == ConnectionState.Disconnected)
        {
            nextUpdateTime -= Time.deltaTime;
            if (nextUpdateTime > 0)
            {
                return;
            }
            nextUpdateTime = updateConnectRate;
            if (_listConnectAction.Count > 0)
            {
                // lastRoomData is recorded before connecting so OnJoinedRoom can later read its
                // gameMode.
                PhotonTool.lastRoomData = _listConnectAction[0].RoomData;
            }
            timeout = 0;
           

            PhotonTool.ConnectToMaster(GameProData.Inst().PhotonServerIp, GameProData.Inst().PhotonServerPort);
            

        }
        else if (PhotonNetwork.connectionState != ConnectionState.Connecting
            && PhotonNetwork.connectionState != ConnectionState.InitializingApplication
            && PhotonNetwork.connectionState != ConnectionState.Disconnecting)
        {

            // Builds the address form the peer reports, e.g. IP "host" with port 5055 gives
            // "host:5055", and port 0 gives just "host".
            string offest = GameProData.Inst().PhotonServerPort == 0 ?
                        GameProData.Inst().PhotonServerIp
                        : GameProData.Inst().PhotonServerIp + ":" + GameProData.Inst().PhotonServerPort;

            // If connected to a different master than configured, disconnecting lets the
            // Disconnected branch reconnect to the configured one on later frames.
            if (!PhotonNetwork.networkingPeer.MasterServerAddress.Equals(offest))
            {
                PhotonNetwork.Disconnect();
            }
            else if (PhotonNetwork.connectedAndReady)
            {
                // DoConnectAction returns false only for a null action or an unmatched type; such
                // an action stays at the head and is retried every frame.
                ConnectAction action = _listConnectAction[0];
                if (DoConnectAction(action))
                {
                    _listConnectAction.Remove(action);
                }
            }
        }
    }

    /// <summary>
    /// Probes the servers in mPhotonInfos one per call sequence: connect, wait for Connected or 2
    /// s, record delay, disconnect, then move to the next entry whose ping flag is still false.
    /// </summary>
    void CheckPhotonPing()
    {
         
        // Starts a probe only when none is running; if every entry is already probed, nothing is
        // started.
        if (tmpPhotonServerInfo == null)
        {
            foreach (PhotonServerInfo item in GameProData.Inst().mPhotonInfos.Values)
            {
               
                if (!item.ping)
                {
                    pingTimeOut = 0;
                    tmpPhotonServerInfo = item;
                    PhotonNetwork.offlineMode = false;
                    PhotonNetwork.ConnectToMaster(item.ip, item.port, "cs", "v.0.0.1");
                  
                    break;
                }
            }
        }
        else
        {
            
            pingTimeOut += Time.deltaTime;
            // A successful connection records the measured round-trip time and marks the entry
            // done.
            if (PhotonNetwork.connectionState == ConnectionState.Connected)
            {
                //按ping顺序连服
                GameProData.Inst().mPhotonInfos[tmpPhotonServerInfo.channel].delay = PhotonNetwork.GetPing();
                GameProData.Inst().mPhotonInfos[tmpPhotonServerInfo.channel].ping = true;
                PhotonNetwork.Disconnect();
                tmpPhotonServerInfo = null;
            }
            // Still unconnected after 2 s counts as a delay of 500 and the entry is marked done
            // anyway.
            if (tmpPhotonServerInfo != null)
            {
                {
                    if (pingTimeOut >= 2)
                    {
                        GameProData.Inst().mPhotonInfos[tmpPhotonServerInfo.channel].delay = 500;
                        GameProData.Inst().mPhotonInfos[tmpPhotonServerInfo.channel].ping = true;
                        PhotonNetwork.Disconnect();
                        tmpPhotonServerInfo = null;
                    }
                }
            }
        }
        // The sweep ends once every entry is marked pinged; an empty server table ends it
        // immediately, since 0 equals the count.
        int allchechCount = 0;
        foreach (PhotonServerInfo item in GameProData.Inst().mPhotonInfos.Values)
        {
            if (item.ping)
            {
                allchechCount++ ;
            }
        }
        if (allchechCount == GameProData.Inst().mPhotonInfos.Count)
        {
            
            isfirstPing = false;
            // Picks the lowest delay only if no channel was chosen yet: delays 120, 80, 500 move
            // temp 500 → 120 → 80 and choose the 80 entry; if all are 500, none is strictly less
            // and the channel stays 0.
            if(NetReceivePhotonServer.mCurrPhotonChannel ==0)
            {
                int temp = 500;
                
                foreach (PhotonServerInfo item in GameProData.Inst().mPhotonInfos.Values)
                {
                    if (item.delay < temp)
                    {
                        temp = item.delay;
                        NetReceivePhotonServer.mCurrPhotonChannel = item.channel;
                    }
                }
            }
           
        }

    }

    void ChangePhotonMasterServer()
    {
        UnityEngine.Debug.LogError(GameProData.Inst().PhotonServerIp + ",");
        // Reconnects to the currently configured master IP and port, logging the IP first.
        PhotonTool.ConnectToMaster(GameProData.Inst().PhotonServerIp, GameProData.Inst().PhotonServerPort);
    }

    /// <summary>
    /// Waits one fixed update, then pauses Photon's message queue so incoming messages are held
    /// while the loading scene takes over.
    /// </summary>
    private IEnumerator LoadMap(string sceneName)
    {
        connectingToRoom = true;
        yield return new WaitForFixedUpdate();
        PhotonNetwork.isMessageQueueRunning = false;
        LoadingScenceProgressManager.StartLoadingScence();
    }
    void OnJoinedRoom()
    {
        // lastRoomData was set by Update before connecting, so the mode here is the one from the
        // pending action.
        string mode = PhotonTool.lastRoomData.gameMode;
        SetPlayerInfo();
        // Guide rooms load the map named in the room's custom properties; otherwise an
        // ESP_GAMEOVER event is sent when the lobby is of Default type.
        if (mode == "Guide")
        {
            StartCoroutine(LoadMap((string)PhotonNetwork.room.customProperties[NormalConstRoom.MapName]));
        }
        else if (PhotonNetwork.lobby == null)
        {
            UnityEngine.Debug.LogError(" Photon Lobby Join Failed ");
        }
        else if (PhotonNetwork.lobby.Type == LobbyType.Default)
        {
            CustomEventManager.SendToServer((byte)EESPlayerMsg.ESP_GAMEOVER);
        }

    }

    void OnJoinedLobby()
    {

    }

    void OnLeftRoom()
    {
        connectingToRoom = false;
    }

    void OnPhotonJoinRoomFailed()
    {
        connectingToRoom = false;
    }

    void OnPhotonCreateRoomFailed()
    {
        connectingToRoom = false;
    }

    void OnPhotonPlayerConnected(PhotonPlayer player)
    {
    }

    void OnConnectedToPhoton()
    {
        // Any room still held is left whenever a fresh Photon connection is made.
        LeaveRoom();
    }

    void OnConnectedToMaster()
    {
        connectingToMasterServer = false;
        // After reaching the master, a non-default lobby stored in PhotonNetwork.lobby is
        // rejoined.
        if (PhotonNetwork.lobby != null && PhotonNetwork.lobby != TypedLobby.Default)
        {
            PhotonNetwork.JoinLobby(PhotonNetwork.lobby);
        }
    }

    void OnDisconnectedFromPhoton()
    {
    }

    void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
    }

    private void SetPlayerInfo()
    {
        // Clears the weapons recorded by FightSkada before a new match.
        FightSkada.useWeapon.Clear();
    }

    /// <summary>
    /// Sets one integer custom property on the local player; the overload below does the same for a
    /// string.
    /// </summary>
    protected void InitPlayerCustom(string customName, int initValue)
    {
        ExitGames.Client.Photon.Hashtable initHt = new ExitGames.Client.Photon.Hashtable() {
            { customName , initValue }  
        };
        PhotonNetwork.player.SetCustomProperties(initHt, null, false);
    }

    protected void InitPlayerCustom(string customName, string initValue)
    {
        ExitGames.Client.Photon.Hashtable initHt = new ExitGames.Client.Photon.Hashtable() {
            { customName , initValue }  
        };
        PhotonNetwork.player.SetCustomProperties(initHt, null, false);
    }
    /// <summary>
    /// 根据连接的action处理具体逻辑
    /// </summary>
    /// <param name="action"></param>
    private bool DoConnectAction(ConnectAction action)
    {
        // Returning true tells Update the action was handed to Photon and can be removed; the join
        // result arrives later through the Photon callbacks.
        if (action != null)
        {
            switch (action.ActionType)
            {
                case ConnectAction.ConnectActionType.JoinGame:
                    QualifyingJoinGame(action.RoomData);
                    return true;
                case ConnectAction.ConnectActionType.JoinRoom:
                    JoinToRoom(action.RoomName);
                    return true;
                case ConnectAction.ConnectActionType.CreateOfflineRoom:
                    StartOfflineMap(action.RoomData);
                    return true;
            }
        }
        return false;
    }


    private void JoinToRoom(string roomName)
    {
        // The join request is sent first; the player name and connecting flag are set right after.
        PhotonNetwork.JoinRoom(roomName);
        PhotonNetwork.playerName = playerName;
        connectingToRoom = true;
        SetPlayerInfo();
    }

    private void QualifyingJoinGame(QualifyingRoomData roomData)
    {
        // A null room data shows a message and returns; DoConnectAction still reports true, so the
        // action is dropped.
        qualifyingData = roomData;
        if (qualifyingData == null)
        {
            InfoQueue.I.Enqueue("NO ROOM DATA");
            return;
        }
        GameProData.Inst().fightMapName = roomData.mapName;
        PhotonNetwork.playerName = playerName;
        // Saves the name that Start falls back to when the player id string is empty.
        PlayerPrefs.SetString("PlayerName", playerName);

        ExitGames.Client.Photon.Hashtable initHt = new ExitGames.Client.Photon.Hashtable();
        List<PlayerData> temp_Arr = GameProData.Inst().playerDataList;
        PlayerData pd = null;
        int _curr_Postion = 1;
        for (int i = 0; i < temp_Arr.Count; i++)
        {
            pd = temp_Arr[i];
            initHt[pd.id] = pd.postion;
        }
        // ReqJoinGame is raised before the room request goes out.
        GameRunningData.Instance.ReqJoinGame = true;
        // The room key is the roomID from the data.
        PhotonTool.JoinOrCreateRoom(qualifyingData, qualifyingData.roomID);
    }
    private void StartOfflineMap(QualifyingRoomData roomdata)
    {
        GameProData.Inst().fightMapName = roomdata.mapName;
        GameProData.Inst().enterFifhtByRoomData = new RoomData();
        GameProData.Inst().enterFifhtByRoomData.gameModeId = (ushort)roomdata.modeID;
        // Offline rooms are keyed by player id plus 200000000, e.g. player 12345 gets room
        // 200012345, giving each player a separate room.
        PhotonTool.JoinOrCreateRoom(roomdata, GameProData.Inst().player.me.playerID + 200000000);
    }

    public void StartMap()
    {
        // Called through CustomEventManager when the PLAYER_CHBEFCRABOX event arrives; reads the
        // map name from the room's "MapName" property.
        StartCoroutine(LoadMap((string)PhotonNetwork.room.customProperties["MapName"]));
    }

    public void createTheRoom()
    {
        
    }

    public void LeaveRoom()
    {
        // Before leaving, the local player's userState property is reset to userState1; the
        // connecting flag is cleared even when no room is held.
        if (PhotonNetwork.room != null)
        {
            ExitGames.Client.Photon.Hashtable initHt = new ExitGames.Client.Photon.Hashtable() {
               { NormalConstCustom.userState,BattleNormalConst.userState1}
            };
            PhotonNetwork.player.SetCustomProperties(initHt, null, false);

            PhotonNetwork.LeaveRoom
                ();
        }
        connectingToRoom = false;
    }

    public void Invoke_JoinToRoom(string roomName)
    {
        // Wraps a room name as a JoinRoom action, replacing any pending action.
        ConnectAction action = new ConnectAction(roomName);
        _listConnectAction.Clear();
        AddConnectActionToQueue(action);
    }
    /// <summary>
    /// 世界boss
    /// </summary>
    public void Invoke_BeginRaidJoinGame(int roomID, int raidID, string raidName, int raidLevel,
            int maxPlayerCount, string mapName, string mapId, string gameMode = "", int gamemodeid = 0)
    {
        // Logs every raid parameter before the request is queued.
        UnityEngine.Debug.LogError("roomID:" + roomID + ",raidID:" + raidID + ",raidName:" + raidName + ",raidLevel:" + raidLevel+
            ",maxPlayerCount:" + maxPlayerCount+ ",mapName:" + mapName+ ",mapId:" + mapId+ ",gameMode:" + gameMode + ",gamemodeid:" + gamemodeid);
        // Auth values are refreshed with mPhotonPlayerId before the join is queued.
        PhotonTool.SetAuthValues(mPhotonPlayerId);
        // An empty map id is stored as "0".
        if (mapId == string.Empty) mapId = "0";
        QualifyingRoomData roomData = new QualifyingRoomData()
        {
            roomID = roomID,
            raidID = raidID
            ,
            maxPlayers = (byte)maxPlayerCount,
            mapName = mapName,
            mapId = mapId,
            isRoomMaster = 0,
            roundDuration = 0,
            gameMode = gameMode,
            modeID = gamemodeid,
            matchmode = FightMatchMode.GroupMode,

        };

        // Raid rooms use a fixed respawn time of 20 and ride along inside the room data.
        RaidRoomData raidData = new RaidRoomData()
        {
            raidname = raidName,
            difLevel = raidLevel,
            timeReborn = 20
        };
        roomData.raidRoomData = raidData;
        ConnectAction action = new ConnectAction(ConnectAction.ConnectActionType.JoinGame, roomData);
        AddConnectActionToQueue(action);

    }
    /// <summary>
    /// 第一个开始游戏的UI，排位赛，开始对战
    /// </summary>
    public void Invoke_QualifyingBeginJoinGame(int roomID, int maxPlayerCount, string mapName, string mapId, int isRoomMaster, int roundTime, string gameMode="", FightMatchMode matchMode = FightMatchMode.None,int modeid=0,int succeedCount=0)
    {
        // Auth is refreshed with mPhotonPlayerId, which is also written into the room data below.
        PhotonTool.SetAuthValues(mPhotonPlayerId); 
        if (mapId == string.Empty) mapId = "0";


            QualifyingRoomData roomData = new QualifyingRoomData()
            {
                playerID= mPhotonPlayerId,
                roomID = roomID,
                maxPlayers = (byte)maxPlayerCount,
                mapName = mapName,
                mapId = mapId,
                isRoomMaster = isRoomMaster,
                roundDuration = roundTime,

            };
            // An empty gameMode selects the defaults "Qua" and 602, and the modeid argument is
            // then not used.
            if (gameMode == string.Empty)
            {
                roomData.modeID = 602;
                roomData.gameMode = "Qua";
            }
            else
            {
                roomData.gameMode = gameMode;
                roomData.modeID = modeid;
            }
            roomData.matchmode = matchMode;
            roomData.succeedCount = succeedCount;
            
            ConnectAction action = new ConnectAction(ConnectAction.ConnectActionType.JoinGame, roomData);
            AddConnectActionToQueue(action);

            // The GvG flags follow GameProData's current FightMatchMode, not the matchMode
            // argument.
            if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
            {
                GameProData.Inst().IsEnterGvGFight = false;
                GameProData.Inst().IsEnterGvGBattle = true;
            }
            else
            {
                GameProData.Inst().IsEnterGvGFight = false;
                GameProData.Inst().IsEnterGvGBattle = false;
            }
        
        }

    public void Invoke_ESportJoinRoom(int roomId, int modeId, int mapId, string photonIP, int photonPort)
    {
        // Map scene and mode names are looked up in the XML tables by id string.
        string mapName = XmlsManager.Inst.xmlMap.getDataById(mapId.ToString()).ScenceName;
        string modeName = XmlsManager.Inst.modes.getDataById(modeId.ToString()).modeStr;
        QualifyingRoomData roomData = new QualifyingRoomData()
        {
            roomID = roomId,
            roundDuration = 180,
            isRoomMaster = 1,
            maxPlayers = 1,
            offline = false,
            isPvp = true,

            mapName = mapName,
            gameMode = modeName,
            modeID = modeId,
            roomName = "GuideMap",
            state = RoundState.Playing,
            matchmode = FightMatchMode.PersonMode,
            
        };
        // Without e-sport fight data, the room's playerID stays at its default and mPhotonPlayerId
        // is unchanged.
        if (GameProData.Inst().DataManagerES.fightData != null)
        {
            mPhotonPlayerId = GameProData.Inst().DataManagerES.fightData.playerId;
            roomData.playerID = GameProData.Inst().DataManagerES.fightData.playerId;
        }
        ConnectAction action = new ConnectAction(ConnectAction.ConnectActionType.JoinGame, roomData);
        AddConnectActionToQueue(action);
    }

    public void Invoke_ESportJudgJoinRoom(int playerid, int roomId, int modeId, int mapId, string photonIP, int photonPort)
    {
       
    }

    public void Invoke_StarFreeMap()
    {

        // Offline guide training room; it is queued, so Update creates it once connected and
        // ready.
        QualifyingRoomData roomData = new QualifyingRoomData()
        {
            roomID = 9999,
            roundDuration = 6000,
            isRoomMaster = 1,
            maxPlayers = 1,
            offline = true,
            isPvp = false,
            mapName = "Map training",
            gameMode = "Guide",
            roomName = "GuideMap",
            modeID = 701,
            state = RoundState.Playing,
            matchmode = FightMatchMode.PersonMode,
        };
        ConnectAction action = new ConnectAction(ConnectAction.ConnectActionType.CreateOfflineRoom, roomData);
        AddConnectActionToQueue(action);
    }

    public void Invoke_StarAIMap(Aimap map)
    {
        // The AI map is stored on both the bot mode and the player proxy before the room data
        // reads it back.
        Combat.Game.CombatModeBOT.CurMap =   map;
        ProxyPlayer.Instance.CurAiMap = map;
        QualifyingRoomData roomData = new QualifyingRoomData()
        {
            roomID = 9999,
            roundDuration = 6000,
            isRoomMaster = 1,
            maxPlayers = 1,
            offline = true,
            isPvp = false,
            gameMode = XmlsManager.Inst.modes.getDataById(Combat.Game.CombatModeBOT.CurMap.modes.ToString()).modeStr,
            modeID = Combat.Game.CombatModeBOT.CurMap.modes,
            roomName = Combat.Game.CombatModeBOT.CurMap.name,
            state = RoundState.Playing,
            matchmode = FightMatchMode.PersonMode,
            mapName = XmlsManager.Inst.xmlMap.getDataById(map.mapid.ToString()).ScenceName
        };

        UnityEngine.Debug.Log("Invoke_StarAIMap roomdata.roomName=" + roomData.roomName);

        // Goes to StartOfflineMap directly, bypassing the pending action and Update's connection
        // checks.
        StartOfflineMap(roomData);
    }
    public void Invoke_StarPveMap(int mapId)
    {

        QualifyingRoomData roomData = new QualifyingRoomData()
        {
            roomID = 9999,
            roundDuration = 6000,
            isRoomMaster = 1,
            maxPlayers = 1,
            offline = true,
            isPvp = false,
            mapName = "Map Dust2_Pve",
            gameMode = "Pve",
            roomName = "Sin Pve Room",
            modeID = 502,
            state = RoundState.Playing,
            matchmode = FightMatchMode.PersonMode,
        };
        // The mission id is handed to PveMissionManager; every PVE mission uses the same room
        // settings.
        PveMissionManager.CurMissionId = mapId;

        StartOfflineMap(roomData);
    }

    //排位赛
    public void Invoke_QualifyingBeginGame()
    {
        // Logs the mode in effect before it is switched to TeamQualifyingMode.
        UnityEngine.Debug.LogError("模式 = "+ GameProData.Inst().FightMatchMode.ToString());

        GameProData.Inst().FightMatchMode = FightMatchMode.TeamQualifyingMode;
        // Uses the room data prepared by ProxyQualifyingTeam.
        ConnectAction action = new ConnectAction(ConnectAction.ConnectActionType.JoinGame, ProxyQualifyingTeam.Instance.GameData);
        AddConnectActionToQueue(action);
    }
    //--------------------------------------------------------------------------//
    //--------------------------------------------------------------------------//
    // 这个方法是供底层类和上层类进行消息通讯的快捷方法
    public void AddConnectActionToQueue(ConnectAction action)
    {
        
        // Clearing first means the latest request always replaces an earlier unprocessed one.
        _listConnectAction.Clear();
        _listConnectAction.Add(action);
    }
}

/// <summary>
/// Pairs an action type with either a room name (JoinRoom) or room data (JoinGame and
/// CreateOfflineRoom).
/// </summary>
public class ConnectAction
{
    public string PhotonServerIp;
    public int PhotonServerProt;
    public enum ConnectActionType
    {
        JoinGame,
        JoinRoom,
        CreateOfflineRoom
    }
    //--------------------------------------//
    public ConnectActionType ActionType;
    public string RoomName;
    public QualifyingRoomData RoomData;
    /// <summary>
    /// The name-only constructor always produces a JoinRoom action.
    /// </summary>
    public ConnectAction(string roomName)
    {
        ActionType = ConnectActionType.JoinRoom;
        RoomName = roomName;
    }
    public ConnectAction(ConnectActionType actionType, QualifyingRoomData roomData)
    {
        ActionType = actionType;
        RoomData = roomData;
    }
}
//---------------------------------//


public class CustomEventManager : ObjDebug
{
   

    /// <summary>
    /// Each call adds one more subscription, so the handler runs once per call made; OnClose
    /// removes one.
    /// </summary>
    public static void InitEvent()
    {
        PhotonNetwork.OnEventCall += OnEventHandler;
    }
    public static void OnClose()
    {
        //将服务对象移除
        if (PhotonNetwork.OnEventCall != null)
        {
            PhotonNetwork.OnEventCall -= OnEventHandler;
        }
       
    }

    /// <summary>
    /// Routes one incoming event: info messages go to InfoQueue, PLAYER_CHBEFCRABOX starts the map,
    /// and all other codes go to FightEventManager.
    /// </summary>
    public static void OnEventHandler(byte eventCode, object content, int senderId)
    {
        switch (eventCode)
        {
           
            case (byte)EESServerMsg.ESS_SC_SHOWINFO:
                {
                    // Content for this code must be a string, or the cast throws.
                    string bb = (string)content;
                    InfoQueue.I.Enqueue(bb);

                }
                break;
        
            
            case FightEvent.PLAYER_CHBEFCRABOX:
                GameProData.Inst().equipList.weaponCache.Copy();
                // Finds the lobby object by the name "__Lobby" and starts loading the map from the
                // current room.
                GameObject.Find("__Lobby").GetComponent<ConnectMenu>().StartMap();
                break;
            default:
                // The code is dispatched as its decimal string, e.g. code 57 becomes "57",
                // matching the keys in FightEventEnum.
                if (content == null)
                {
                    FightEventManager.Instance.DispatchEvent(eventCode.ToString());
                }
                else
                {
                    // Non-null content must be an object array for this cast to succeed.
                    FightEventManager.Instance.DispatchEvent(eventCode.ToString(), (object[])content);
                }
                break;

        }

    }

    public static void  SendToServer(byte key)
    {
        
        // All overloads send reliably with default raise-event options; this one sends no payload.
        PhotonNetwork.RaiseEvent(key,null, true,null);
    }
    public static void SendToServer(byte key, params object[] data)
    {

        PhotonNetwork.RaiseEvent(key, data, true, null);
    }
   
    public static void SendToServer(byte key, int owner)
    {
        // Sends a single integer as the event payload.
        PhotonNetwork.RaiseEvent(key, owner, true, null);
    }

}

/// <summary>
/// Lighter menu that connects and enters the guide training map.
/// </summary>
public class FastConnectMenu : Photon.MonoBehaviour {
  private System.Threading.Timer qualifyingTime; //排位定时器 
  private QualifyingRoomData qualifyingData = null;
  private bool connectingToRoom;
  private float nextUpdateTime;
  private float updateConnectRate = 3f;
  private float updateRoomsRate = 2f;
  private bool isGuideInit = false; 

  private void Start() {
    // While the forced guide step is below the end step, the current guide id is reset to -1.
    if (GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.guideEndStep) {
      GuideManager.Inst.curGuideId = -1;
    }
  }

  /// <summary>
  /// Polls on a timer: every updateRoomsRate seconds while connected (nothing else is done then),
  /// every updateConnectRate seconds while disconnected, and connects only when no connect or
  /// disconnect is in progress.
  /// </summary>
  private void Update() {
    nextUpdateTime -= Time.deltaTime;
    if (nextUpdateTime > 0) {
      return;
    }
    if (PhotonNetwork.connected) {
      nextUpdateTime = updateRoomsRate;
    } else {
      nextUpdateTime = updateConnectRate;
      if (PhotonNetwork.connectionState != ConnectionState.Connecting
          && PhotonNetwork.connectionState != ConnectionState.InitializingApplication
          && PhotonNetwork.connectionState != ConnectionState.Disconnecting) {
        PhotonTool.SetAuthValues();
        PhotonTool.ConnectToMaster(GameProData.Inst().PhotonServerIp, GameProData.Inst().PhotonServerPort);
      }
    }
  }

  void OnConnectedToMaster() {
    // isGuideInit makes only the first master connection start the guide room; later reconnects do
    // nothing here.
    if (!isGuideInit) {
      isGuideInit = true;
      OnJoinedLobbyed();
    }
  }

  void OnJoinedLobbyed() {
    // Subscribes the event handler before the room is requested.
    CustomEventManager.InitEvent();
    StarFreeMap();
  }

  void OnJoinedRoom() {
    string mode = PhotonTool.lastRoomData.gameMode;
    if (mode == "Guide") {
      StartCoroutine(LoadMap(PhotonTool.lastRoomData.mapName));
    }
  }

  private IEnumerator LoadMap(string sceneName) {
    connectingToRoom = true;
    yield return new WaitForFixedUpdate();
    PhotonNetwork.isMessageQueueRunning = false;
    HudManager.Instance.ClearHud();
    LoadingScenceProgressManager.StartLoadingScence();
    // Removing this component stops its Update from reconnecting once the scene load starts.
    Destroy(this);
  }

  public void StarFreeMap() {
    if (GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.guideEndStep) {
      GuideManager.Inst.curGuideId = -1;
    }
    // Player properties are set before the room is joined or created.
    SetPlayerInfo();
    QualifyingRoomData roomData = new QualifyingRoomData() {
      roomID = 9999,
      roundDuration = 6000,
      isRoomMaster = 1,
      maxPlayers = 1,
      isPvp = false,
      mapName = "Map training",
      gameMode = "Guide",
      modeID = 701,
      roomName = "Guide Map",
      state = RoundState.Playing,
      matchmode = FightMatchMode.PersonMode,
    };
    GameProData.Inst().fightMapName = "Map training";
    // Same per-player room key as ConnectMenu.StartOfflineMap: player id plus 200000000.
    PhotonTool.JoinOrCreateRoom(roomData, GameProData.Inst().player.me.playerID + 200000000);
  }

  private void SetPlayerInfo() {
    FightSkada.useWeapon.Clear();
    GameProData.Inst().equipList.weaponCache.Copy();
    // Team "0" maps to A, "1" to B, and any other value to A.
    string teamName = GameProData.Inst().teamName == "0" ? RoomMultiplayerMenuStrs.TeamAName
        : GameProData.Inst().teamName == "1" ? RoomMultiplayerMenuStrs.TeamBName
        : RoomMultiplayerMenuStrs.TeamAName;
    int rank = GameProData.Inst().player.me.level;
    ExitGames.Client.Photon.Hashtable initHt = new ExitGames.Client.Photon.Hashtable() {
      { NormalConstCustom.rank, rank },
      { NormalConstCustom.userTitle, GameProData.Inst().player.me.userTitle },
      { NormalConstCustom.userState, BattleNormalConst.userState1 },
      { NormalConstCustom.playerID, GameProData.Inst().player.me.playerID },
      { NormalConstCustom.TeamName, teamName }
    };
    // The guild name is added only when the player belongs to a guild, that is when the guild id
    // is nonzero.
    if (ProxyGuild.Instance.MyGuildData.GuildId != 0) {
      initHt.Add(NormalConstCustom.fightTeamName, ProxyGuild.Instance.MyGuildData.Name);
    }
    // The player name goes through Utility.StringRemoveEndChars before it is stored.
    initHt.Add(NormalConstCustom.UserName, Utility.StringRemoveEndChars(GameProData.Inst().player.me.playerName));
    PhotonNetwork.player.SetCustomProperties(initHt, null, false);
  }
}

public class RoomMultiplayerMenuStrs : MonoBehaviour {
  public static string TeamAName = "A";
  public static string TeamBName = "B";

  /// <summary>
  /// Returns 1 only for TeamBName; any other value, null included, gives 0.
  /// </summary>
  public static int checkTeamIndex(string vTeamName) {
    if (vTeamName == TeamBName)
      return 1;
    else
      return 0;
  }

}

/// <summary>
/// 战斗中事件管理类
/// </summary>
public class FightEventEnum
{

    /// <summary>
    /// Codes are decimal strings because CustomEventManager dispatches unhandled event codes via
    /// eventCode.ToString().
    /// </summary>
    public const string PlayerSelfReborn = "51";
    public const string PlayerSelfRebornComplete = "52";
    public const string OnReadyWinClose = "53";
    public const string OnUITimeDownClose = "54";
    public const string ItemOnTriggerEnter = "55";
    public const string ItemOnTriggerExit = "56";
    public const string PlayerSelfDie = "57";
    public const string PlayerSelfExitGame = "58";
    public const string PlayerOtherDie = "59";
    public const string CheckSelfScore = "60";
    public const string RefreshUIWpon = "61";
    public const string RefreshCurUIWpon = "62";
    public const string PlayerSeldDieComplete = "63";
    public const string WeaponAimHelpEnable = "64";

   

    /// <summary>
    /// These keys continue the numbering from 65 upward.
    /// </summary>
    public const string ShowBeHitEffect = "65";
    public const string ShowSpawnedLockingTimeOut = "66";
    public const string LocalRoundEnd = "67";
    
    public const string FightPlaySound = "68";
    public const string CarryC4Weapon = "69";
    public const string C4IsInActionArea = "70";
    public const string C4Action = "71";
    public const string C4InstallSuccess = "72";
    public const string C4CarryChange = "73";

    public const string PlaySpecialSound = "74";
    public const string InfSetSelfMonster = "75";
    public const string InfSetOtherMonster = "76";
    public const string InfOtherHpChange = "77";

    public const string ChangeAimState = "78";


    public const string C4_START = "79";
    public const string C4_INTERRUPT = "80";
    public const string C4_FINISH = "81";

    public const string GOD_TIME = "82";
    public const string ROUND_END = "83";

    public const string USE_PROP_ITEM = "84";
    public const string ShowUIInfoKill = "85";

    public const string ShowInfSpeed = "86";
    public const string WatchViewToLeftOrRight = "87";

    public const string ResetMinmap = "88";

    public const string OnSetHPWhenAddFrontPlayerData = "89";
    public const string WaitForRoundStartEnd = "90";
   
    public const string InitMiniMap = "91";

    public const string REFRESH_ChatText = "91";//战斗中的投票 聊天显示
    public const string REFRESH_PromptText = "92";//战斗中真正的投票提示

}
