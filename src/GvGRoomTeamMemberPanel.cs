/*
 * Manages one team's column of player slots in the GvG room. Init must run first; it builds
 * MaxPerson slot rows from the hidden ItemPref, wires their clicks and clears them. UpdateUI then
 * fills slots in list order from a PlayerData list, clears the rest, indexes the filled slots by
 * player id in Items and updates the count label. Later calls rely on that index: UpdateData
 * redraws one player's row, UpdateSelectDisplay syncs selection with each row's toggle and reports
 * it to the manager, and GetIndex gives a row's 1-based position. When the room owner clicks
 * another player's row, the manager's kick button moves there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GvG 成員列表面板
/// </summary>
public class GvGRoomTeamMemberPanel : MonoBehaviour
{
    /// <summary>
    /// The rows compare this with "Blue" as an exact match when choosing the camp background, while
    /// UpdateUI here uses a substring check.
    /// </summary>
    public string BacColor;//面板颜色
    public Int32 TeamId;
    public UIGrid Grid;
    public UIScrollView ScrollView;
    public GameObject ItemPref;
    public UILabel PlayerCountLbl;

    private List<PlayerData> _datas;
    public List<PlayerData> Datas
    {
        get { return _datas; }
    }

    //管理器
    public WaitGvGRoomManager Manager; // GvG 隊伍管理器

    /// <summary>
    /// Holds only the rows filled by the last UpdateUI, keyed by player id; empty slots are
    /// reachable only through NoPlayerItems.
    /// </summary>
    private Dictionary<Int32, GvGPlayerItem> _items;
    public Dictionary<Int32, GvGPlayerItem> Items
    {
        get { return _items; }
    }

    GvGPlayerItem currGvGPlayerItem; // 当前選擇GvGPlayerItem
    /// <summary>
    /// Holds every slot row created by Init, in grid order; UpdateUI reuses them by position
    /// instead of creating new rows.
    /// </summary>
    List<GvGPlayerItem> NoPlayerItems = new List<GvGPlayerItem>();

    void Start()
    {

    }

    void OnDestroy()
    {

    }

    public void Init(WaitGvGRoomManager manager)
    {
        Manager = manager;
        ItemPref.gameObject.SetActive(false);

        _datas = new List<PlayerData>();
        _items = new Dictionary<int, GvGPlayerItem>(); // 保存參加組隊的所有玩家
        _items.Clear();

        int maxMemberCount = manager.mTeamInfo.MaxPerson; // 團隊成員最大數量
        NoPlayerItems.Clear();
        for (int i = 0; i < maxMemberCount; i++)
        {   //初始刷所有的玩家，等待數據載入
            GameObject go = (GameObject)GameObject.Instantiate(ItemPref.gameObject);
            UIEventListener.Get(go.gameObject).onClick = OnBtnPlayerItemClick;
            go.SetActive(true);
            go.transform.parent = Grid.transform;
            Grid.AddChild(go.transform);
            go.transform.localScale = Vector3.one * 0.8f;

            GvGPlayerItem item = go.GetComponent<GvGPlayerItem>();
            item.Init(this);
            item.ClearUI();

            NoPlayerItems.Add(item);
        }
    }

    private void OnBtnPlayerItemClick(GameObject btn)
    {
        Int32 playerId = GameProData.Inst().player.me.playerID;
        // 房主
        if (Manager.OwnPlayerData.isHomeowners == 1)
        {
            GvGPlayerItem mUI = btn.GetComponent<GvGPlayerItem>();
            // Only a row holding a player (id above zero) other than the local player qualifies;
            // the kick button is moved onto that row and the manager's isShowKick flag is set.
            if (mUI != null && mUI.mPlayerId > 0 && mUI.mPlayerId != playerId)
            {
                Manager.btnKickOut.transform.position = btn.transform.position;
                Manager.isShowKick = true;
            }
        }
    }

    public void UpdateUI(List<PlayerData> datas)
    {
        _datas = new List<PlayerData>();
        for (int i = 0; i < datas.Count; i++)
        {
            // Entries are copied only when BacColor contains "Blue"; for any other color _datas
            // stays empty and every slot is cleared below.
            if (BacColor.Contains("Blue"))
            {
                _datas.Add(datas[i]);
            }
        }


        // Items is rebuilt from scratch on each call so it never keeps players who have left; if
        // an id appears twice, the dictionary keeps the later row.
        _items.Clear();
        int j = 0;

        foreach (PlayerData data in _datas)
        {
            GameObject go = null;
            if (j < NoPlayerItems.Count)
            {
                go = NoPlayerItems[j].gameObject;
            }

            GvGPlayerItem item = go.GetComponent<GvGPlayerItem>();
            item.UpdateUI(data);
            _items[data.id] = item;
            j++;
        }

        // Slots after the last player return to the empty look; for example, 5 slots with 3
        // players fill slots 0 to 2 and clear slots 3 and 4.
        for (; j < NoPlayerItems.Count; j++)
        {
            GameObject go = NoPlayerItems[j].gameObject;

            GvGPlayerItem item = go.GetComponent<GvGPlayerItem>();
            item.ClearUI();
        }

        // Shows the current count over the maximum, for example 3/5.
        string countText = string.Format("{0}/{1}",_datas.Count,Manager.mTeamInfo.MaxPerson);
        PlayerCountLbl.text = countText;

        Reposition();
    }

    // 根據當前隊伍成員順序，得到GvGPlayerItem的次序，返回次序
    public int GetIndex(GvGPlayerItem playerItem)
    {
        // Counts from 1 in the order _items enumerates. With three rows and a match on the second,
        // it returns 2; with no match it returns the count plus one, here 4.
        int result = 1;

        foreach (KeyValuePair<Int32, GvGPlayerItem> kv in _items)
        {
            if (playerItem.Data.id == kv.Value.Data.id)
            {
                return result;
            }
            result++;
        }
        return result;
    }

    private void Reposition()
    {
        Grid.Reposition();
    }

    public void UpdateSelectDisplay()
    {
        foreach (KeyValuePair<Int32, GvGPlayerItem> kv in _items)
        {
            // If several toggles are on, each row becomes selected and CurSelectItem ends as the
            // last one enumerated; if none are on, CurSelectItem is left unchanged.
            if (kv.Value.Toggle.value)
            {
                kv.Value.UpdateSelectDisplay(true);
                Manager.CurSelectItem = kv.Value;
            }
            else
            {
                kv.Value.UpdateSelectDisplay(false);
            }
        }
    }

    public void UpdateData(Int32 playerId)
    {
        // Stops at the first row with a matching id; an id not in Items does nothing.
        foreach (KeyValuePair<Int32, GvGPlayerItem> kv in _items)
        {
            if (kv.Value.Data.id == playerId)
            {
                kv.Value.RefreshUI();
                break;
            }
        }
    }

    /// <summary>
    /// Returns true when any entry has troops 0 and false for an empty list; the loop checks every
    /// entry without stopping early.
    /// </summary>
    bool HaveZeroTroopsTeam(List<PlayerData> datas)//队伍的id比较是否为0
    {
        bool isZero = false;
        foreach (PlayerData data in datas)
        {
            if (data.troops == 0) { isZero = true; }
        }
        return isZero;
    }
}
