/*
 * Builds a recharge list window and shows a confirmation dialog for the chosen offer. Start builds
 * the rows first and then attaches the listeners, because addEventListener looks up rows by the
 * names that row building gave them. The offers always come from type 0 of the shared recharge
 * list. m_Rechargetype only decides the labels and icons: 2 means buying diamonds, and any other
 * value means exchanging diamonds for gold. A click on a row or its button turns the row name back
 * into a list index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 购买界面包含金币和砖石
/// </summary>
public class ManageRecharge : BaseWin
{
    public Transform itemObj;
    public UIGrid itemContain;
    public Transform m_otherContain;
    /// <summary>
    /// The same list instance is used both to build rows and to resolve clicks, so positions must
    /// stay stable while the window is open.
    /// </summary>
    List<DataRechargeAIP> list;

    // 购买操作
    private WinAskDOManager winAskDoManager;
    public Transform m_winAskDoManager;
    public int m_Rechargetype;

    int m_index;

    void Start()
    {
        // Must be set before any row is clicked, since ShowbuyPanel parents the dialog under it.
        m_selfTransform = this.transform;
        initRechargeListshowbyType();
        addEventListener();
    }

    /// <summary>
    /// 根据数据显示列表
    /// </summary>
    void initRechargeListshowbyType()
    {
        list = GameProData.Inst().rechargeList.getListWithType(0);
        // With no offers the title label is not set either.
        if (list == null || list.Count == 0)
            return;
        for (int i = 0; i < list.Count; i++)
        {
            addItemShow(list[i], i, m_Rechargetype);
        }
        if (m_Rechargetype == 1)
        {
            updateLabelShow(m_otherContain, "TitleLab", LanguageManager.GetText("RECHARGE_LABEL_EXCHANGEGOLD"));
        }
        else
        {
            updateLabelShow(m_otherContain, "TitleLab", LanguageManager.GetText("RECHARGE_LABEL_BUYDIAMOND"));
        }

    }

    // 根据数据显示
    void addItemShow(DataRechargeAIP data, int index, int Type)
    {
        Transform tr = (Instantiate(itemObj) as Transform);
        itemContain.AddChild(tr);
        tr.localScale = new Vector3(1, 1f, 1);
        Vector3 vp = new Vector3(0f, 0f, 0f);
        // The row name is the offer id, and clicks parse it back as a list index, which holds
        // while ids equal positions, as the seeded offers 0 to 4 do.
        tr.name = data.id.ToString();

        string cnt_str = "X";
        updateLabelShow(tr, "cntLabel", cnt_str + data.CntExchange);
        int price = 0;
        if (Type == 2)
        {
            string money_str = data.PriceExchange.ToString() + LanguageManager.GetText("RECHARGE_LABEL_EXCHANGE");
            updateLabelShow(tr, "moneyLab", money_str);
            updateSpriteImage(tr, "icon", data.urlImage, false, null);
            updateSpriteImage(tr, "Diamond", "icon_diamond", false, null);
            updateSpriteImage(tr, "moneySp", "icon_rmb", false, null);
        }
        else
        {
            // Gold rows use numbered coin pile icons, so row 0 shows icon_coinpile1 and row 4
            // shows icon_coinpile5.
            updateSpriteImage(tr, "icon", "icon_coinpile" + (index + 1), false, null);
            updateSpriteImage(tr, "Diamond", "icon_singlecoin", false, null);
            string money_str = data.PriceExchange.ToString() + LanguageManager.GetText("RECHARGE_LABEL_OBTAIN");
            updateLabelShow(tr, "moneyLab", money_str);
            updateSpriteImage(tr, "moneySp", "icon_diamond", false, null);
        }
        UIEventListener.Get(tr.gameObject).onClick = OnItemClick;
    }

    void updateshowGold()
    {

    }

    void updateshowDiamonds()
    {

    }

    void ButtonClick(GameObject button)
    {
        switch (button.name)
        {
            case "btnClose":
                return;

            case "btn":
                GameObject content = button.transform.parent.gameObject;
                string itemname = content.name;
                // The button's parent row name gives the index, as in OnItemClick.
                m_index = System.Convert.ToInt32(itemname);
                ShowbuyPanel();
                break;
        }
    }


    // 添加事件
    void addEventListener()
    {
        UIButton button = transform.FindChild("windowOther/btnClose").GetComponent<UIButton>();
        UIEventListener.Get(button.gameObject).onClick = ButtonClick;

        // Assumes rows named "0".."Count-1" exist under the grid with a "btn" child; a missing row
        // makes FindChild return null and GetComponent throw.
        for (int i = 0; list != null && i < list.Count; i++)
        {
            button = transform.FindChild("ScrollView/UIGrid/" + i + "/btn").GetComponent<UIButton>();
            UIEventListener.Get(button.gameObject).onClick = ButtonClick;
        }
    }

    void OnItemClick(GameObject button)
    {
        m_index = System.Convert.ToInt32(button.name);
        ShowbuyPanel();
    }

    // 显示购买确认界面
    void ShowbuyPanel()
    {
        // m_index must be a valid position in list; a name outside 0 to Count-1 throws here.
        DataRechargeAIP da = list[m_index];
        // Any active dialog already using the template's name is destroyed, so repeated clicks do
        // not stack copies.
        GameObject go = GameObject.Find(m_winAskDoManager.name);
        if (go != null)
        {
            GameObject.Destroy(go);
        }
        Transform tr = (Instantiate(m_winAskDoManager) as Transform);
        // 挂在一起不然 点击事件会被挡住。
        tr.parent = m_selfTransform;

        // Naming the clone after the template lets the next call find and remove it.
        tr.name = m_winAskDoManager.name;


        tr.localScale = new Vector3(1, 1f, 1);
        tr.localPosition = new Vector3(0, 0, 0);
        winAskDoManager = tr.GetComponent<WinAskDOManager>();
        // With type 2 the message formats the price as a diamond purchase; otherwise it is a gold
        // exchange.
        if (m_Rechargetype == 2)
        {
            winAskDoManager.TitleLabelStr = LanguageManager.GetText("RECHARGE_LABEL_BUYDIAMOND");
            winAskDoManager.MsgLabelStr = string.Format(LanguageManager.GetText("RECHARGE_TIP_BUYDIAMOND"), da.PriceExchange);
        }
        else
        {
            winAskDoManager.TitleLabelStr = LanguageManager.GetText("RECHARGE_LABEL_EXCHANGEGOLD");
            winAskDoManager.MsgLabelStr = string.Format(LanguageManager.GetText("RECHARGE_TIP_BUYGOLD"), da.PriceExchange);
        }
        winAskDoManager.ProcessEvent += SendTobuyPanel;
    }

    /// <summary>
    /// 确认充值购买
    /// </summary>
    public void SendTobuyPanel()
    {
        winAskDoManager.ProcessEvent -= ShowbuyPanel;
    }


}
