/*
 * Runs the lobby room-list window. On Start it builds a pool of ten hidden room rows, wires the
 * buttons and mode tabs, prepares the quick-join mode list, and asks the server for a room refresh
 * every three seconds. Update redraws the rows from GameProData.roomDataList whenever
 * GameProData.isUpdateRoom is raised, filtered by the chosen mode tab and two toggles. Clicking a
 * row stores it in GameProData.curSelectRoom and _curRoomId, and the join, password and search
 * flows read those before sending a join request. GameProData is the shared state for the room
 * list, selection, channel and quick-join search list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoomManager : BaseWin
{
    private const float CountDown = 5.0f;
    public UIGrid roomItemContain;
    public UIGrid modeItemContain;
    public Transform cloneRoomItem;
    public Transform cloneModeItem;
    public UILabel channelLabel;
    private Transform _tranform;
    private float _curTime;
    private SortType _curSortType = SortType.Num_Type;
    /// <summary>
    /// Current mode-tab filter, mirrored into GameProData.gameMode: "All" shows every open mode,
    /// "Spe" shows the modes listed in speList, and any other value must equal a mode's modeStr.
    /// </summary>
    private string _gameMode = "All";
    /// <summary>
    /// Id of the selected room as text; empty means nothing is selected, and OnJoinRoom rejects
    /// that case.
    /// </summary>
    private string _curRoomId = string.Empty;
    private string _curMapName = string.Empty;
    public QuickJoinRoom winQuickJoinRoom;
    /// <summary>
    /// Row picked last, kept so ChangeColor can be called on it again when another row is picked.
    /// </summary>
    private RoomItem _lastRoomItem;
    public InputPanel PasswordPanel;
    private bool _isOpenPanel;
    public InputPanel SearchPanel;
    /// <summary>
    /// Reusable row components in display order; starts with MAX_ROOM_COUNT entries and grows
    /// through CreateRoomItem, never shrinking.
    /// </summary>
    private List<RoomItem> _roomItemList = new List<RoomItem>();
    /// <summary>
    /// Number of rows created up front, not a limit on rooms shown.
    /// </summary>
    private const int MAX_ROOM_COUNT = 10;
    /// <summary>
    /// When set, rooms with roomState 1 are hidden; the companion flag below hides rooms where
    /// curNum &gt;= maxNum.
    /// </summary>
    private bool isShowOnlyWaitRoom = false;
    private bool isShowUnderNum = false;
    private bool isLeave = true;
    private float _oldTime = -1.0f;

    /// <summary>
    /// Comma-separated modeStr values grouped under the "Spe" tab.
    /// </summary>
    private string speList = "Sn,Sa,Gr,Pis";

    void Start()
    {
        // Must be cached before AddEventListener, which finds every button through it; the row
        // pool must also exist before the first redraw.
        _tranform = transform;
        InitRoomItem();
        AddEventListener();
        GameProData.Inst().gameMode = _gameMode;
        // First refresh request goes out one second after Start, then every three seconds; the
        // method is called by name, so renaming it stops the timer.
        InvokeRepeating("OnUpdateRoomList", 1, 3f);
    }

    void Update()
    {
        if (GameProData.Inst().isUpdateRoom)
        {
            // Cleared before redrawing so each raise of the flag causes one redraw.
            GameProData.Inst().isUpdateRoom = false;
            ShowRoomItemList();
        }
    }

    void AddEventListener()
    {
        string path = "windowOther/roomModeListLayer/modeList/ScrollView/";
        GameObject item = null;

        path = "windowOther/roomListLayer/";
        // All five buttons share OnClick, which dispatches on the GameObject name, so scene object
        // names must match its switch cases.
        item = _tranform.Find(path + "btnCreatRoom").gameObject;
        UIEventListener.Get(item).onClick = OnClick;
        item = _tranform.Find(path + "btnJoinRoom").gameObject;
        UIEventListener.Get(item).onClick = OnClick;
        item = _tranform.Find(path + "btnSerchRoom").gameObject;
        UIEventListener.Get(item).onClick = OnClick;
        item = _tranform.Find(path + "btnFastJoin").gameObject;
        UIEventListener.Get(item).onClick = OnClick;
        item = _tranform.Find(path + "btnFastJoinSetting").gameObject;
        UIEventListener.Get(item).onClick = OnClick;
        // Both toggles share ToggleBySortType, which tells them apart by object name.
        var setting = _tranform.Find(path + "showPlayerRoom");
        UIEventListener.Get(setting.gameObject).onClick = ToggleBySortType;
        setting = _tranform.Find(path + "showWaitRoom");
        UIEventListener.Get(setting.gameObject).onClick = ToggleBySortType;
        if (GameProData.Inst().curSelectChannel != null)
        {
            string cName = GameProData.Inst().curSelectChannel.channelName;
            channelLabel.text = cName;
        }
        else
        {
            channelLabel.text = string.Empty;
        }


        InitModeList();
        InitSerchModelList();
    }

    /// <summary>
    /// Builds one clickable tab per pvp mode from the mode table. It reads keys 1 through Count in
    /// order, so display order follows key numbering and the keys must run from 1 without gaps, or
    /// the dictionary lookup throws. Key 1 is the fixed all tab and is always shown; any other mode
    /// with show equal to 0 is skipped.
    /// </summary>
    void InitModeList()
    {
        string id = string.Empty;
        string payName = string.Empty;
        string icon = string.Empty;
        Transform t = null;
        UILabel lab = null;
        Transform child = null;
        UISprite spr = null;
        //添加完固定的all列表后开始添加可见的gamemode列表
        Dictionary<int, Pvpmode> modeList = new Dictionary<int, Pvpmode>();
        modeList = XmlsManager.Inst.pvpmode.dic;
        //循环下列表 查找数据 这样可以指定显示顺序
        Pvpmode node = null;
        for (int i = 1; i <= modeList.Count; i++)
        {
            node = modeList[i];
            if (i != 1)
            {
                if (node.show == 0)
                {
                    //非固定all模式数据，设置为不显示，则跳过
                    continue;
                }
            }
            id = node.modeid; //假设pvp数据里有修改id的话，这个地方要对应
            payName = node.name;
            icon = node.picid;
            t = GTool.CreateCloneItem(modeItemContain.transform, cloneModeItem);
            // The tab's name is the value OnClickByGameMode copies into _gameMode, and
            // InitRoomItemList compares it against modeStr, "All" and "Spe".
            t.gameObject.name = id;
            UIEventListener.Get(t.gameObject).onClick = OnClickByGameMode;
            child = t.FindChild("Label");
            if (child != null)
            {
                lab = child.GetComponent<UILabel>();
                if (lab != null)
                {
                    lab.text = payName;
                }
            }
            child = t.FindChild("icon");
            if (child != null)
            {
                spr = child.GetComponent<UISprite>();
                if (spr != null)
                {
                    spr.spriteName = icon;
                    UIWidget widget = spr.GetComponent<UIWidget>();
                    // Resizes the widget to the new sprite's native size after the sprite name
                    // changes.
                    widget.MakePixelPerfect();
                }
            }
            t.gameObject.SetActive(true);
        }
        modeItemContain.enabled = true;

        t = null;
        lab = null;
        child = null;
        spr = null;
    }

    /// <summary>
    /// Fills GameProData.searchList, the mode ids used for quick join. Only on the first call, when
    /// the list is null, it loads the comma string saved under "FastJoinSetting" with the IsReady
    /// and IsFightting flags. If nothing was saved, it seeds the list with every pvp mode id and
    /// saves those values. On every call the list is then reduced to modes the player's equipment
    /// qualifies for.
    /// </summary>
    void InitSerchModelList()
    {
        if (GameProData.Inst().searchList == null)
        {
            GameProData.Inst().searchList = new List<string>();
            string temp = string.Empty;
            //先取本地记录是否有模式搜索
            if (PlayerPrefs.HasKey("FastJoinSetting"))
            {
                temp = PlayerPrefs.GetString("FastJoinSetting");
                GameProData.Inst().isReady = (byte)PlayerPrefs.GetInt("IsReady");
                GameProData.Inst().isFightting = (byte)PlayerPrefs.GetInt("IsFightting");

                // An empty saved string splits into one empty entry, and the check below reads
                // that as no mode selected.
                string[] tmp = temp.Split(new char[1] { ',' });
                string mid = string.Empty;
                for (int i = 0; i < tmp.Length; i++)
                {
                    mid = tmp[i];
                    GameProData.Inst().searchList.Add(mid);
                }
            }
            else
            {
                List<Modes> modeList = XmlsManager.Inst.modes.pvpList;
                Modes node = null;
                for (int i = 0; i < modeList.Count; i++)
                {
                    node = modeList[i];
                    GameProData.Inst().searchList.Add(node.id.ToString());
                }
                PlayerPrefs.SetString("FastJoinSetting", string.Join(",", GameProData.Inst().searchList.ToArray()));
                PlayerPrefs.SetInt("IsReady", GameProData.Inst().isReady);
                PlayerPrefs.SetInt("IsFightting", GameProData.Inst().isFightting);
            }
        }
        List<string> newList = new List<string>();
        // A lone empty entry means nothing was chosen, so every pvp mode the player can enter is
        // used instead.
        if (GameProData.Inst().searchList.Count == 1 && GameProData.Inst().searchList[0] == string.Empty)
        {
            //如果什么模式都没有选中，则搜option表所有房间模式
            List<Modes> modeList = XmlsManager.Inst.modes.pvpList;
            Modes node = null;
            for (int i = 0; i < modeList.Count; i++)
            {
                node = modeList[i];
                if (CheckWenponByModel(node.id.ToString()))
                {
                    newList.Add(node.id.ToString());
                }
            }


        }
        else
        {
            string mid = string.Empty;
            for (int i = 0; i < GameProData.Inst().searchList.Count; i++)
            {
                mid = GameProData.Inst().searchList[i];
                if (CheckWenponByModel(mid))
                {
                    newList.Add(mid);
                }
            }

        }
        // Clears and refills rather than assigning newList, so GameProData keeps the same list
        // object.
        GameProData.Inst().searchList.Clear();
        newList.ForEach((i) =>
        {
            GameProData.Inst().searchList.Add(i);
        });
    }
    /// <summary>
    /// Returns false for an unknown mode id or when equipList.CheckCondition returns null for the
    /// mode's weapons condition; otherwise returns true.
    /// </summary>
    private bool CheckWenponByModel(string modelId)
    {
        bool val = true;
        Modes model = XmlsManager.Inst.modes.getDataById(modelId);
        if (model == null)
        {
            return false;
        }
        int condition = model.weapons;

        //检测所有快捷入口的模式是否无条件进入
        if (GameProData.Inst().equipList.CheckCondition(new int[1] { condition }) == null)
        {
            val = false;
        }
        return val;
    }
    void OnClickByGameMode(GameObject gameObj)
    {
        var name = gameObj.name;
        // Clicking the tab that is already selected causes no redraw.
        if (name != _gameMode)
        {
            _gameMode = name;
            GameProData.Inst().gameMode = _gameMode;
            ShowRoomItemList();
        }
    }

    /// <summary>
    /// Creates the initial hidden rows, and every row sends its clicks to OnClickByRoomItem.
    /// </summary>
    void InitRoomItem()
    {
        for (int i = 0; i < MAX_ROOM_COUNT; i++)
        {
            _roomItemList.Add(GTool.CreateCloneItem(roomItemContain.transform, cloneRoomItem).GetComponent<RoomItem>());
            _roomItemList[i].gameObject.SetActive(false);
        }
        for (int i = 0, max = _roomItemList.Count; i < max; i++)
        {
            UIEventListener.Get(_roomItemList[i].gameObject).onClick = OnClickByRoomItem;
        }
    }

    /// <summary>
    /// Adds a row when more rooms pass the filters than the pool holds. Scale and position are
    /// reset after AddChild, and the new row stays in the pool for later redraws.
    /// </summary>
    private void CreateRoomItem()
    {
        var trans = UnityEngine.Object.Instantiate(cloneRoomItem) as Transform;
        roomItemContain.AddChild(trans);
        trans.localScale = new Vector3(1, 1, 1);
        trans.localPosition = new Vector3(0, 0, 0);

        UIEventListener.Get(trans.gameObject).onClick = OnClickByRoomItem;
        _roomItemList.Add(trans.GetComponent<RoomItem>());
    }

    /// <summary>
    /// Hides every row from index length onward; 0 hides them all.
    /// </summary>
    private void SetRoomItemActive(int length)
    {
        for (int i = length; i < _roomItemList.Count; i++)
        {
            _roomItemList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills rows in order with the rooms that pass every filter: the mode exists and is open, it
    /// matches the tab, and it passes both toggles. index counts rows used. For example, with a
    /// pool of 10 and 12 rooms, 3 of them filtered out, rows 0–8 are filled and row 9 is hidden. If
    /// 15 rooms pass, rows 10–14 are created as needed.
    /// </summary>
    public void InitRoomItemList(List<RoomData> roomList)
    {
        RoomData node = null;
        Modes pvpMode = null;
        int listCount = roomList.Count;
        roomItemContain.Reposition();
        if (listCount == 0)
        {
            SetRoomItemActive(0);
        }
        else
        {
            int index = 0;
            int itemCount = _roomItemList.Count;
            int key = 0;
            RoomItem roomItem = null;
            for (int i = 0; i < roomList.Count; i++)
            {
                node = roomList[i];
                key = node.gameModeId;
                pvpMode = XmlsManager.Inst.modes.getDataById(key.ToString());
                if (pvpMode == null || pvpMode.open == 0)
                {
                    continue;
                }
                // Writes the mode letter string back into the shared RoomData; CheckWeapon later
                // looks the mode up by this string.
                node.gameMode = pvpMode.modeStr; //根据模式id，找到模式字母串
                //增加一个筛选，如果是ALL则显示所有，反之则显示的筛选的段位对应的模式
                if (_gameMode == "All" || pvpMode.modeStr == _gameMode || (_gameMode == "Spe" && CheckModeBySpe(pvpMode.modeStr)))
                {
                    if (isShowUnderNum && node.curNum >= node.maxNum)
                    {
                        continue;
                    }
                    if (isShowOnlyWaitRoom && node.roomState == 1)
                    {
                        continue;
                    }
                    // The pool only grows by appending, and index rises by one per shown room, so
                    // a new row always lands at position index.
                    if (index < itemCount)
                    {
                        roomItem = _roomItemList[index];
                    }
                    else
                    {
                        CreateRoomItem();
                        roomItem = _roomItemList[index];
                    }
                    roomItem.InitRoomItem(node);
                    roomItem.gameObject.SetActive(true);
                    index++;
                }
            }
            roomItem = null;
            SetRoomItemActive(index);
            roomItemContain.Reposition();
            roomItemContain.enabled = true;
        }
    }

    /// <summary>
    /// Splits speList on every call; the match is exact and case-sensitive.
    /// </summary>
    private bool CheckModeBySpe(string modeStr)
    {
        string[] specials = speList.Split(new char[1] { ',' });
        List<string> list = new List<string>(specials);
        return list.Contains(modeStr);
    }

    public void ShowRoomItemList()
    {
        // Resets the timers, then redraws from the shared room list.
        _oldTime = 0;
        _curTime = 0;
        InitRoomItemList(GameProData.Inst().roomDataList);
    }

    private void OnClick(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "btnJoinRoom":
                OnJoinRoom();
                break;
            case "btnSerchRoom":
                OnJoinRoomByRoomId();
                break;
            case "btnCreatRoom":
                // When CheckStartTip returns true, the create-room window does not open.
                if (!ESportManager.CheckStartTip())
                {

                    HudManager.Instance.OpenHud(HudType.winCreateRoom_v1, HudLoadType.Loader);
                    isLeave = false;
                }
                break;
            case "btnFastJoin":
                OnFastJoinRoom();
                break;
            case "btnFastJoinSetting":
                winQuickJoinRoom.gameObject.SetActive(true);
                break;

        }
    }

    private void OnJoinRoomByRoomId()
    {
        StartSearchRoom();
    }

    /// <summary>
    /// Needs a selected room, then passes the weapon check, then joins at once or asks for a
    /// password first; the password path ends in PasswordCallback, which calls onJoinRoom with the
    /// entered text.
    /// </summary>
    void OnJoinRoom()
    {
        if (GameProData.Inst().curSelectRoom == null || _curRoomId == string.Empty)
        {
            ShowMsg(LanguageManager.GetText("ROOM_TIP_SELECTROOM"));
            return;
        }
        if (!CheckWeapon())
        {
            return;
        }
        if (GameProData.Inst().curSelectRoom.isPassword == 0)
        {
            onJoinRoom();
        }
        else
        {
            StartPasswordRoom();
        }
    }
    /// <summary>
    /// Sends a quick-join request for the current channel with the ready and fighting flags and a
    /// list of mode ids. A searchList that was never built is filled with all pvp ids and kept. An
    /// empty list, or one holding a lone empty entry, sends all pvp ids for this request only and
    /// leaves searchList unchanged.
    /// </summary>
    void OnFastJoinRoom()
    {
        if (ESportManager.CheckStartTip())
            return;
        GameProData.Inst().FightMatchMode = FightMatchMode.PersonMode;
        GameProData gpdIns = GameProData.Inst();
        //如果本地没存，则默认为all
        if (GameProData.Inst().searchList == null)
        {
            gpdIns.searchList = new List<string>();
            List<Modes> modeList = XmlsManager.Inst.modes.pvpList;
            Modes node = null;
            for (int i = 0; i < modeList.Count; i++)
            {
                node = modeList[i];
                gpdIns.searchList.Add(node.id.ToString());
            }
        }
        else if (GameProData.Inst().searchList.Count == 0 || (GameProData.Inst().searchList.Count == 1 && GameProData.Inst().searchList[0] == string.Empty))
        {
            List<string> searchList = new List<string>();
            List<Modes> modeList = XmlsManager.Inst.modes.pvpList;
            Modes node = null;
            for (int i = 0; i < modeList.Count; i++)
            {
                node = modeList[i];
                searchList.Add(node.id.ToString());
            }
            // curSelectChannel is dereferenced without a check, so a channel must already be
            // selected.
            new NetSendQuickJoinRoom(gpdIns.curSelectChannel.channelId, gpdIns.isReady, gpdIns.isFightting, searchList);
            return;
        }
        new NetSendQuickJoinRoom(gpdIns.curSelectChannel.channelId, gpdIns.isReady, gpdIns.isFightting, gpdIns.searchList);
    }

    /// <summary>
    /// Finds the mode by the room's modeStr, which InitRoomItemList filled in, and shows a tip and
    /// returns false when the equipment condition check returns null.
    /// </summary>
    private bool CheckWeapon()
    {
        string roomMode = GameProData.Inst().curSelectRoom.gameMode;
        Modes modes = XmlsManager.Inst.modes.getDataByModeStr(roomMode);
        int condition = modes.weapons;
        if (GameProData.Inst().equipList.CheckCondition(new int[1]{ condition }) == null)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText("FIGHT_TIP_ROOM_ERROR"));
            return false;
        }
        return true;
    }


    /// <summary>
    /// The default password is a single NUL character and is used for rooms without a password.
    /// _curRoomId must parse as an int; it always does when set from a RoomData id. The highest UAV
    /// fight level from the player's equipment is sent along with the request.
    /// </summary>
    void onJoinRoom(string password = "\0")
    {
        Dictionary<int, int[]> avlist = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0);
        int maxuavlvl = UavTool.GetCurrentMaxUavFight(avlist);
        new NetSendJoinRoom(int.Parse(_curRoomId), password, maxuavlvl);

    }
    /// <summary>
    /// Joins through the ConnectMenu on the scene object "__Lobby". The mode is taken from
    /// specialMode when it is non-empty, otherwise from roomMode, on GameProData.selectDataRoom.
    /// </summary>
    private void JoinRoom()
    {
        if (_curRoomId != string.Empty)
        {
            //检测进入条件
            string roomMode = GameProData.Inst().selectDataRoom.specialMode == string.Empty ? GameProData.Inst().selectDataRoom.roomMode : GameProData.Inst().selectDataRoom.specialMode;
            Modes modes = XmlsManager.Inst.modes.getDataByModeStr(roomMode);
            if (modes == null) return;
            int condition = modes.weapons;
            if (GameProData.Inst().equipList.CheckCondition(new int[1] { condition }) != null)
            {
                isLeave = false;
                GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_JoinToRoom(_curRoomId);
            }
            else
            {
                ShowMsg(LanguageManager.GetText("ROOM_TIP_JOINFAIL"));
            }
        }
    }

    /// <summary>
    /// ChangeColor runs on the previous row, then on the new one. _lastRoomItem is updated between
    /// the two calls, so the next click affects this row.
    /// </summary>
    void OnClickByRoomItem(GameObject gameObj)
    {
        if (_lastRoomItem != null)
            _lastRoomItem.ChangeColor();
        var roomItem = gameObj.GetComponent<RoomItem>();
        GameProData.Inst().curSelectRoom = roomItem.roomData;
        _curRoomId = roomItem.roomData.id.ToString();
        _lastRoomItem = roomItem;
        roomItem.ChangeColor();
    }

    private void ChangeRoomLabelColor(RoomItem roomItem)
    {

    }

    void OnClickByMapItem(GameObject gameObj)
    {
        _curMapName = gameObj.name;
    }

    /// <summary>
    /// Reads the toggle's value into the matching flag and redraws at once from the cached room
    /// list, without waiting for the next server refresh.
    /// </summary>
    public void ToggleBySortType(GameObject gameObj)
    {
        UIToggle toggle = gameObj.GetComponent<UIToggle>();
        if (toggle == null)
        {
            return;
        }
        if (gameObj.name == "showPlayerRoom")
        {
            isShowUnderNum = toggle.value;
        }
        else if (gameObj.name == "showWaitRoom")
        {
            isShowOnlyWaitRoom = toggle.value;
        }
        InitRoomItemList(GameProData.Inst().roomDataList);
    }

    public void StartPasswordRoom()
    {
        PasswordPanel.OpenPanel<string>(LanguageManager.GetText("ROOM_TIP_SEARCH_1"), PasswordCallback);
        _isOpenPanel = true;
    }

    public void PasswordCallback(string str)
    {
        if (str == null || str == string.Empty)
        {
            ShowMsg(LanguageManager.GetText("ROOM_TIP_SEARCH_2"));
        }
        onJoinRoom(str);
    }

    public void StartSearchRoom()
    {
        SearchPanel.OpenPanel<string>(LanguageManager.GetText("ROOM_TIP_SEARCH_3"), SearchCallback);
        _isOpenPanel = true;
    }

    /// <summary>
    /// Searches the cached room list linearly for the typed id. A match becomes the selection and
    /// goes through the usual OnJoinRoom checks. roomId must be numeric, or int.Parse throws.
    /// </summary>
    public void SearchCallback(string roomId)
    {
        if (roomId == null || roomId == string.Empty)
        {
            ShowMsg(LanguageManager.GetText("ROOM_TIP_SEARCH_4"));
            return;
        }
        List<RoomData> roomList = GameProData.Inst().roomDataList;
        RoomData node = null;
        int max = roomList.Count;
        int rid = int.Parse(roomId);
        bool isHad = false;
        for (int i = 0; i < max; i++)
        {
            node = roomList[i];
            if (node.id == rid)
            {
                GameProData.Inst().curSelectRoom = node;
                _curRoomId = node.id.ToString();
                OnJoinRoom();
                node = null;
                isHad = true;
                break;
            }
        }
        if (!isHad)
        {
            ShowMsg(LanguageManager.GetText("ROOM_TIP_SEARCH_5"));
        }
    }

    public int GetMPlayerUsedSkinHuman()
    {
        return 5010101;
    }
    public int GetMPlayerUsedSkinBio()
    {
        // Falls back to a fixed id when there is no equip data for the given item id.
        DataItemForEquip bio = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(5020201);
        if (bio == null)
        {
            return 5020101;
        }
        return bio.baseItemData.baseID;
    }

    private void ShowMsg(string info)
    {
        TipExpand.AddTipMsg(this, TipType.DEFAULT, info, null, null);
    }

    private enum SortType
    {
        None_Type = 0,
        Num_Type = 1,
        Wait_Type = 2,
        Vip_type = 3,
    }


    /// <summary>
    /// Only sends the request; Update redraws once GameProData.isUpdateRoom is set.
    /// </summary>
    void OnUpdateRoomList()
    {
        new NetSendRefreshRoom();
    }


}
