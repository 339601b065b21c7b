/*
 * Static helpers for Photon networking. They fill authentication values, resolve the server
 * address, and join or create rooms whose settings travel as byte-keyed custom properties. Each
 * room entry point first stores the QualifyingRoomData in lastRoomData and clears round, and later
 * mode queries and SetAuthValues read that stored record. Connect holds a one-shot connection
 * request for the separate game client, and roundState wraps round.state.
 */
using UnityEngine;
using System;
using System.Collections;
using CS;
using ExitGames.Client.Photon;

using Random = UnityEngine.Random;

//For raid游戏房间数据
public struct RaidRoomData
{
    public string raidname;
    public int difLevel;
    public int timeReborn;
    public RaidRoomData(string raidname, int difLevel, int timeReborn)
    {
        this.raidname = raidname;
        this.difLevel = difLevel;
        this.timeReborn = timeReborn;
    }
}

public class QualifyingRoomData
{
    public int playerID;
    public int roomID;
    public int raidID;
    /// <summary>
    /// The defaults describe a blast-mode match, so IsInBlastMode is true for a fresh instance
    /// because gameMode starts as "Trb".
    /// </summary>
    public string mapName = "Map FlySnow";
    public string mapId = "0";
    public string gameMode = "Trb";
    public string roomName = "qualifyingRoom";
    public int roundDuration;
    public int isRoomMaster;
    public byte maxPlayers = 0;
    public bool offline = false;
    public bool isPvp = false;
    public int modeID;
    public string password;
    public RoundState state;
    public FightMatchMode matchmode;
    private FightModeType modeType = FightModeType.Ath;
    /// <summary>
    /// 获取或者设置房间开放类型
    /// </summary>
    public FightModeType ModeType
    {
        get { return modeType; }
        set { modeType = value; }
    }
    public RaidRoomData raidRoomData;
    public int succeedCount;

    public bool IsEnableKillAchieve()
    {
        // Kill achievements are off only in Raid mode; every other mode type returns true.
        return modeType == FightModeType.Raid ? false : true;
    }

    public override string ToString()
    {
        return string.Format("[PhotonTool] roomID:{0}, duration:{1}, isMaster:{2}, maxPlayers:{3}, isPvp:{4}, mapName:{5}, gameMode:{6}, password:{7}, ", roomID, roundDuration, isRoomMaster, maxPlayers, isPvp, mapName, gameMode, password);
    }

    /// <summary>
    /// 是否是轰炸模式
    /// </summary>
    /// <returns></returns>
    public bool IsInBlastMode()
    {
        string gameMode = this.gameMode;
        // Matching is exact and case-sensitive. A null gameMode throws here instead of returning
        // false.
        if (gameMode.Equals("Trb") ||
            gameMode.Equals("Trb5v5") ||
            gameMode.Equals("Gost") ||
            gameMode.Equals("Gtrb") ||
            gameMode.Equals("Qua") ||
            gameMode.Equals("Tqua") ||
            gameMode.Equals("Ttrb")
            )
        {
            return true;
        }
        return false;
    }

    public bool IsRaid()
    {
        return gameMode.Equals("Mpe") ||
            gameMode.Equals("ArkNew") ||
            gameMode.Equals("Moba");
    }
}

public class PhotonTool
{
    public static CS.GameClient clinet
    {
        get { return CS.GameClient.Inst; }
    }

    public static UIPVPController pvp
    {
        get
        {
            // A WinFightUIManager, when present, takes priority over the room manager's fight UI.
            // Null is returned when neither exists.
            if (WinFightUIManager.Inst != null)
            {
                return WinFightUIManager.Inst.pvp;
            }
            else if (NewRoom.RoomManager.Inst != null)
            {
                return NewRoom.RoomManager.Inst.uifight.pvp;
            }
            return null;
        }
    }

    public static WinFightUIManager uiFight
    {
        get
        {
            if (WinFightUIManager.Inst != null)
            {
                return WinFightUIManager.Inst;
            }
            else
            {
                return NewRoom.RoomManager.Inst.uifight;
            }
        }
    }

    public static Connect connect = new Connect();

    private static QualifyingRoomData _lastRoomData = new QualifyingRoomData();
    public static QualifyingRoomData lastRoomData
    {
        get { return _lastRoomData; }
        set
        {
            _lastRoomData = value;
        }
    }

    /// <summary>
    /// 房间内的基本信息 参考RoomInfo的属性
    /// </summary>
    public static RoundData round = new RoundData();

    /// <summary>
    /// set RoundState
    /// </summary>
    public static RoundState roundState
    {
        get
        { return round.state; }
        set
        {
            // Once round.state is Logout, this setter drops every later value.
            if (roundState != RoundState.Logout)
            {
                round.state = value;
            }

        }
    }

