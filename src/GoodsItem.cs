/*
 * Fills one reward cell in a grid from an item record and shows its selected or unselected look.
 * Init attaches the cell to the grid and stores its manager and index. UpdateUI with data then
 * fills the name, icon, background, markers and count, and hooks a press handler that opens either
 * the warehouse pop-up or a floating info tip. Select and UnSelect flip a flag and restyle the
 * cell, and clicks are passed to the manager.
 */
using UnityEngine;
using System;
using CSUI;

[Serializable()]
public class Btn
{

    /// <summary>
    /// Position of the cell within its grid, set by GoodsItem.Init.
    /// </summary>
    public int index;

    public Btn()
    {

    }
}
public class GoodsItem : MonoBehaviour
{
    private Uibase _data;

    #region inspector
    public UISprite GoodsSprite;
    public UILabel CountLbl;
    public UILabel GoodsNameLbl;
    #endregion
    private UIGrid _grid;
    public GameObject Kuang;
    public UISprite background;
    public Btn btn;
    public GameObject debrisSp;
    public UISprite skillIcon;
    private ActivityRewardGoodsItem _manager;
    [SerializeField]
    private bool _select;

    public void Init(UIGrid grid, ActivityRewardGoodsItem Manager, int Index)
    {
        _grid = grid;
        // Parenting under the grid and then resetting scale to one keeps the cell at the grid's
        // scale.
        transform.parent = _grid.transform;
        transform.localScale = Vector3.one;
        gameObject.SetActive(true);
        if (Kuang != null)
        {
            Kuang.SetActive(false);
        }
        _manager = Manager;
        btn.index = Index;

    }
    /// <summary>
    /// A null data hides the cell and returns before any of data's fields are read.
    /// </summary>
    public void UpdateUI(Uibase data, int num)
    {

        if (data == null)
        {
            Close();
            return;
        }
        else
        {
            Open();
        }
        // The press handler reads _data, so it is hooked only once data is known.
        UIEventListener.Get(gameObject).onPress = LongPress;

        _data = data;
        GoodsNameLbl.text = UIHandle.GetWeaponQualityColor(_data.quality,_data.name);

        //添加道具的碎片底标
        debrisSp.SetActive(false);
        GoodsSprite.spriteName = defaultItemIcon(_data.spriteid);

        // The atlas is chosen from the sprite name, so the name must be set first.
        GoodsSprite.atlas = UITools.UpdateAtlas(GoodsSprite.spriteName);
        background.spriteName = UIHandle.GetRewardItemBgQuality(data.quality);

        if (skillIcon != null)
        {
            skillIcon.gameObject.SetActive(data.type == CUSTOMTYPE.UAVSKILLMATERIAL ? true : false);
        }
        // All sprites are first sized without pixel-perfect scaling; items are then made pixel
        // perfect and shrunk to 0.7.
        GoodsSprite.MakePixelPerfect(false);

        if (data.type == CUSTOMTYPE.ITEM)
        {
            GoodsSprite.MakePixelPerfect();
            GoodsSprite.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        GoodsSprite.transform.localPosition = new Vector3(0, -7f, 0);

        // These types show the count through ParseDataToTimes in orange. All others show "x" plus
        // the number in white, e.g. "x5", with the fragment mark when weaponsoft is 6.
        if (data.type == CUSTOMTYPE.EQUIP || data.type == CUSTOMTYPE.FIGHTITEM || data.type == CUSTOMTYPE.SKIN || data.type == CUSTOMTYPE.UAV)
        {
            CountLbl.text = UITools.ParseDataToTimes(num,_data.type);
            CountLbl.color = new Color(255f / 255f, 179f / 255f, 0f / 255f, 1);
            CountLbl.fontSize = 22;
        }
        else
        {
            //碎片
            debrisSp.SetActive(data.weaponsoft == 6);
            CountLbl.text = "x" + num;
            CountLbl.color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 1);
            CountLbl.fontSize = 22;
        }
    }

    /// <summary>
    /// 选择道具
    /// </summary>
    public void Invoke_Choose_Reward()
    {
        _manager.Invoke_Choose_Reward(this);
    }
    /// <summary>
    /// 切换选择状态为选中
    /// </summary>
    public void Select()
    {
        _select = true;
        UpdateUI();
    }
    /// <summary>
    /// 切换选择状态为未选中
    /// </summary>
    public void UnSelect()
    {
        _select = false;
        UpdateUI();
    }
    /// <summary>
    /// This overload restyles the selection only and overwrites the count color set by
    /// UpdateUI(data, num).
    /// </summary>
    public void UpdateUI()
    {
        if (_select)
        {
            Kuang.gameObject.SetActive(true);
            SetColor(Color.white);
            CountLbl.color = Color.white;
        }
        else
        {
            Kuang.gameObject.SetActive(false);
            SetColor(Color.black);
            CountLbl.color = Color.gray;
        }
    }

    private void SetColor(Color color)
    {
        GoodsSprite.color = color;
        background.color = color;
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    private void LongPress(GameObject obj, bool isPress)
    {
        // The flag is set on every press event before branching.
        WarehouseUtility.IsactivityOpen = true;
        // Boxes and gifts open the warehouse window above the activity window with this item's
        // pop-up. Other types send the item and the press state to the info queue.
        if (_data.type == CUSTOMTYPE.BOX || _data.type == CUSTOMTYPE.GIFT)
        {
            HudType topHud = HudType.winActivityNew;
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinWarehouse, topHud);
            UIWarehouseManager widow = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinWarehouse) as UIWarehouseManager;
            if (widow != null)
            {
                widow.ShowPopRoot(this._data);
                widow.windowData.HudName = LanguageManager.GetText("LOGIN_RETURN");
                UIModelManager.Instance.UpdateModel(_data.id, EquipformType.Form1);
                UIModelManager.Instance.SetModelActive(_data.type == CUSTOMTYPE.UAV ? false : true);

            }
        }
        else
        {
            SuspensionInfoQueue.I.Enqueue(_data, isPress);
        }
    }

    private string defaultItemIcon(string str)
    {
        // A null name passes through; otherwise every "_ns" is removed, so "gun_ns" becomes "gun".
        if (str == null) return null;
        str = str.Replace("_ns", string.Empty);
        return str;
    }
}
