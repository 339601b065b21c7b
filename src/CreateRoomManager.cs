/*
 * Drives the create-room panel. It lists the PvP modes from the mode table, shows the chosen
 * mode's maps in a pool of reusable map items, and offers the player-count options the chosen map
 * allows. Selection state lives in _gameMode, _curSpeMode and _curMapName. Choosing a mode
 * rebuilds the map list, which selects its first map and rebuilds the player-count toggles.
 * Pressing create looks up the mode, checks the player's weapons and builds a room request from
 * the chosen map and mode.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 创建房间面板管理类
/// </summary>
public class CreateRoomManager : BaseWin
{
    enum PlayerNum
    {
        Four_Player = 4,           //4人
        Eight_Player = 8,          //8人
        Ten_Player = 10,           //10人
        Sixteen_Player = 16,       //16人
    }

    /// <summary>
    /// Size of the initial map item pool; more items are cloned when a mode has more maps than
    /// this.
    /// </summary>
    private const int MAX_MAP_COUNT = 10;

    public UILabel password;  //设置密码
    public UIInput chatInput;     //聊天输入栏
    public UILabel mapCount;      //当前地图总数
    public UIGrid mapItemContain;       //地图item存放栏
    public UIGrid modeItemContain;       //模式Item存放栏
    public Transform cloneMapItem;     // 复制出来的地图Item
    public Transform cloneModeItem;    //复制出来的模式Item

    public UIScrollView mapItemScroll;    //地图栏滑动
    public UIScrollView modeScroll;    //模式栏滑动

    public GameObject specialModeObj;   //特殊难度栏父物体
    private UIToggle defaultToggle; // 默认选项
    public GameObject checkVip;    //是否核查VIP

    public List<UIToggle> playerNumSetList;  //人数设置列表
 
    private bool _isVip;
    private Transform _tranform;

    /// <summary>
    /// Empty means no map is chosen; CreateRoom does nothing until a map click or the default
    /// selection sets it.
    /// </summary>
    private string _curMapName = string.Empty;   //当前地图名字

    /// <summary>
    /// Holds a mode id from the mode table. The value "Spe" means the actual mode is taken from
    /// _curSpeMode.
    /// </summary>
    private string _gameMode = string.Empty;    // 游戏模式

    // 特殊难度模式
    private string _curSpeMode = "Sn";

    private XmlMap _mapdata;
	private List<Transform> _mapItemList;
	private List<XmlMap> _mapList;

    void Start()
    {
        // _tranform is cached first because AddEventListener finds children through it. The map
        // pool is built before the listeners because InitModeList, called at the end of
        // AddEventListener, may simulate a mode click that already calls ShowMapListByMode.
        _tranform = transform;
		this.InitMapItem();
        this.AddEventListener();
        // Builds the map list once more for whatever mode is current, including when no mode was
        // preselected.
        this.ShowMapListByMode();
    }

    private void AddEventListener()
    {
        /*----------------------------------模式按钮--------------------------------*/
        string path = "windowOther/roomModeListLayer/modeList/ScrollView/";
        GameObject obj = null;

        // Each special-difficulty button sends its object name (Sn, Gr, Sa, Pis) to
        // OnClickBySpeMode. The Sn toggle is kept so it can be made the default when the special
        // panel opens.
        path = "windowOther/createRoomLayer/SpecialMode/";

        obj = _tranform.Find(path + "Sn").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBySpeMode;
        defaultToggle = obj.GetComponent<UIToggle>();

        obj = _tranform.Find(path + "Gr").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBySpeMode;

        obj = _tranform.Find(path + "Sa").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBySpeMode;

        obj = _tranform.Find(path + "Pis").gameObject;
        UIEventListener.Get(obj).onClick = OnClickBySpeMode;



        ToggleObj tObj = null;
        path = "windowOther/createRoomLayer/";
        // The create button and the four player-count toggles are wired first, and the mode list
        // is built last.
        obj = _tranform.Find(path + "btnCreate").gameObject;

        UIEventListener.Get(obj).onClick = OnClick;

      

        tObj = _tranform.Find(path + "4playerMode").GetComponent<ToggleObj>();
        tObj.Callback = ToggleByPlayerNum;

        tObj = _tranform.Find(path + "8playerMode").GetComponent<ToggleObj>();
        tObj.Callback = ToggleByPlayerNum;

        tObj = _tranform.Find(path + "10playerMode").GetComponent<ToggleObj>();
        tObj.Callback = ToggleByPlayerNum;

        tObj = _tranform.Find(path + "16playerMode").GetComponent<ToggleObj>();
        tObj.Callback = ToggleByPlayerNum;

        this.InitModeList();
    }

    /// <summary>
    /// Clones one item per visible mode and names it with the mode id, so the click handler can
    /// read the mode from the object's name. Each item is labelled with the mode name and icon.
    /// </summary>
    private void InitModeList()
    {
        string id = string.Empty;
        string name = string.Empty;
        string icon = string.Empty;

        Transform item = null;
        UILabel _label = null;
        Transform t = null;

        UISprite icon_sprite = null;
        UIWidget icon_widget;

        UIToggle trueToggle = null;

        Pvpmode vPvpmode = null;

        Dictionary<int, Pvpmode> vDic = new Dictionary<int, Pvpmode>();
		vDic = XmlsManager.Inst.pvpmode.dic;
		// Keys are looked up from 1 to the dictionary's Count, so mode ids must be the contiguous
		// keys 1..Count. A gap throws KeyNotFoundException, and a key above Count is never
		// reached.
		for (int i = 1; i <= vDic.Count; i++)
        {
			vPvpmode = vDic[i];
			// Modes whose show flag is 0 get no item.
			if (vPvpmode.show == 0)
			{
				continue;
			}
			
			id = vPvpmode.modeid;
			name = vPvpmode.name;
			icon = vPvpmode.picid;
			
			item = GTool.CreateCloneItem(modeItemContain.transform, cloneModeItem);

			item.gameObject.name = id;
			
			UIEventListener.Get(item.gameObject).onClick = OnClickByGameMode;
	
			// The item matching the mode stored in GameProData is remembered for preselection; the
			// stored value "All" preselects the Ath mode.
			if ((id == GameProData.Inst().gameMode) || (GameProData.Inst().gameMode == "All" && id == "Ath"))
			{
				trueToggle = item.GetComponent<UIToggle>();
			}
		
			t = item.FindChild("Label");
			if (t != null)
			{
				_label = t.GetComponent<UILabel>();
				if (_label != null)
				{
					_label.text = name;
				}
			}
			
			t = item.FindChild("icon");
			if (t != null)
			{
				icon_sprite = t.GetComponent<UISprite>();
				if (icon_sprite != null)
				{
					icon_sprite.spriteName = icon;
					icon_widget = icon_sprite.GetComponent<UIWidget>();
					// MakePixelPerfect resizes the icon to its new sprite's native size.
					icon_widget.MakePixelPerfect(); 
				}
			}
	
            item.gameObject.SetActive(true);
        }
        modeItemContain.enabled = true;

        // SendMessage("OnClick") reaches the item's UIEventListener, so OnClickByGameMode runs as
        // for a real click and the map list follows the preselected mode.
        if (trueToggle != null)
        {
            trueToggle.SendMessage("OnClick");
        }
        item = null;
        _label = null;
        t = null;
        icon_sprite = null;
    }

    /// <summary>
    /// 初始化地图Item
    /// </summary>
    private void InitMapItem()
    {
		// Asks GTool for a list of map items built from the template with MAX_MAP_COUNT as the
		// count, and wires each one to the map click handler.
		_mapItemList = GTool.GetListByCloneItem(mapItemContain.transform, cloneMapItem, MAX_MAP_COUNT);
        int count = _mapItemList.Count;
        for (int i = 0; i < count; i++)
        {
            UIEventListener.Get(_mapItemList[i].gameObject).onClick = OnClickByMapItem;
        }
    }

    /// <summary>
    /// 创建地图Item
    /// </summary>
    private void CreateMapItem()
    {
        // Grows the pool by one item when a mode has more maps than the pool holds. Assigning
        // parent keeps the world transform, so scale and position are reset to local defaults
        // afterwards.
        Transform item = Instantiate(cloneMapItem) as Transform;
        item.parent = mapItemContain.transform;
        item.localScale = new Vector3(1, 1, 1);
        item.localPosition = new Vector3(0, 0, 0);

        UIEventListener.Get(item.gameObject).onClick = OnClickByMapItem;
        _mapItemList.Add(item);
    }

	/// <summary>
    /// 当对应模式下的地图数目小于本身地图数目时，需要隐藏未用的地图Item
    /// </summary>
	private void SetMapItemActive(int length)
	{
		// Hides every pooled item from index length onward; with 6 maps and 10 items, items 6 to 9
		// are hidden.
		for (int i = length; i < _mapItemList.Count; i++)
        {
            _mapItemList[i].gameObject.SetActive(false);
        }
	}

    private void OnClick(GameObject gameObj)
    {
        CreateRoom();
    }

    /// <summary>
    /// 创建房间
    /// </summary>
    private void CreateRoom()
    {
        if (_curMapName != string.Empty)
        {
            string modestr = string.Empty;

            // For the special mode, the chosen difficulty (Sn, Gr, Sa or Pis) names the mode row;
            // otherwise the mode id does.
            if (_gameMode == "Spe")
            {
                modestr = _curSpeMode;
            }
            else
            {
                modestr = _gameMode; 
            }

            Modes _modedata = XmlsManager.Inst.modes.getDataByModeStr(modestr);
			int weapon = _modedata.weapons;
			// Mode 105 checks weapon 305 instead of the mode's configured weapon.
			if (_modedata.id == 105)
			{
				weapon = 305;
			}
            int[] _weapons = { weapon };
            // A null result from the equipment check leads to the no-weapon tip below; otherwise
            // the map is looked up by its scene name.
            var s = GameProData.Inst().equipList.CheckCondition(_weapons, false);
            if (s != null)
            {
				XmlMap local = XmlsManager.Inst.xmlMap.getDataByScenceName(_curMapName);
                if (local != null)
				{
                    int maxPlayers = MAX_MAP_COUNT;

                    // The room size is twice the mode's maxpeople, replacing the initial
                    // MAX_MAP_COUNT value; a maxpeople of 8 gives 16.
                    maxPlayers = _modedata.maxpeople* 2;

                    // The UAV value passed to the request is derived by UavTool from the result of
                    // CheckWeaponCanEnterFight.
                    Dictionary<int, int[]> disuav = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
                    int weaponUav = UavTool.GetCurrentMaxUavFight(disuav);
                    // The request carries the map id, the mode id, the room size, the text of
                    // chatInput and the UAV value.
                    NetSendCreateRoom item = new NetSendCreateRoom(local.id, _modedata.id, maxPlayers, chatInput.value, weaponUav);
				}
				else
				{
					InfoQueue.I.Enqueue(LanguageManager.GetText("CREATEROOMMANAGER_TIPS_1")); //地图数据读取错
				}
            }
            else
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("CREATEROOMMANAGER_TIPS_2") }); //亲，您没有可用枪支无法创建房间！有机会用枪的模式哦，请重新选择。
            }
        }
    }

    /// <summary>
    /// 地图Item回调
    /// </summary>
    /// <param name="gameObj"></param>
    private void OnClickByMapItem(GameObject gameObj)
    {
        // Map items are named after their map, so the clicked object's name is the selected map.
        _curMapName = gameObj.name;
        ShowSetNumByMapName(_curMapName);
    }

    /// <summary>
    /// 根据地图显示玩家人数选项
    /// </summary>
    private void ShowSetNumByMapName(string mapName)
    {
        // The map's maxpeople is a semicolon list such as "4;8". All toggles are hidden, then one
        // toggle per entry is labelled with that count, stores it in ToggleObj.index and is shown,
        // with only the first switched on. Entries beyond the number of toggles are ignored, and a
        // non-numeric entry makes int.Parse throw.
        XmlMap data = XmlsManager.Inst.xmlMap.getDataByName(mapName);
        string[] strs = data.maxpeople.Split(';');

        ToggleObj t_obj = null;
        UIToggle toggle = null;
        int num = 0;
        UILabel _label = null;

        for (int i = 0; i < playerNumSetList.Count; i++)
        {
            playerNumSetList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < strs.Length; i++)
        {
            if (i < playerNumSetList.Count)
            {
                toggle = playerNumSetList[i];
                num = int.Parse(strs[i]);

                t_obj = toggle.GetComponent<ToggleObj>();
                _label = GTool.GetComponentInChildByPath<UILabel>(t_obj.gameObject, "Label");
                if (t_obj != null && _label != null)
                {
                    t_obj.index = num;
                    _label.text = string.Format(LanguageManager.GetText("CREATEROOMMANAGER_TIPS_3"), num);//数字类型描述
                }

                if (i == 0)
                {
                    toggle.value = true; // < 让第一个初次显示状态
                }
                else
                {
                    toggle.value = false;  // < 其余全部关闭
                }

                playerNumSetList[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 模式列表回调
    /// </summary>
    /// <param name="gameObj"></param>
    private void OnClickByGameMode(GameObject gameObj)
    {
        // The object name is the mode id; clicking the already active mode changes nothing.
        string str = gameObj.name;

        if (str != _gameMode)
        {
            _gameMode = str;

            // Only the special mode shows the difficulty panel; the VIP check object is hidden in
            // both branches.
            if (_gameMode == "Spe")
            {
                specialModeObj.SetActive(true);
                checkVip.SetActive(false);

                defaultToggle.startsActive = true; // < 让选项总在默认为第一次开启game的时候
            }
            
            else
            {
                specialModeObj.SetActive(false);
                checkVip.SetActive(false);
            }
            ShowMapListByMode();
        }
    }

    /// <summary>
    /// 特殊模式的选项回调
    /// </summary>
    /// <param name="gameObj"></param>
    private void OnClickBySpeMode(GameObject gameObj)
    {
        string s = "none";

        // Known names keep their value and any other name falls back to Gr. The map list is
        // rebuilt only when the difficulty actually changes.
        switch (gameObj.name)
        {
            case "Gr": s = "Gr";
                break;
            case "Sa": s = "Sa";
                break;
            case "Pis": s = "Pis";
                break;
            case "Sn":s = "Sn";
                break;
            default:s = "Gr";
                break;
        }

        if (s != _curSpeMode)
        {
            _curSpeMode = s;
            ShowMapListByMode();
        }

    }

    public void ToggleByPlayerNum(int index)
    {

    }


	public void ToggleByVip(int index)
	{
	    // Only index 1 turns VIP on; any other index turns it off.
	    _isVip = index == 1 ? true : false;
	}

	/// <summary>
	/// 显示模式对应的地图列表
	/// </summary>
	private void ShowMapListByMode()
	{
		// The special mode lists maps by its difficulty code, and other modes by their id.
		string MODEName = string.Empty;
		
		if (_gameMode == "Spe")
		{
			MODEName = _curSpeMode;
		}
		else
		{
			MODEName = _gameMode;
		}
		
		_mapList = XmlsManager.Inst.xmlMap.GetMapListByMode(MODEName);
		
		int MAP_COUNT = 0;
		UISprite mapIconSprite = null;
		Transform mapItem = null;
		XmlMap data = null;
		
		int mapSize = _mapList.Count;
		int itemSize = _mapItemList.Count; 
		// Each map takes the next pooled item, and a new one is cloned once the pool runs out.
		// MAP_COUNT always equals i here, so item k shows map k.
		for (int i = 0; i < mapSize; i++)
		{
			data = _mapList[i];
			
			if (MAP_COUNT < itemSize)
			{
				mapItem = _mapItemList[MAP_COUNT];
			}
			else
			{
				this.CreateMapItem();
				mapItem = _mapItemList[MAP_COUNT];
			}
			
			mapItem.gameObject.SetActive(true);
			
			// The item is renamed to the map name before the default click below, because
			// OnClickByMapItem reads the selection from that name.
			mapItem.name = data.name; 
			
			mapIconSprite = mapItem.FindChild("icon").GetComponent<UISprite>();
			mapIconSprite.atlas = UITools.UpdateAtlas(data.minimapName);
			mapIconSprite.spriteName = data.minimapName;
			
			// The first map becomes the selection. The simulated click sets _curMapName and
			// rebuilds the player-count toggles, Set(true) marks the toggle, and SetMapData stores
			// the map row.
			if (MAP_COUNT == 0)			//默认选项
			{
				_curMapName = data.name;
				mapItem.SendMessage("OnClick");
				UIToggle trueToggle = mapItem.GetComponent<UIToggle>();
				trueToggle.Set(true);
				
				this.SetMapData(data);
			}
			
			MAP_COUNT++;
		}
		
		// A mode with no maps shows no count text; otherwise the localized text receives the
		// number of maps.
		if (MAP_COUNT != 0)
		{
			mapCount.text = string.Format(LanguageManager.GetText("CREATEROOMMANAGER_TIPS_4"), MAP_COUNT); //地图总数（数值）
		}
		else
		{
			mapCount.text = string.Empty;
		}
		
		// Leftover items from a previous, longer list are hidden, then the grid is laid out again
		// and the scroll view returned to its start.
		this.SetMapItemActive(MAP_COUNT);
		
		mapItemContain.enabled = true;
		mapItemContain.Reposition();
		mapItemScroll.ResetPosition();
	}
	
	public void SetMapData(XmlMap data)
    {
        _mapdata = data;
    }
}