    #region coroutine

    public static void StartCoroutine(IEnumerator method)
    {
        // Without a PhotonHandler.SP instance, the coroutine is silently not started.
        if (PhotonHandler.SP != null)
        {
            PhotonHandler.SP.StartCoroutine(method);
        }
    }
    #endregion
    #region connect Room login

    public static void SetAuthValuesTest()
    {
        // Both branches draw a random ID, so the result does not depend on UseLogin.
        int playerId = UUID.RandomID();
        if (Utility.UseLogin)
        {
            playerId = UUID.RandomID();
        }
        PhotonNetwork.AuthValues = new AuthenticationValues();
        PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
        PhotonNetwork.AuthValues.UserId = playerId.ToString();
        PhotonNetwork.AuthValues.Token = "xxx";
    }

    public static void SetAuthValues()
    {
        int playerId = -999;
        // A stored playerID above zero wins, for example 42 from the last room. Zero or a negative
        // value falls back to the logged-in player's own ID.
        if (PhotonTool.lastRoomData.playerID <= 0)
        {
            playerId = GameProData.Inst().player.me.playerID;
        }
        else
        {
            playerId = PhotonTool.lastRoomData.playerID;
        }
        // An existing AuthValues object is reused when present, so any fields not set below keep
        // their earlier values.
        if (PhotonNetwork.AuthValues == null)
        {
            PhotonNetwork.AuthValues = new AuthenticationValues();
        }

        PhotonNetwork.AuthValues.AuthGetParameters = string.Empty;
        PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
        PhotonNetwork.AuthValues.UserId = playerId.ToString();
        // The token carries the mode ID of the last stored room, so lastRoomData must be set
        // before connecting.
        PhotonNetwork.AuthValues.Token = lastRoomData.modeID.ToString();
    }

    public static void SetAuthValues(int playerId)
    {
        // Without login, every user ID becomes -999. Unlike the parameterless overload, a fresh
        // AuthValues object replaces any previous one.
        if (!Utility.UseLogin)
        {
            playerId = -999;
        }
        PhotonNetwork.AuthValues = new AuthenticationValues();
        PhotonNetwork.AuthValues.AuthGetParameters = string.Empty;
        PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
        PhotonNetwork.AuthValues.UserId = playerId.ToString();
        PhotonNetwork.AuthValues.Token = lastRoomData.modeID.ToString();

    }

    public static void ConnectToMaster(string ip, int port)
    {
        // Authentication is filled before the connect call because Photon sends AuthValues while
        // connecting.
        SetAuthValues();
        PhotonNetwork.offlineMode = false;
        // The resolved address, not the given one, is both stored and used for the connection.
        ip = PhonePlatformEvent.PlatformHttpDnsGame(ip);
        GameProData.Inst().PhotonServerIp = ip;
        PhotonNetwork.ConnectToMaster(ip, port, "cs", "v.0.0.1");
    }

    public class Connect
    {
        public CS.ServerType type;
        public string ip;
        public int port;
        /// <summary>
        /// Connect starts locked, so ExecuteConnect does nothing until SetConnect has supplied a
        /// target.
        /// </summary>
        public bool locked = true;

        public void SetConnect(string url, int port, CS.ServerType type)
        {
            ip = url;
            this.port = port;
            this.type = type;
            locked = false;
        }

        public void ExecuteConnect()
        {
            if (!locked)
            {
                // Relocking before connecting means each SetConnect produces at most one
                // connection attempt, however often ExecuteConnect is called.
                locked = true;
                PhotonTool.clinet.Connect(PhonePlatformEvent.PlatformHttpDnsGame(ip), port, type);
            }
        }
    }

