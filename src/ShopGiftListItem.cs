/*
 * Fills one gift content row. Init resolves the item's display data and sets the quality frame,
 * icon, name and count text. Invoke_Click reports the item id to CallBack.
 */
using CS.Net;
using UnityEngine;
using CSUI.Core;

/// <summary>
/// 子项
/// </summary>
public class ShopGiftListItem : HudItem
{
    public UISprite icon;
    public UISprite quality;
    public UILabel lb_name;//买了这个物品以后会得到这个
    public UILabel lb_count;//这个指数量  天数
    private ShopGiftDataList _data;
    public Callback<int> CallBack;
    
    /// <summary>
    /// 唯一的uibase
    /// </summary>
    private Uibase ui;
    public void Init(int itemid, ShopGiftDataList data)
    {
        ui = new Uibase();
        EquipTool.GetUIBaseByID(itemid, ref ui);
        Init(ui, data);
    } 
    public void Init(Uibase itemBase, ShopGiftDataList data)
    {
        _data = data;
        // A null entry returns before any widget is touched, so the row keeps its previous
        // contents.
        if (_data == null)
        {
         return;
        }

        string spriteName = itemBase.spriteid;
        if (string.IsNullOrEmpty(spriteName))
        {
            spriteName = itemBase.spriteid;
        }
        //头像框
        if (quality != null)
        {
            quality.spriteName = UIHandle.GetQuatelitySprite((Quality)itemBase.quality);
        }
        updateSpriteImage(icon, spriteName,true,UITools.UpdateAtlas(spriteName));
        icon.transform.localScale = Vector3.one*0.6f;


        lb_name.text = itemBase.name; // 名字
        int _num = _data.ItemNum; //数量 天数

        // Countable kinds show an amount, such as 5 becoming "x5", or a plain "5" for PLAYERINFO
        // items; all other kinds show a duration text in gold at a smaller size.
        if (itemBase.type == CUSTOMTYPE.ITEM || itemBase.type == CUSTOMTYPE.BOX || itemBase.type == CUSTOMTYPE.SPECIAL)
        {
            if (itemBase.weaponsoft == (int)Weaponsoft.PLAYERINFO)
            {
                lb_count.text = _num.ToString();
            }
            else
                lb_count.text = "x" + _num;
            lb_count.fontSize = 24;
        }
        else
        {
            lb_count.text = UITools.ParseDataToTimes(_num, itemBase.type);
            lb_count.color = new Color(255f/255,188f/255,0);
            lb_count.fontSize = 20;
        }
    }

    public void Invoke_Click()
    {
        // ui is assigned only by the item-id overload, so a row set up through the Uibase overload
        // alone never invokes the callback.
        if (CallBack != null && ui!=null)
        {
            CallBack.Invoke(ui.id);
        }
    } 
}
