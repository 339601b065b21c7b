/*
 * Gold exchange window that adds a row for each successful exchange reply and expands or collapses
 * that list. Replies arrive through the broadcast keyed by 7044 as a string. RefreshData adds the
 * row, updates the totals and adjusts the layout by row count. Beyond two rows the list button
 * appears, and OpenCustomList toggles between a collapsed view and an expanded view sized from
 * lookup tables. ExchangGoldCallBack sends a request only after a gap since the last reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinExchangeGoldPanel : BaseWin
{
    public UILabel GoldLab;
    public UILabel DiamondLab;
    public GameObject ItemPrefab;
    public UITable GoldTable;
    public UISprite Background;

    /// <summary>
    /// TableSaveY is the table's y in the collapsed view. Each row beyond two lowers it by 40.7,
    /// and collapsing tweens back to it.
    /// </summary>
    private float TableSaveY;

    private int _Index = 0;

    public UIScrollView CustomScrollView;//滚动条

    public UIButton ListBtn;//展开筛选列表按钮
    public UIPanel ScrollPanel;
    public UISprite ListbtnJiantou;


    private float btntime;
    /// <summary>
    /// Holds the tick stamp of the last reply, set for every reply including failures.
    /// </summary>
    private long offsettime;
    public ParticleSystem goldSystem;

    private bool isOpen = false;

    private List<WinExchangeGoldItem> _ItemList = new List<WinExchangeGoldItem>();

    void Start()
    {
        if (GoldLab != null && DiamondLab != null)
        {
            GoldLab.text = GameProData.Inst().player.me.ClickGoldCount.ToString();
            DiamondLab.text = GameProData.Inst().player.me.ClickDiamondCount.ToString();
        }
        // This is the layout for zero or one row. A second row switches it to height 540 and y
        // -238.
        Background.height = 498;
        ItemPrefab.SetActive(false);
        goldSystem.gameObject.SetActive(false);
        ListBtn.gameObject.SetActive(false);
        CustomScrollView.transform.localPosition = new Vector3(CustomScrollView.transform.localPosition.x, -199, CustomScrollView.transform.localPosition.z);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7044).ToString(),RefreshData);

    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7044).ToString(), RefreshData);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    void RefreshData(MsgBase msg)
    {
        // The counter increments before the error check, so failed replies also advance the row
        // names and shift the background parity.
        _Index++;

        offsettime = System.DateTime.UtcNow.Ticks;

        ExchangeClickGoldInfoMsg msgG = msg as ExchangeClickGoldInfoMsg;

        if (msgG.ErrodId == 0)
        {
            GameObject item = (GameObject)Instantiate(ItemPrefab);
            item.transform.parent = GoldTable.transform;
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            item.name = _Index.ToString();

            WinExchangeGoldItem _item = item.GetComponent<WinExchangeGoldItem>();
            _item.gameObject.SetActive(true);
            _item.InitItem(this,_Index-1, msgG);
            GoldTable.repositionNow = true;
            _ItemList.Add(_item);

            goldSystem.gameObject.SetActive(true);
            goldSystem.Play();
            GoldLab.text = GameProData.Inst().player.me.ClickGoldCount.ToString();
            DiamondLab.text = GameProData.Inst().player.me.ClickDiamondCount.ToString();

            if (_ItemList.Count >=2)
            {
                Background.height = 540;
                CustomScrollView.transform.localPosition = new Vector3(CustomScrollView.transform.localPosition.x, -238, CustomScrollView.transform.localPosition.z);

                if (_ItemList.Count > 2)
                {
                    ListBtn.gameObject.SetActive(true);

                    // When collapsed, the table moves down one row and that y is saved. When
                    // expanded, the list collapses first, the saved y drops a row, and isOpen is
                    // flipped back to false.
                    if (isOpen == false)
                    {
                        TableSaveY = GoldTable.transform.localPosition.y - 40.7f;
                        TweenPosition.Begin(GoldTable.gameObject, 0.2f, new Vector3(GoldTable.transform.localPosition.x, TableSaveY, GoldTable.transform.localPosition.z));
                    }
                    else
                    {
                        CloseListMoveTo();
                        TableSaveY = TableSaveY - 40.7f;
                        TweenPosition.Begin(GoldTable.gameObject, 0.2f, new Vector3(GoldTable.transform.localPosition.x, TableSaveY, GoldTable.transform.localPosition.z));
                        isOpen = !isOpen;
                    }

                }
            }

        }
        else if (msgG.ErrodId == 3)
        {

            // Error 3 shows the diamond-insufficient prompt; any other nonzero error changes
            // nothing on screen.
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
        }
    }
    /// <summary>
    /// 请求兑换
    /// </summary>
    public void ExchangGoldCallBack()
    {
        //添加开关限制，限制兑换时间，防止十连
        if (__DateTime.GetTimeStampMs(offsettime) > 400)
        {
            // The request is sent by constructing this with the current click-gold id, and only
            // when __DateTime.GetTimeStampMs of the last reply stamp exceeds 400.
            NetSendExchangeClickGold mgl = new NetSendExchangeClickGold(GameProData.Inst().player.me.ClickGoldId);
        }
    }
    /// <summary>
    /// 关闭面板
    /// </summary>
    public void ClosePanel()
    {
        HudManager.Instance.CloseHud(HudBase.HudType, true, false,false);
    }
    /// <summary>
    /// 展开列表
    /// </summary>
    public void OpenCustomList()
    {
        // isOpen flips first, so the branches act on the new state: false collapses back to
        // TableSaveY, and true expands.
        isOpen = !isOpen;

        if (isOpen == false)
        {
            CloseListMoveTo();
            TweenPosition.Begin(GoldTable.gameObject, 0.3f, new Vector3(GoldTable.transform.localPosition.x, TableSaveY, GoldTable.transform.localPosition.z));
        }
        else
        {
            OpenLsitMoveTo();
        }

       
    }

    void CloseListMoveTo()
    {
        //2条数据
        ScrollPanel.SetRect(0, 0, 623, 83);
        ScrollPanel.transform.localPosition = new Vector3(ScrollPanel.transform.localPosition.x, -238);

        ListbtnJiantou.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }

    void OpenLsitMoveTo()
    {
        ScrollPanel.SetRect(0, 0, 623, ScrollviewSize(_ItemList.Count));
        ScrollPanel.transform.localPosition = new Vector3(ScrollPanel.transform.localPosition.x, ScrollviewPanelPos(_ItemList.Count));
        float index = 0;
        if (_ItemList.Count > 8)
        {
            // Beyond eight rows, the table moves one 40.67 step per extra row past -170. Example:
            // 10 rows give -2*40.67-170 = -251.34.
            index = (_ItemList.Count - 8) * (40.67f) * -1 - 170;
        }
        else
        {
            index = TableMoveY(_ItemList.Count);
        }

        TweenPosition.Begin(GoldTable.gameObject, 0.3f, new Vector3(GoldTable.transform.localPosition.x, index, GoldTable.transform.localPosition.z));
        //旋转箭头
        ListbtnJiantou.transform.localRotation = Quaternion.Euler(0f, 0f, -180f);

    }

    int ScrollviewSize(int Count)
    {
        // Counts 3 to 8 have fixed entries, and any other count, including fewer than 3, gets the
        // eight-row value. ScrollviewPanelPos and TableMoveY follow the same pattern.
        switch (Count)
        {
            case 3:
                return 130;
            case 4:
                return 160;
            case 5:
                return 200;
            case 6:
                return 240;
            case 7:
            case 8:
                return 330;
        }
        return 330;
    }

    int ScrollviewPanelPos(int Count)
    {
        switch (Count)
        {
            case 3:
                return -220;
            case 4:
                return -200;
            case 5:
                return -181;
            case 6:
                return -160;
            case 7:
            case 8:
                return -115;
        }
        return -115;
    }

    int TableMoveY(int Count)
    {
        switch (Count)
        {
            case 3:
                return -60;
            case 4:
                return -85;
            case 5:
                return -105;
            case 6:
                return -123;

            case 7:
            case 8:
                return -170;
        }
        return -170;
    }


}