    /// <summary>
    /// 是否是单人挑战
    /// </summary>
    /// <returns></returns>
    public static bool IsInSingleMission()
    {
        if (lastRoomData.gameMode == "AthS" || lastRoomData.gameMode == "PersonS" || lastRoomData.gameMode == "GkS")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 包含轨道领袖模式
    /// </summary>
    public static bool IsInUavMode()
    {
        // Covers the three modes IsRaid reports, plus Occ and four uav-suffixed modes.
        if (lastRoomData.gameMode == "Mpe" || lastRoomData.gameMode == "Moba" || lastRoomData.gameMode == "ArkNew" || lastRoomData.gameMode == "Occ" || lastRoomData.gameMode == "Athuav" || lastRoomData.gameMode == "Tthuav" || lastRoomData.gameMode == "Thuav" || lastRoomData.gameMode=="Pvpuav")
        {
            return true;
        }
        return false;
    }

    public static bool IsGrenadeMaxDamage()
    {
        // Checks the same three modes as IsRaid, but against the stored last room rather than a
        // given instance.
        if (lastRoomData.gameMode == "Mpe" || lastRoomData.gameMode == "Moba" || lastRoomData.gameMode == "ArkNew")
        {
            return true;
        }
        return false;
    }

    public static RoomOptions GetRoomOptions(QualifyingRoomData roomdata, int roomid)
    {
        ExitGames.Client.Photon.Hashtable customRoomProperties = new ExitGames.Client.Photon.Hashtable();

        // Anything that reads these room properties must use these same byte keys for each field.
        customRoomProperties[(byte)1] = roomdata.roomID;
        customRoomProperties[(byte)2] = roomdata.roomName;
        customRoomProperties[(byte)3] = roomdata.state;
        customRoomProperties[(byte)4] = roomdata.mapName;
        customRoomProperties[(byte)5] = roomdata.gameMode;
        customRoomProperties[(byte)6] = roomdata.matchmode;
        customRoomProperties[(byte)7] = roomdata.roundDuration;
        customRoomProperties[(byte)8] = roomdata.isRoomMaster;
        customRoomProperties[(byte)9] = roomdata.isPvp;
        customRoomProperties[(byte)11] = roomdata.mapId;
        customRoomProperties[(byte)12] = roomdata.raidID;
        customRoomProperties[(byte)13] = roomdata.modeID;
        customRoomProperties[(byte)14] = roomdata.succeedCount;

        // maxPlayers is always 0, which Photon treats as no player limit, whatever
        // roomdata.maxPlayers holds.
        RoomOptions roomOptions = new RoomOptions { isVisible = true, isOpen = true, maxPlayers = 0, customRoomProperties = customRoomProperties };

        return roomOptions;
    }

    public static void JoinOrCreateRoom(QualifyingRoomData roomdata, int roomid)
    {
        // Storing the room data first lets later auth and mode checks see this room, including on
        // the offline path.
        lastRoomData = roomdata;
        Debug.Log("JoinOrCreateRoom==roomid" + roomid + ",roomdata=" + roomdata.roomName + "," + roomdata.modeID + "," + roomdata.gameMode);
        GTool.SendGameDot(roomdata.modeID, roomdata.roomID);
        round.Clear();
        if (roomdata.offline)
        {
            // Offline play pauses Photon's incoming message handling and loads the scene locally;
            // no room is created.
            PhotonNetwork.isMessageQueueRunning = false;
            // The weapon cache is copied when there is no guide manager or when the current scene
            // is the guide scene.
            if (null == GuideManager.Inst || GuideManager.Inst.IsGuideScene())
            {
                GameProData.Inst().equipList.weaponCache.Copy();
            }

            HudManager.Instance.RemoveAllHuds();
            LoadingScenceProgressManager.StartLoadingScence();
            return;
        }
        else
        {
            if (null != GameRunningData.Instance)
            {
                GameRunningData.Instance.fightState = FightState.None;
            }
            // The room is named by its numeric ID as a string, so 1024 becomes "1024". All clients
            // asking for the same ID therefore meet in one room.
            JoinOrCreateRoom(roomid.ToString(), GetRoomOptions(roomdata, roomid));
        }
    }

    public static void CreateRoom(QualifyingRoomData roomdata, int roomid)
    {
        lastRoomData = roomdata;
        round.Clear();
        GameRunningData.Instance.fightState = FightState.None;
        // Photon refuses to create a room whose name already exists, whereas JoinOrCreateRoom
        // would join that room instead.
        CreateRoom(roomid.ToString(), GetRoomOptions(roomdata, roomid));
    }

    public static void JoinRoom(QualifyingRoomData roomdata, int roomid)
    {
        lastRoomData = roomdata;
        round.Clear();
        // Joining sends no options, so the room's properties come from whoever created it.
        JoinRoom(roomid.ToString());
    }

    public static void LeveRoom()
    {
        PhotonNetwork.LeaveRoom();
    }

    public static void LoadLevel(string mapName)
    {
        PhotonNetwork.LoadLevel(mapName);
    }

    static void JoinOrCreateRoom(string roomName, RoomOptions roomOptions)
    {
        // All rooms go into the default lobby.
        PhotonNetwork.JoinOrCreateRoom(roomName, roomOptions, TypedLobby.Default);
    }

    static void CreateRoom(string roomName, RoomOptions roomOptions)
    {
        PhotonNetwork.CreateRoom(roomName, roomOptions, TypedLobby.Default);
    }

    static void JoinRoom(string roomid)
    {
        PhotonNetwork.JoinRoom(roomid);
    }
    #endregion
}
