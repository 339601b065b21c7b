/*
 * Shows a popup listing the contents of boxes, one row per entry, and closes it again. Callers
 * build the parameter array with GeneratedData, which puts an object[] holding a Box into each
 * slot. Show pools its row objects: it reuses rows made on earlier calls and only clones the
 * hidden template when more rows are needed. It then fills and activates each row whose box
 * resolves to tip data. Both Show overloads attach the close button handler, and OnClick detaches
 * it after closing.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoxListPanel : TipWinBase
{
    public GameObject CloseBtn;
    public GameObject ItemPref;
    public UIGrid grid;
    private List<BoxListItem> ActivityPanels = new List<BoxListItem>();
    private BoxListItem go;

    public static void GeneratedData(ref object[] data, global::Box box, int index)
    {
        // Each slot of data receives its own object[], not the Box itself, because Show unpacks
        // param[i] as object[] and reads element 0.
        object[] param = getPicId(box);
        data[index] = param;
    }

    //获得图片和数据
    public static object[] getPicId(Box data)
    {
        // A box with itemid 0 or below yields a one-slot array holding null, so Show finds a null
        // Box and leaves that row hidden.
        if (data.itemid > 0)
        {
            object[] model = {data};
            return model;
        }
        return new object[1];
    }

    public override void Show(object[] param, Callback oncallback)
    {
        // The template stays inactive, so clones are created inactive and only rows that pass the
        // checks below are switched on.
        ItemPref.SetActive(false);
        base.Show(param, oncallback);

        // Hiding every pooled row first keeps rows from a longer earlier list from showing when
        // fewer entries arrive now.
        for (int i = 0; i < ActivityPanels.Count; i++)
        {
            ActivityPanels[i].gameObject.SetActive(false);
        }
        //根据数据数量创建控件
        if (param.Length > ActivityPanels.Count)
        {
            // Only the shortfall is cloned: with 3 pooled rows and 5 entries, i is 2 and two new
            // rows are added under the grid.
            for (int i = param.Length - ActivityPanels.Count, j = 0; j < i; j++)
            {
                go = ((GameObject) GameObject.Instantiate(ItemPref.gameObject)).GetComponent<BoxListItem>();
                go.transform.parent = grid.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                ActivityPanels.Add(go);
            }
        }

        for (int i = 0; i < param.Length; i++)
        {
            if (ActivityPanels[i] != null)
            {
                object[] data = param[i] as object[];
                global::Box Box = data[0] as Box;
               
                TipsUibase item = new TipsUibase();
                if (Box != null)
                    EquipTool.GetTipsUIBaseByID(Box.itemid, ref item);
                if (item != null && Box != null)
                {
                    ActivityPanels[i].Init(item, Box);
                    ActivityPanels[i].gameObject.SetActive(true);
                    // The row is named by its position, so the grid's name-based ordering follows
                    // the order of param.
                    ActivityPanels[i].name = i.ToString();
                }
            }
            grid.enabled = true;
        }

        gameObject.SetActive(true);
        UIEventListener.Get(CloseBtn).onClick = OnClick;
    }

    private void CreateExpiredItem(global::Box data)
    {
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallback, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallback, cancelCallbackOneParam);

        gameObject.SetActive(true);
        // This overload attaches the close handler.
        UIEventListener.Get(CloseBtn).onClick = OnClick;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        // The handler is removed after closing so that a later Show assigns it fresh.
        Close(false);
        UIEventListener.Get(CloseBtn).onClick -= OnClick;
    }
    public void OpenWinShop(GameObject go)
    {
        Close(false);
        HudManager.Instance.OpenHud(HudType.NewWinWarehouse, HudLoadType.Loader, true, false);
    }

    /// <summary>
    /// 取消按钮或返回关闭
    /// </summary>
    /// <param name="cancle"></param>
    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
        gameObject.SetActive(false);
    }
}
