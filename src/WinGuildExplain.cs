/*
 * Builds a popup list of help entries and shows the title and content of whichever entry is
 * selected. Start wires the close button and fills the grid from the loaded help table, keeping
 * only entries whose id is below 20; InitRankList does the same for ids of 20 and up. Each clone
 * calls back into OnItemClick, which keeps exactly one item highlighted and copies its data into
 * the two labels.
 */
using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;

public class WinGuildExplain : UIBaseWindow
{
    public UIButton BtnClose;
    public UIGrid Grid;
    public WinGuildExplainItem ItemPfb;

    public UILabel HelpValue;
    public UILabel HelpTitle;

    /// <summary>
    /// Currently highlighted item; null until the first selection.
    /// </summary>
    WinGuildExplainItem _SeleteItem;
    List<WinGuildExplainItem> _ItemList = new List<WinGuildExplainItem>();

    public WinGuildExplain()
        : base()
    { }

    public override void InitWindowOnAwake()
    {
        this.windowID = HudType.WinGuildExplain;
        base.InitWindowOnAwake();
        this.InitWindowCoreData();
        // Selects the first item only if the list was already filled by this point.
        if (_ItemList.Count > 0)
        {
            OnItemClick(_ItemList[0]);
        }
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        this.windowData.windowType = UIWindowType.PopUp;
        this.windowData.showMode = UIWindowShowMode.DoNothing;
    }

    void Start()
    {
        UIEventListener.Get(this.BtnClose.gameObject).onClick = OnClickClose;
        InitGuildList(XmlsManager.Inst.GuildHelp.Dic);
    }

    public void InitGuildList(Dictionary<int, Guildhelp> dic)
    {
        List<int> keyList = new List<int>(dic.Keys);
        // The template is switched on only while clones are made and off again afterwards, so it
        // never shows in the grid itself.
        ItemPfb.gameObject.SetActive(true);
        for (int i = 0; i < keyList.Count; i++)
        {
            if (dic[keyList[i]].id < 20)
            {
                Transform inst = GTool.CreateCloneItem(this.Grid.transform, this.ItemPfb.transform);
                inst.gameObject.SetActive(true);

                WinGuildExplainItem pSetting = inst.GetComponent<WinGuildExplainItem>();
                pSetting.Init(dic[keyList[i]], OnItemClick);
                pSetting.name = i.ToString();
                _ItemList.Add(pSetting);
            }
        }
        ItemPfb.gameObject.SetActive(false);
        // Asks the grid to lay out the new children, then selects the first one.
        this.Grid.repositionNow = true;
        if (_ItemList.Count > 0)
        {
            OnItemClick(_ItemList[0]);
        }
    }

    public void InitRankList(Dictionary<int, Guildhelp> dic)
    {
        List<int> keyList = new List<int>(dic.Keys);
        ItemPfb.gameObject.SetActive(true);
        for (int i = 0; i < keyList.Count; i++)
        {
            if (dic[keyList[i]].id >= 20)
            {
                Transform inst = GTool.CreateCloneItem(this.Grid.transform, this.ItemPfb.transform);
                inst.gameObject.SetActive(true);

                WinGuildExplainItem pSetting = inst.GetComponent<WinGuildExplainItem>();
                pSetting.Init(dic[keyList[i]], OnItemClick);
                pSetting.name = i.ToString();
                _ItemList.Add(pSetting);
            }
        }
        ItemPfb.gameObject.SetActive(false);
        this.Grid.repositionNow = true;
        if (_ItemList.Count > 0)
        {
            OnItemClick(_ItemList[0]);
        }
    }

    void OnItemClick(WinGuildExplainItem it)
    {
        if (it != null)
        {
            if (_SeleteItem != null)
            {
                _SeleteItem.OnSelete(false);
            }
            it.OnSelete(true);
            _SeleteItem = it;

            ShowHelpValue(_SeleteItem.Data);
        }
    }

    void ShowHelpValue(Guildhelp da)
    {
        HelpTitle.text = da.title;
        HelpValue.text = da.content;
    }

    private void OnClickClose(GameObject obj)
    {
        UIManager.GetInstance().HideWindow(HudType.WinGuildExplain);
    }
}
