/*
 * A list entry in the map picker that shows one map's icon, name and tag sprite and passes clicks
 * to its owning CreateAndFastJoinManager. The manager calls InitItem with a map record, or with
 * null for the random-map entry, which is backed by the map table row under id 0. InitItem stores
 * the manager reference that Invoke_Click needs, so a click before InitItem does nothing. The
 * manager draws the selection state through the toggle and ChangeColor.
 */
using UnityEngine;
using System;

public class ChangeMapItem : MonoBehaviour 
{
    public UISprite mapIconSp;
    public UIToggle toggle;
    public GameObject ClickBack;
    public UILabel mapName;
    /// <summary>
    /// Map record this item stands for; Data and Mapdata both return it, and the manager compares
    /// its id to decide which item is selected.
    /// </summary>
    private XmlMap _data;
    public UISprite logo;

    /// <summary>
    /// 改模式列表代表的地图数据
    /// </summary>
    public XmlMap Data
    {
        get { return _data; }
    }
    /// <summary>
    /// 模式列表中地图id
    /// </summary>
    public int mapId
    {
        get
        {
            return _mapId;
        }
    }

    public XmlMap Mapdata
    {
        get { return _data; }
    }


    /// <summary>
    /// Set in InitItem: -1 for the random entry, the mode's maxpeople for "Bot", twice that for any
    /// other mode, and 10 when the current mode has no record.
    /// </summary>
    int _playerNum = 0;
    int _mapId = 0;

    CreateAndFastJoinManager _manager;


    /// <summary>
    /// Only the ClickBack highlight changes on screen; true shows it and false hides it.
    /// </summary>
    public void ChangeColor(bool isSelect)
    {
        Color color = Color.white;
        if (isSelect)
        {
            color = Color.black;
        }
        ClickBack.SetActive(isSelect);
    }

    /// <summary>
    /// 初始化模式列表 还是 地图列表item数据信息
    /// </summary>
    /// <param name="data"></param>
    /// <param name="manager"></param>
    /// <param name="logoState"></param>
    public void InitItem(XmlMap data, CreateAndFastJoinManager manager, int  logoState)
    {
        _manager = manager;
        string itemName = string.Empty;
        string mapMinName = string.Empty;

        // A null record builds the random entry: it gets the random minimap sprite and the
        // localized room-map name, and its data is whatever the map table holds for id "0".
        if (data == null)
        {
            _playerNum = -1;
            itemName = "mapid_"+999;
            mapMinName = "maps_randonmap";
            mapName.text = LanguageManager.GetText(LanguageKey.FIGHT_LABEL_ROOMMAPNAME);
            _mapId = 0;

            _data = new XmlMap();
            _data = XmlsManager.Inst.xmlMap.getDataById(_mapId.ToString());
        }
        else
        {
            _data = data;

            // Only the length of the split result is tested; the count itself comes from the mode
            // named by CreateAndFastJoinManager.GameMode. For example, a mode with maxpeople 5
            // gives 5 for "Bot" and 10 for any other mode string.
            string[] maxPeople = _data.maxpeople.Split(';');
            if (maxPeople != null && maxPeople.Length > 0)
            {
                Modes temp = XmlsManager.Inst.modes.getDataByModeStr(CreateAndFastJoinManager.GameMode);
                if (temp != null)
                {
                    if (temp.modeStr == "Bot")
                    {
                        _playerNum = temp.maxpeople;
                    }
                    else
                    {
                        _playerNum = temp.maxpeople * 2;
                    }
                }
                else
                {
                    _playerNum = 10;
                }
            }
            else
            {
                _playerNum = 10;
            }
            mapMinName = data.minimapName;
            mapName.text = data.msg;
        }

        // The object name set below is replaced with the map id by
        // CreateAndFastJoinManager.CreateMapItemByData right after this call, and selection code
        // reads that later name.
        setlogo(logoState);
        this.transform.name = itemName;
        // The atlas for this minimap is assigned first, and the sprite of the same name is then
        // picked from it.
        mapIconSp.atlas = UITools.UpdateAtlas(mapMinName);
        mapIconSp.spriteName = mapMinName;
    }

    public void Invoke_Click()
    {
        if (_manager != null)
        {
            _manager.OnClickByMapItem(this);
        }
    }

    /// <summary>
    /// Type 1, 2 and 3 select the new, hot and classic tag sprites; any other value clears the
    /// sprite. Items without a logo widget return at once.
    /// </summary>
    void setlogo(int type)
    {
        if(logo == null)
        {
            return;
        }

        switch(type)
        {
            case 1:
            logo.spriteName = "comm_1_mode_new";
            break;
            case 2:
            logo.spriteName = "comm_1_mode_hot";
            break;
            case 3:
            logo.spriteName = "comm_1_mode_classic";
            break;
            default:
            logo.spriteName = string.Empty;
            break;
        }
    }
}
