/*
 * Fills the drone detail panel for one drone configuration. InitData takes either an owned
 * equipment record or only a display record, sets the background, the left-side model view and the
 * video and info buttons, and then rebuilds the attribute rows. Attribute values come from the
 * drone UI row linked through the container table, scaled by the record's level, or by level 1
 * when there is no record. GetAttrs builds twelve entries in a fixed order, SetUAVAttr turns each
 * entry into a row under the PvE or PvP grid, and GetAttrStr formats the row's value. The contrast
 * button opens the comparison window, keyed by server id or config id.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 无人机零件,可以做互斥操作等
/// </summary>
[System.Serializable]
public class UIuavPart : MonoBehaviour
{
    //属性物体预设
    public UIGrid PvpGrid;          //pvp
    public UIGrid PveGrid;          //pve
    public GameObject AttrItemPrefabs;

    public GameObject ContrastBtn;      //对比按钮

    public GameObject leftBtn;          //左箭头按钮
    public GameObject rightBtn;         //右箭头按钮

    public UIButton weaponvideo;            //视频

    [SerializeField]
    private UIButton InfoBtn;
    [SerializeField]
    private GameObject InfoPanel;
    /// <summary>
    /// 存储属性的物体列表
    /// </summary>
    protected List<GameObject> attrList = new List<GameObject>();
    /// <summary>
    /// 无人机部分左侧 renderTexture引用
    /// </summary>
    public UIUAVInfo uavInfo = new UIUAVInfo();

    /// <summary>
    /// _data and _csEquip keep the last InitData arguments for the contrast window. _csEquip is
    /// null on the store path.
    /// </summary>
    private int _Id;
    private Uibase _data;
    private CSEquipData _csEquip;

    /// <summary>
    /// Container and UI rows are looked up in InitData. GetAttrs reads lastUav, so it must already
    /// be set.
    /// </summary>
    private Uavcontainer con;
    private Uavui lastUav;

    private string weaponvideostr = string.Empty;

    void Start()
    {
        UIEventListener.Get(ContrastBtn).onClick = (a) =>
            {
                OpenUIContrastPanel();
            };
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="data"></param>
    public void InitData(CSDataBase data)
    {        
    	CSEquipData equip = data as CSEquipData;
        if (equip != null)
        {
            Uibase tmpBase = new Uibase();
            EquipTool.GetUIBaseByID(equip.vXmlId, ref tmpBase);

            // The display-record overload runs first, and then the model view is initialized again
            // from the full equipment record.
            InitData(tmpBase, equip);

            uavInfo.InitUavInfo(equip);
            uavInfo.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// store进来的时候没有下发Equip;只是传入了XML ID
    /// </summary>
    /// <param name="uibase"></param>
    public void InitData(Uibase uibase, CSEquipData equip = null)
    {
        _data = uibase;
        _csEquip = equip;

        //设置中间显示的无人机图片
        CSUI.Core.UIManager.GetInstance().SetUITxuBG("Txus/UITexs/pic_drone_bg");
        uavInfo.gameObject.SetActive(true);
        uavInfo.InitUavInfo(uibase);

		if (weaponvideo != null)
		{
            Uavcontainer uc = XmlsManager.Inst.UavContainerData.GetDataByID(uibase.id);
            if (uc != null)
            {
                Uavui u = XmlsManager.Inst.uavui.GetDataByID(uc.uiid);
                if (u != null)
                {
                    // A video value of "0" hides the button. Any other value is kept and later
                    // opened by OnClickOpenVideo.
                    if (string.Compare(u.video, "0") == 0)
                    {
                        weaponvideo.gameObject.SetActive(false);
                    }
                    else
                    {
                        weaponvideostr = u.video;
                        weaponvideo.gameObject.SetActive(true);
                    }
                    
                }
            }
           
			UIEventListener.Get(weaponvideo.gameObject).onClick = OnClickOpenVideo;
		}


        if (InfoBtn != null)
        {
            EventDelegate.Add(InfoBtn.onClick,
                              () =>
                              {
                                  InfoPanel.GetComponent<WinVipNoticePanel>().Show(WinVipNoticePanel.NoticeType.none, string.Empty);
                              });
        }

        AttrItemPrefabs.SetActive(false);

        //获取属性并显示

        con = XmlsManager.Inst.UavContainerData.GetDataByID(uibase.id);
        if (con != null)
        {
            lastUav = XmlsManager.Inst.uavui.GetDataByID(con.uiid);
        }
        //隐藏箭头
        if (leftBtn != null)
        {
            leftBtn.SetActive(false);
        }

        if (rightBtn != null)
        {
            rightBtn.SetActive(false);
        }

        //处理原来存在的Item
        if (attrList.Count > 0)
        {
            // Rows from an earlier InitData are destroyed before new ones are built, so repeated
            // calls do not stack rows.
            for (int i = 0; i < attrList.Count; i++)
            {
                GameObject.DestroyImmediate(attrList[i]);
            }
            attrList.Clear();
        }

        // Without an owned record, values are computed at level 1.
        int lastLevel = _csEquip == null ? 1 : _csEquip.gunLevel;        
        UavAttr[] attrs = GetAttrs(lastLevel);

        for (int i = 0; i < attrs.Length; i++)
        {
            GameObject g = null;
            // Entries 0 to 4 of the GetAttrs array (PvE) are parented to PveGrid and entries 5 to 11
            // (PvP) to PvpGrid. This split depends on that array's fixed order.
            if (i < 5)
            {
                g = SetUAVAttr(PveGrid, AttrItemPrefabs, attrs[i]);
            }
            else
            {
                g = SetUAVAttr(PvpGrid, AttrItemPrefabs, attrs[i]);
            }
            g.SetActive(true);

            attrList.Add(g);
        }        
    }

    /// <summary>
    /// 转化为实际显示值并返回
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetAttrStr(string name, float value, int type)
    {
        // Formats by attribute name first, then by type. Hurt and HP are divided by 10, rounded to
        // a whole number and shown with one decimal (1234 gives "123.0"). Clip size is shown raw.
        // Other type 1 values are divided by 1000 and shown as a percentage (50 gives about
        // 5.00%). Other type 2 values are divided by 10000 and shown with a plus sign, or a minus
        // sign for weight (500 gives about +5.00%). Percent layout follows the current culture.
        string s = value.ToString();
        if (name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT))
            || name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP)))
        {
            s = Mathf.RoundToInt(value / 10).ToString("0.0");
            return s;
        }

        if (name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM)))
        {
            return s;
        }
        if (type == 1)
        {
            s = (value / 1000f).ToString("P");
        }
        else
        {
            string symbol = "+";
            if (name.Equals(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPWEIGHT)))
            {
                symbol = "-";
            }
            s = symbol + (value / 10000f).ToString("P");
        }
        return s;
    }

    /// <summary>
    /// 获取属性
    /// </summary>
    /// <param name="lastLevel">上次武器等级</param>
    /// <returns></returns>
    private UavAttr[] GetAttrs(int lastLevel)
    {
        // Entries 0 to 4 are PvE values that scale with level. Entries 5 to 8 are PvP table values
        // used unchanged, and entries 9 to 11 are level-scaled PvP values. In SetUAVAttr, subType
        // 1 gets the comm_1_icon_manattr icon and subType 2 the droneattr icon.
        UavAttr[] attrs = new UavAttr[12];

        attrs[0] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURTPLUS), 1, lastLevel, lastUav.hurtplus, lastUav.hurtplusup);
        attrs[1] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HPPLUS), 1, lastLevel, lastUav.hpplus, lastUav.hpplusup);
        attrs[2] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), 2, lastLevel, lastUav.hurt, lastUav.hurtup);
        attrs[3] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), 2, lastLevel, lastUav.hp, lastUav.hpup);
        attrs[4] = GetPveAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), 2, lastLevel, lastUav.maxclipnum, lastUav.maxclipnumup);

        attrs[5] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPDAMAGE), 1, lastUav.pvpdamage);
        attrs[6] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPWEIGHT), 1, lastUav.pvpweight);
        attrs[7] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPFSPEED), 1, lastUav.pvpfspeed);
        attrs[8] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPHP), 1, lastUav.pvphp);

        attrs[9] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), 2, lastLevel, lastUav.pvpuavhurt, lastUav.pvpuavhurtup);
        attrs[10] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), 2, lastLevel, lastUav.pvpuavhp, lastUav.pvpuavhpup);
        // Clip size uses the same base and growth as the PvE entry at index 4.
        attrs[11] = GetPvpAttr(LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), 2, lastLevel, lastUav.maxclipnum, lastUav.maxclipnumup);
        
        return attrs;
    }

    /// <summary>
    /// Stores the table value directly, without level scaling.
    /// </summary>
    private UavAttr GetPvpAttr(string name, int subType, int lastValue)
    {
        UavAttr attr = new UavAttr()
        {
            name = name,
            lastValue = lastValue,
            type = 2,
            subType = subType,
        };

        return attr;
    }

    /// <summary>
    /// Computes the shown value from level, base and growth through UavTool.GetAttrValue. Type 1
    /// makes GetAttrStr use the per-thousand percentage.
    /// </summary>
    private UavAttr GetPveAttr(string name, int subType, int lastLevel, int lastBase, int lastUp)
    {
        UavAttr attr = new UavAttr()
        {
            name = name,
            lastValue = UavTool.GetAttrValue(lastLevel, lastBase, lastUp),
            type = 1,
            subType = subType,
        };

        return attr;
    }

    /// <summary>
    /// Same computation as GetPveAttr, but marked type 2, which selects the per-ten-thousand
    /// format.
    /// </summary>
    private UavAttr GetPvpAttr(string name, int subType, int lastLevel, int lastBase, int lastUp)
    {
        UavAttr attr = new UavAttr()
        {
            name = name,
            lastValue = UavTool.GetAttrValue(lastLevel, lastBase, lastUp),
            type = 2,
            subType = subType,
        };

        return attr;
    }

    void OnClickOpenVideo(GameObject go)
    {
		if (weaponvideostr != string.Empty)
		{
			//打开视频
			PhonePlatformEvent.PlatformOpenNDVideo(weaponvideostr);
		}
    }
	

    /// <summary>
    /// 动态生产属性物体
    /// </summary>
    /// <param name="Parent">父节点</param>
    /// <param name="ItemPrefabs">属性物体预设</param>
    /// <param name="data">属性数据</param>
    public GameObject SetUAVAttr(UIGrid Parent, GameObject ItemPrefabs, UavAttr data)
    {
        // The prefab must have children named name, Icon and curValue. SetParent with false keeps
        // the prefab's local layout under the grid.
        GameObject go = GameObject.Instantiate(ItemPrefabs) as GameObject;
        go.transform.SetParent(Parent.transform, false);

        Parent.GetComponent<UIGrid>().enabled = true;

        go.transform.Find("name").GetComponent<UILabel>().text = data.name;
        string spriteName = "comm_1_icon_manattr";        
        if (data.subType == 2)
        {
            spriteName = "comm_1_icon_droneattr";
        }
        go.transform.Find("Icon").GetComponent<UISprite>().spriteName = spriteName;
        go.transform.Find("curValue").GetComponent<UILabel>().text = GetAttrStr(data.name, data.lastValue, data.type);

        return go;
    }

    /// <summary>
    /// ShowWindow must run before the script lookup. The key passed to Init is the server id for
    /// owned drones and the config id otherwise.
    /// </summary>
    private void OpenUIContrastPanel()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.UIContrastPanel, null);
        ContrastPanel cp = CSUI.Core.UIManager.GetInstance().GetGameWindowScript<ContrastPanel>(HudType.UIContrastPanel);
        if (cp != null)
        {
            Uavcontainer container = XmlsManager.Inst.UavContainerData.GetDataByID(_data.id);
            if (container != null)
            {
                Uavui u = XmlsManager.Inst.uavui.GetDataByID(container.uiid);
                if (u != null)
                {
                    int key = _csEquip == null ? _data.id : _csEquip.ServerId;
                    cp.Init(_data, u, key);
                }
            }
        }
    }
}
