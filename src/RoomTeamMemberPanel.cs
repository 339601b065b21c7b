/*
 * Fills one team's column of player slots in the wait room. Init loads two item prefabs and builds
 * a pool of six regular items under this object and eight small items under GridBy8V8, then calls
 * UpdateUI with the global player list. UpdateUI picks this team's players according to the mode's
 * sides value and the room's team settings, pads the list with nulls up to the slot count, and
 * chooses a grid by maxpeople. It then moves pooled items into that grid and binds each one to a
 * PlayerData or null, storing it in _items by slot index. GetIndex, UpdateSelectDisplay and
 * UpdateData then work over _items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RoomTeamMemberPanel : MonoBehaviour
{
    /// <summary>
    /// Rebuilt by each UpdateUI call: this team's players first, followed by null padding entries.
    /// </summary>
    private List<PlayerData> _datas;

    public List<PlayerData> Datas
    {
        get { return _datas; }
    }

    /// <summary>
    /// 背景颜色
    /// </summary>
    public string BacColor;

    /// <summary>
    /// 队伍id
    /// </summary>
    public int TeamId;

    /// <summary>
    /// 成员的节点
    /// </summary>
    public UIGrid Grid;

    /// <summary>
    /// 队伍人数lbl
    /// </summary>
    public UILabel PlayerCountLbl;

    /// <summary>
    /// 1v1模式下的Grid
    /// </summary>
    public UIGrid GridBy1V1;
    /// <summary>
    /// 5v5模式下的Grid
    /// </summary>
    public UIGrid GridBy5V5;
    /// <summary>
    /// 6v6模式下的Grid
    /// </summary>
    public UIGrid GridBy6V6;

    /// <summary>
    /// 8v8模式下的Grid
    /// </summary>
    public UIGrid GridBy8V8;
    /// <summary>
    /// 玩家预设
    /// </summary>
    private GameObject _itemPref;
    /// <summary>
    /// Small item prefab; its eight instances form _itemSPrefList and serve the eight-slot layouts.
    /// </summary>
    private GameObject _itemSPref;

    /// <summary>
    /// Six regular items created in Init. UpdateUI reparents these rather than instantiating new
    /// ones, so layouts using this pool show at most six slots.
    /// </summary>
    public List<GameObject> _itemPrefList = new List<GameObject>();
    public List<GameObject> _itemSPrefList = new List<GameObject>();
    
    WaitRoomManager _manager;

    /// <summary>
    /// Maps slot index to bound item. UpdateUI overwrites keys from 0 upward, and only Init clears
    /// the dictionary, so keys left from a longer earlier layout remain.
    /// </summary>
    Dictionary<int, PlayerItemByRoom> _items;

    public WaitRoomManager Manager
    {
        get { return _manager; }
    }

    public Dictionary<int,PlayerItemByRoom> Items
    {
        get
        {
            return _items;
        }
    }

    List<PlayerItemByRoom> _pools = new List<PlayerItemByRoom>();

    void Start()
    {

    }

    void OnDestroy()
    {

    }

    public void Init(WaitRoomManager manager)
    {
        this._manager = manager;
       
        this._itemPref = Resources.Load<GameObject>("Hud/PlayerItem");
        this._itemSPref = Resources.Load<GameObject>("Hud/PlayerItem_S");

        GameObject obj = null;

        // The regular items start hidden and are shown only when UpdateUI places them in a grid.
        for (int i = 0; i < 6; i++)
        {
            obj = GameObject.Instantiate<GameObject>(_itemPref.gameObject);
            obj.transform.parent = base.gameObject.transform;
            obj.transform.localScale = Vector3.one * 0.7f;

            obj.name = "PlayerItem" + i;
            _itemPrefList.Add(obj);
            obj.SetActive(false);
        }

        GameObject objS = null;
        for (int i = 0; i < 8; i++)
        {
            objS = GameObject.Instantiate<GameObject>(_itemSPref.gameObject);
            // The small items stay active under GridBy8V8 until UpdateUI reparents them.
            objS.transform.parent = GridBy8V8.transform;
            objS.transform.localScale = Vector3.one * 0.7f;
            objS.name = "PlayerItem_S" + i;
            _itemSPrefList.Add(objS);
        }

        // Clearing here drops old bindings when Init runs again, before the first UpdateUI.
        if (this._items == null) this._items = new Dictionary<int, PlayerItemByRoom>();
        this._items.Clear();

        this.UpdateUI(GameProData.Inst().playerDataList);
    }

    /// <summary>
    /// 更新队伍数据
    /// </summary>
    /// <param name="datas"></param>
    public void UpdateUI(List<PlayerData> datas)
    {
        // The mode record is looked up by the selected room's gameModeId as a string.
        Modes modes = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());

        //取出自己阵营的所有玩家数据
        _datas = new List<PlayerData>();

        //如果是按队伍模式
        if (modes.sides == 0)
        {
            int m = 0;

            int j = 0;
            // TeamId 1 takes the second half (j = 2) and TeamId 2 takes the first (j = 1).
            if (TeamId == 1)
            {
                j = 2;
            }
            else if (TeamId == 2)
            {
                j = 1;
            }
            // For example, maxpeople 10 gives count 5: TeamId 1 reads datas[5..9] and TeamId 2
            // reads datas[0..4], each stopping early if the list is shorter.
            var count = (int)(modes.maxpeople * 0.5f);
            var team1Start = (j - 1) * count;
            var team1End = j * count;

            for (int i = 0; i < datas.Count; i++)
            {
                m = team1Start + i;
                if (m >= team1End)
                {
                    break;
                }

                if (m >= datas.Count) break;
                _datas.Add(datas[m]);
            }
        }
        else
        {
            // If any player has troops 0, team ids cannot place everyone, so placement falls back
            // to the room's isSetTeam rule.
            if (HaveZeroTroopsTeam(datas))
            {
                // isSetTeam 0 puts every player in the panel whose TeamId is 2, and every other
                // panel stays empty.
                if (GameProData.Inst().curSelectRoom.isSetTeam == 0)
                {
                    if (TeamId == 2)
                    {
                        for (int i = 0; i < datas.Count; i++)
                        {
                            _datas.Add(datas[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < datas.Count; i++)
                    {
                        // Round robin by panel position in the manager's list. With two panels,
                        // players 0, 2 and 4 go to the first and players 1 and 3 go to the second.
                        if (i % _manager.RoomTeamMemberPanels.Count == _manager.RoomTeamMemberPanels.IndexOf(this))
                        {
                            _datas.Add(datas[i]);
                        }
                    }
                }
            }
            else
            {
                // Every player has a team, so this panel takes those whose troops equals its
                // TeamId.
                for (int i = 0; i < datas.Count; i++)
                {
                    if (datas[i].troops == TeamId)
                    {
                        _datas.Add(datas[i]);
                    }
                }
            }   
        }

        //自己的队伍总人数，判断空格用
        int playerCount = _datas.Count;

        //根据模式创建空白的UI
        List<GameObject> prefList = null;
        // All four grids are hidden here, and Reposition later activates only the chosen one.
        if (modes != null)
        {
            //根据不同的模式选择grid
            GridBy1V1.gameObject.SetActive(false);
            GridBy5V5.gameObject.SetActive(false);
            GridBy6V6.gameObject.SetActive(false);
            GridBy8V8.gameObject.SetActive(false);

            // The grid is chosen by maxpeople of 1, 5, 6 or 8. With sides 0 and another size, it
            // is chosen by half of maxpeople; otherwise Grid keeps its previous value.
            if (modes.maxpeople == 1)
            {
                Grid = GridBy1V1;
            }
            else if (modes.maxpeople == 5)
            {
                Grid = GridBy5V5;
            }
            else if (modes.maxpeople == 6)
            {
                Grid = GridBy6V6;
            }
            else if (modes.maxpeople == 8)
            {
                Grid = GridBy8V8;
            }
            else if (modes.sides == 0)
            {
                int playerboardsize = (int)(modes.maxpeople * 0.5f);
                if (playerboardsize == 5)
                {
                    Grid = GridBy5V5;
                }
                else if (playerboardsize == 6)
                {
                    Grid = GridBy6V6;
                }
                else if (playerboardsize == 8)
                {
                    Grid = GridBy8V8;
                }
            }

            // The slot count is half of maxpeople with sides 0, otherwise maxpeople. For example,
            // sides 0, maxpeople 10 and 3 players give max 5, so laji is 2 and two nulls are
            // appended.
            if (_datas.Count < modes.maxpeople)
            {
                int max = -1;
                if (modes.sides == 0)
                {
                    max = (int)(modes.maxpeople * 0.5f);
                }
                else
                {
                    max = modes.maxpeople;
                }

                int laji = max - _datas.Count;
                for (int i = 0; i < laji; i++)
                {
                    _datas.Add(null);
                }
            }

            //根据模式创建空位
            if (modes.maxpeople == 8 || (modes.sides == 0 && (int)(modes.maxpeople * 0.5f) == 8))
            {
                // The small pool is used whenever the slot count is 8.
                prefList = _itemSPrefList;
            }
            else
            {
                prefList = _itemPrefList;
            }
        }
        else
        {
            Debug.Log("this modes is null");
            return;
        }

        //清楚玩家节点下空白玩家UI
        for (int i = 0; i < prefList.Count; i++)
        {
            // Every item in the chosen pool is first moved back under this object and hidden, so
            // slots from an earlier layout do not stay in the grid.
            prefList[i].transform.parent = base.transform;
            prefList[i].transform.localScale = Vector3.one * 0.7f;
            prefList[i].transform.localPosition = Vector3.zero;
            prefList[i].gameObject.SetActive(false);
        }
        
        GameObject obj = null;
        int index = 0;
        //生成玩家数据UI
        foreach (var item in _datas)
        {
            // Entries beyond the pool size get no slot.
            if (index >= prefList.Count)
            {
                break;
            }

            obj = prefList[index];

            obj.transform.parent = Grid.transform;
            obj.transform.localScale = Vector3.one * 0.7f;
            obj.transform.localPosition = Vector3.zero;
            obj.gameObject.SetActive(true);
            
            PlayerItemByRoom playerVO = obj.GetComponent<PlayerItemByRoom>();
            // A null entry binds an empty slot. Every item is bound with FightTeam.TeamA, whatever
            // this panel's TeamId is.
            playerVO.Init(this);
            playerVO.UpdateUI(item, FightTeam.TeamA);
            // The key is the slot position, so it replaces whatever item that slot held before.
            _items[index] = playerVO;

            index++;
        }

        // The count label is hidden in group mode or when the room's isBalance is 0, and shown
        // otherwise.
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            PlayerCountLbl.gameObject.SetActive(false);
        }
        else if (GameProData.Inst().curSelectRoom.isBalance == 0)
        {
            PlayerCountLbl.gameObject.SetActive(false);
        }
        else
        {
            PlayerCountLbl.gameObject.SetActive(true);
        }
        
        // The text is set even while the label is hidden. It counts only real players, taken
        // before padding: 3 players out of maxpeople 10 reads "3/10".
        PlayerCountLbl.text = playerCount + "/" + modes.maxpeople;

        //重新摆放位置
        Reposition();
    }

    /// <summary>
    /// 判断队伍索引
    /// </summary>
    /// <param name="playerItem"></param>
    /// <returns></returns>
    public int GetIndex(PlayerItemByRoom playerItem)
    {
        // Returns the position of the matching item in _items' enumeration order, not its key. If
        // no item matches, it returns _items.Count.
        int index = 0;
        foreach (var item in _items)
        {
            if (playerItem.Data.id == item.Value.Data.id)
            {
                return index;
            }
            index += 1;
        }
        return index;
    }

    void Reposition()
    {
        // UpdateUI hid all four grids, so the chosen one is activated before its children are laid
        // out.
        Grid.gameObject.SetActive(true);
        Grid.Reposition();
    }

    public void UpdateSelectDisplay()
    {
        // Empty slots are skipped. If several toggles are on, the manager's CurSelectItem ends as
        // the last one enumerated.
        foreach (var item in _items.Values)
        {
            if (item.Data == null)
            {
                continue;
            }

            if (item.Toggle.value)
            {
                item.UpdateSelectDisplay(true);
                _manager.CurSelectItem = item;
            }
            else
            {
                item.UpdateSelectDisplay(false);
            }
        }
    }

    public void UpdateData(int playerId)
    {
        // Only the first item whose id matches is refreshed, with that player's current troops.
        foreach (var item in _items.Values)
        {
            if (item.Data == null)
            {
                continue;
            }

            if (item.Data.id == playerId)
            {
                item.RefreshUI(item.Data.troops);
                break;
            }
        }
    }

    /// <summary>
    /// True if any player has troops 0; an empty list gives false.
    /// </summary>
    private bool HaveZeroTroopsTeam(List<PlayerData> datas)
    {
        bool have = false;
        foreach (var item in datas)
        {
            if (item.troops == 0)
            {
                have = true;
            }
        }

        return have;
    }
}
