/*
 * Shows the lobby's room list as rows under an NGUI grid and lets the player sort, filter, select
 * and join rooms. Start wires every button and sort toggle to ButtonClick and ToggleClick, then
 * calls showRoomDataList. That method always sorts first: updateRoomShowList copies the shared
 * room list into _curRoomList. It then rebuilds every row from that list through initRoomShowList
 * and initRoom, and sort or filter changes rerun the same pair. Selecting a row writes its object
 * name into the shared roomList.CurChooseRoomID, moves the highlight sprite and shows the map
 * image. Joining reads roomList.curChooseRoomData.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Room browser window. Rows are built from a sorted copy of GameProData.Inst().roomList.roomList, filtered by the
/// password toggle, and the clicked row's name is stored as CurChooseRoomID.
/// </summary>
public class ManagerRoom : BaseWin
{
    public GameObject btnJoinRoom;                      //左下角按钮
    public Transform roomObj;                           //右边一行房间信息

    public UIGrid m_transform;                          //右边大容器

    public Transform m_otherTransform;

    // 显示的时候的 房间列表
    private List<DataRoom> _curRoomList = new List<DataRoom>();    

    /// <summary>
    /// Vertical step between rows in local units; it is negative so each later row sits lower, e.g.
    /// index 3 is placed at y = 3 * -17 = -51.
    /// </summary>
    int lineWidth = -17;                                //右边一行房间信息的  差

    //排序
    private SortType sortType;//房间列表类型

    /// <summary>
    /// When true, initRoomShowList skips every room whose roomPassWord is not string.Empty;
    /// onCheckClick flips it.
    /// </summary>
    private bool isPassWork = false;//是否有密码筛选

    // 排序
    private enum SortType
    {
        /// <summary>
        /// ToggleClick casts the toggle index straight to this enum. An index outside 0..4 matches
        /// no case in updateRoomShowList, so the list then keeps the shared list's order.
        /// </summary>
        ByRoomName = 0,
        ByMap = 1,
        ByRoomMode = 2,
        ByRoomUserNum = 3,
        ByRoomState = 4,
    }

    // 初始化
    void Start()
    {
        // Cached before addEventListener, which looks up every button path relative to it.
        m_selfTransform = transform;
        addEventListener();
        showRoomDataList();
    }

    /// <summary>
    /// 显示罗居列表   请求 更新 初始化
    /// </summary>
    private void showRoomDataList()
    {
        // Sorting runs first so _curRoomList is ready, and initRoomShowList below builds the
        // rows from that sorted list.
        updateRoomShowList();
        initRoomShowList();
    }

    /// <summary>
    /// 等第一次进去的时候请求了房间数据之后再调用
    /// </summary>
    private void initRoomDataList()
    {
        // The join button is shown only when at least one room is in the current list.
        if (_curRoomList.Count <= 0)
        {
            btnJoinRoom.SetActive(false);
        }
        else
        {
            btnJoinRoom.SetActive(true);
        }
    }

    private static Dictionary<string, int> orderList;

    private static Dictionary<string, int> sortList;

    /// <summary>
    /// Maps a mode code to its localized label. Any code other than the three listed, including
    /// null, falls to the unknown-mode text.
    /// </summary>
    private string getModeName(string roomMode)
    {
        string temp = roomMode;
        switch(temp){
            case "Tdm"://"[ff7000]团队死斗[-]";
                temp = LanguageManager.GetText("FIGHT_ROOMNAME_TDM");
                break;
            case "Dm"://"[db00ff]个人死斗[-]";
                temp = LanguageManager.GetText("FIGHT_ROOMNAME_DM");
                break;
            case "Tr"://"[45fb53]行动点[-]";
                temp = LanguageManager.GetText("FIGHT_ROOMNAME_TR");
                break;
            default:
                temp = LanguageManager.GetText("FIGHT_ROOMNAME_UNKNOWNMODE");
                break;
        }
        return temp;
    }

    /// <summary>
    /// 初始化列表
    /// </summary>
    public void initRoomShowList()
    {
        //根据遍历进行赋值//
        int indexPos =0;
        // Rows are removed with DestroyImmediate because Destroy is deferred to the end of the
        // frame; childCount would not drop and this loop would never end.
        while(m_transform.transform.childCount>0)
        {
            DestroyImmediate( m_transform.transform.GetChild(0).gameObject);
        }
        m_transform.enabled = true;

        int count = _curRoomList.Count;
        DataRoom roomData = null;

        for (int i = 0; i < count; i++)
        {
            roomData = _curRoomList[i];
            // With the password filter on, rooms with a non-empty password get no row.
            if (isPassWork && roomData.roomPassWord != string.Empty) continue;

            // The index passed in is the position in the sorted list, which sets both the row's y
            // offset and whether the row gets selected.
            initRoom(roomData, i);
        }

        indexPos++;
    }

    /// <summary>
    /// 事件监听
    /// </summary>
    void addEventListener()
    {
        GameObject tempObj = null;

        //创建房间
        tempObj = getGameObjForEvent(m_selfTransform, "windowOther/btnCreatRoom");
        // Every button shares ButtonClick, which dispatches on the clicked GameObject's name, so
        // these object names must match the case labels there.
        UIEventListener.Get(tempObj).onClick = ButtonClick;

        //加入按钮
        tempObj = getGameObjForEvent(m_selfTransform, "windowOther/btnJoinRoom");
        UIEventListener.Get(tempObj).onClick = ButtonClick;

        //快速加入
        tempObj = getGameObjForEvent(m_selfTransform, "windowOther/btnJoinFast");
        UIEventListener.Get(tempObj).onClick = ButtonClick;

        //关闭
        tempObj = getGameObjForEvent(m_selfTransform, "windowOther/btnClose");
        UIEventListener.Get(tempObj).onClick = ButtonClick;

        //筛选
        tempObj = getGameObjForEvent(m_selfTransform, "windowOther/checkPassWord");
        UIEventListener.Get(tempObj).onClick = ButtonClick;

        tempObj = getGameObjForEvent(m_selfTransform, "windowOther/btnSearch");
        UIEventListener.Get(tempObj).onClick = ButtonClick;

        //排序参数
        ToggleObj toggle = getGameObjForEvent(m_selfTransform, "windowOther/btnaRmoomName").GetComponent<ToggleObj>();
        // Each sort toggle reports its index to ToggleClick, which casts it to SortType.
        toggle.Callback = ToggleClick;
        toggle = getGameObjForEvent(m_selfTransform, "windowOther/btnaRoomMap").GetComponent<ToggleObj>();
        toggle.Callback = ToggleClick;
        toggle = getGameObjForEvent(m_selfTransform, "windowOther/btnaRoomMode").GetComponent<ToggleObj>();
        toggle.Callback = ToggleClick;
        toggle = getGameObjForEvent(m_selfTransform, "windowOther/btnaRoomUserNum").GetComponent<ToggleObj>();
        toggle.Callback = ToggleClick;
        toggle = getGameObjForEvent(m_selfTransform, "windowOther/btnaRoomState").GetComponent<ToggleObj>();
        toggle.Callback = ToggleClick;
        
    }

    /// <summary>
    /// 根据条件更新列表    顺序
    /// </summary>
    void updateRoomShowList()
    {
        //先进性排序
        List<DataRoom> allRoomList = new List<DataRoom>(GameProData.Inst().roomList.roomList.ToArray());

        DataRoom room = null;
        int indexCount = allRoomList.Count;

        Dictionary<string, int> dict = new Dictionary<string, int>();

        // Sorting works on the copy made above, so the shared GameProData room list keeps its own
        // order. List.Sort is not stable, so rooms that compare equal may come out in any order.
        switch (sortType)
        {
            case SortType.ByRoomName:                   //根据房间名进行排序
                allRoomList.Sort(CompareByRoomName);
                break;

            case SortType.ByMap:                   //根据地图名进行排序
                allRoomList.Sort(CompareByMap);
                break;

            case SortType.ByRoomMode:                   //根据游戏模式进行排序
                allRoomList.Sort(CompareByRoomMode);
                break;

            case SortType.ByRoomUserNum:                //根据房间人数进行排序
                allRoomList.Sort(CompareByCurCount);
                break;

            case SortType.ByRoomState:                  //根据房间状态
                allRoomList.Sort(CompareByRoomState);
                break;
        }

        // _curRoomList is cleared and refilled with every sorted room. The password filter is not
        // applied here, only when rows are built.
        _curRoomList.Clear();
        for (int i = 0; i < indexCount; i++)
        {
            room = allRoomList[i];
            _curRoomList.Add(room);
        }
    }


    //根据名字排序
    private int CompareByRoomName(DataRoom left, DataRoom right)
    {
        // Culture-sensitive string comparison; a null name sorts before any other name.
        return string.Compare(left.roomName, right.roomName);
    }

    //根据地图名排序
    private int CompareByMap(DataRoom left, DataRoom right)
    {
        return string.Compare(left.mapName, right.mapName);
    }

    //根据游戏模式排序
    private int CompareByRoomMode(DataRoom left, DataRoom right)
    {
        return string.Compare(left.roomMode, right.roomMode);
    }

    //根据房间状态排序
    private int CompareByRoomState(DataRoom left, DataRoom right)
    {
        // States are compared as the text of their values, not as numbers.
        return string.Compare(left.roomState.ToString(), right.roomState.ToString());
    }

    //根据当前人数排序
    private int CompareByCurCount(DataRoom left, DataRoom right)
    {
        // Ascending by player count: counts 3 and 5 give -1, so the 3-player room is listed first.
        if (left.curCount > right.curCount)
        {
            return 1;
        }
        else if (left.curCount == right.curCount)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }




    /// <summary>
    /// 初始化每一条房间信息
    /// </summary>
    void initRoom(DataRoom data, int index)
    {
        // Each row is a fresh clone of the roomObj template. It is parented to the grid with
        // AddChild and its scale is reset to 1.
        Transform room = Instantiate(roomObj) as Transform;

        m_transform.AddChild(room);
        room.localScale = new Vector3(1, 1, 1);

        Vector3 temp = new Vector3(0, 0, 0);
        temp.y = index * lineWidth;
        room.localPosition = temp;
        // ButtonClick's default branch receives this room_<id> name. changeClickItemState stores
        // it as CurChooseRoomID and later finds the row by it.
        room.name = "room_" + data.id;

        // 房间名称
        updateLabelShow(room, "roomName", data.roomName);

        // 地图名称
        updateLabelShow(room, "mapName", data.mapName);


        // 房间游戏模式
        updateLabelShow(room, "roomMode", data.roomMode);

        // 房间游戏人数
        updateLabelShow(room, "number", data.curCount + "/" + data.maxCount);

        // A state of 1 shows the in-game text and every other value shows the other localized
        // text, each wrapped in an NGUI colour tag.
        if (data.roomState == 1)
            updateLabelShow(room, "roomState", string.Format("[fdec3e]{0}[-]", LanguageManager.GetText("FIGHT_ROOM_INGAME")));
        else
            updateLabelShow(room, "roomState", string.Format("[47ff3d]{0}[-]", LanguageManager.GetText("FIGHT_ROOM_ENDSOON")));

        // Rows start unhighlighted; only changeClickItemState turns the clickSprite on.
        changeSprite(room, false);

        // Row clicks also go to ButtonClick, where no case matches a room_ name, so they reach the
        // default branch.
        UIEventListener.Get(room.gameObject).onClick = ButtonClick;
        // Only the row built for sorted index 0 is auto-selected. If the filter skips that room,
        // no row gets auto-selected.
        if (index == 0)
        {
            changeClickItemState(room.name);
        }
    }

    /// <summary>
    /// 更新显示字段
    /// </summary>
    void updateLabelShow(Transform obj, string labelName, string labelShow)
    {
        // FindChild must find the named child. Only a missing UILabel on it is tolerated, and the
        // text is then left unchanged.
        Transform temp = obj.FindChild(labelName);
        UILabel nameLabel = temp.GetComponent<UILabel>();
        if (nameLabel == null) return;

        nameLabel.text = labelShow;
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    void ButtonClick(GameObject button)
    {
        // Dispatches on the clicked object's name; any name without a case, which includes every
        // room row, is treated as a row selection.
        switch (button.name)
        {
            case "btnCreatRoom":                        //创建房间
                GameObject.Find("__Lobby").GetComponent<ConnectMenu>().createTheRoom();
                break;

            case "btnJoinRoom":                         //加入按钮
                onJoinRoom();
                break;

            case "btnJoinFast":                         //快速加入
                break;

            case "btnClose":                                  //关闭房间
                GameProData.Inst().roomList.CurChooseRoomID = string.Empty;
                onClose();
                break;

            case "btnSearch":
                onSearchClick();
                break;

            case "checkPassWord":
                onCheckClick();
                break;

            default:                                    //点击房间
                changeClickItemState(button.name);
                break;
        }
    }

    private void onSearchClick()
    {

    }

    /// <summary>
    /// 点击筛选
    /// </summary>
    private void onCheckClick()
    {
        // Flips the filter and rebuilds from a fresh sort, so the shared room list is read again
        // each time.
        isPassWork = !isPassWork;
        showRoomDataList();
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="index"></param>
    private void ToggleClick(int index)
    {
        // Stores the new order and rebuilds at once from the current shared room list.
        sortType = (SortType)index;
        showRoomDataList();
    }
    
    /// <summary>
    /// 加入房间     请求加入房间
    /// </summary>
    private void onJoinRoom()
    {
        // Joining uses the shared selected room data rather than a row of this window; when it is
        // null the click does nothing.
        DataRoom roomData = GameProData.Inst().roomList.curChooseRoomData;
        if (roomData != null)
        {
            GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_JoinToRoom(roomData.roomId);
        }
    }


    /// <summary>
    /// 改变单击显示状态
    /// </summary>
    void changeClickItemState(string clickItemName)
    {
        // The previous ID is read before the new one is stored so that the old row's highlight can
        // be turned off. FindChild returns null when no row has that name, and changeSprite
        // ignores null.
        string clickID = GameProData.Inst().roomList.CurChooseRoomID;
        GameProData.Inst().roomList.CurChooseRoomID = clickItemName;
        changeSprite(m_transform.transform.FindChild(clickID), false);
        changeSprite(m_transform.transform.FindChild(clickItemName), true);

        // The map is looked up by the selected room's mapID text first, and by its map scene name
        // when that finds nothing. With neither found, the image sprite name is set to
        // string.Empty.
        XmlMap temp_xmlmap = XmlsManager.Inst.xmlMap.getDataById(GameProData.Inst().roomList.curChooseRoomData.mapID.ToString());
        if (temp_xmlmap == null)
        {
            temp_xmlmap = XmlsManager.Inst.xmlMap.getDataByScenceName(GameProData.Inst().roomList.curChooseRoomData.mapName);
        }
        if (temp_xmlmap != null)
            updateSpriteImage(m_otherTransform, "imageMap", temp_xmlmap.minimapName, false);
        else
            updateSpriteImage(m_otherTransform, "imageMap", string.Empty, false);
    }

    void changeSprite(Transform obj, bool isShow)
    {
        if (obj != null)
        {
            // An object named ScrollView is left unchanged; any other non-null object must have a
            // clickSprite child.
            if (obj.name == "ScrollView")
            {
                return;
            }
            Transform temp = obj.FindChild("clickSprite");
            temp.gameObject.SetActive(isShow);
        }
    }
}
