/*
 * Holds a pooled set of shop item views laid out in a grid. InitData hides every pooled view,
 * creates more from the Hud/UIShopItem resource prefab only when the list is longer than the pool,
 * then fills and shows one view per ShopData in order. A null list leaves the views untouched.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIshopRightPanelItemGroup : MonoBehaviour
{
    //只是一个容器，不负责滚动
    public UIGrid DataGrid;
    private List<UIShopDetailsItem> _list = new List<UIShopDetailsItem>();
    private int _maxLimit = 3;
    public int MaxLimit { set { _maxLimit = value; } }
    private bool setActive = true;
    public bool SetActive { set { setActive = value; } }
    //初始化列表
    public void InitData(List<ShopData> list, UIEventListener.VoidDelegate onClick)
    {
        if (list != null)
        {
            InitUI(list, onClick);
        }
    }
    //创建列表
    private void InitUI(List<ShopData> list, UIEventListener.VoidDelegate onClick)
    {
        // With 5 pooled views and a list of 2, all five are hidden, none are created and the first
        // two are filled. With 2 pooled and a list of 5, three are created first.
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].gameObject.SetActive(false);
        }
        if (list.Count > _list.Count)
        {
            int a = list.Count - _list.Count;
            for (int i = 0; i < a; i++)
            {
                CreateUI(onClick);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (_list[i] != null)
            {
                var item = _list[i];
                item.InitShopData(list[i]);
                // When SetActive has been set to false, each filled item also gets
                // RefreshContrast.
                if (!setActive)
                {
                    item.RefreshContrast();
                }
                _list[i].gameObject.SetActive(true);
            }
        }
    }

    private void CreateUI(UIEventListener.VoidDelegate onClick)
    {
        GameObject item = Resources.Load("Hud/UIShopItem", typeof(GameObject)) as GameObject;

        if (item != null)
        {
            item = Instantiate(item) as GameObject;
            // The click handler from this call is bound only to newly created views; views reused
            // by later InitData calls keep the handler they were created with.
            DataGrid.AddChild(item.transform);
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            item.transform.parent = DataGrid.transform;

            //触发器
            UIEventListener.Get(item.gameObject).onClick = onClick;

            UIShopDetailsItem _shopDetailsItem = item.GetComponent<UIShopDetailsItem>();

            if (_shopDetailsItem != null)
            {
                // A prefab instance without UIShopDetailsItem is still added to the grid, but it
                // does not join the pool.
                _list.Add(_shopDetailsItem);
            }
        }
    }
}

public class SlotMachineInfo
{
    public int isSlot;
    public int slot_id;
    public int diamond;
    public int slottype;
    public int param;
    public int cdtime;
    public ushort saveparam;
    public System.DateTime saveTime;
    public int duandimaond;
    public int showdiamond;
    public int getdiamond;
    /// <summary>
    /// isEnd starts at 1, and both descriptions start empty rather than null.
    /// </summary>
    public int isEnd = 1;
    public string desc_1 = string.Empty;
    public string desc_2 = string.Empty;
}
