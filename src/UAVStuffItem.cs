/*
 * Fills a UAV material slot from a CsItemData. The item's UI record, fetched by id with
 * EquipTool.GetUIBaseByID, supplies the name, count text, icon sprite and atlas, and background.
 * For UAV skill materials only, it also supplies a quality sprite. UpdateUI records the id and
 * then draws the slot. Invokematerial reports that id through onCallback, and UpdateItemNum
 * redraws only the count.
 */
using UnityEngine;

public class UavStuffItem : MonoBehaviour {
    [SerializeField]
    public UISprite Quality = null;
    [SerializeField]
    public UISprite Image = null;
    [SerializeField]
    public UISprite background = null;
    [SerializeField]
    public UILabel Name = null;
    [SerializeField]
    public UILabel Count = null;
    [SerializeField]
    public UISprite hight = null;

    public Callback<int> onCallback;
    public int _Id = 0; 

    public void UpdateUI(CsItemData data)
    {
        _Id = data.ItemId;
        InitData(data);
    }

    public void InitData(CsItemData data)
    {
        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(data.ItemId, ref uibase);

        if (Name != null)
        {
            Name.text = uibase.name;
        }

        if (Count != null)
        {
            Count.text = UITools.ParseDataToTimes(data.Num, uibase.type);
        }

        if (hight != null)
        {
            // The hight sprite is hidden on every InitData call, so any redraw clears it.
            hight.gameObject.SetActive(false);
        }

        if (Image != null)
        {
            Image.spriteName = uibase.spriteid;
            Image.atlas = UITools.UpdateAtlas(uibase.spriteid);
            Image.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            Image.gameObject.SetActive(true);
        }

        if (background != null)
        {
            background.spriteName = UIHandle.GetRewardItemBgQuality(uibase.quality);
        }

        if (Quality != null)
        {
            // Quality is only set and shown for UAVSKILLMATERIAL items. For other types it keeps
            // whatever sprite and active state it already had.
            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                Quality.spriteName = UITools.GetSpriteBySkill(uibase.quality);
                Quality.gameObject.SetActive(true);
            }
        }
    }
    public void Invokematerial()
    {
        if (onCallback != null)
            onCallback(_Id);
    }
    public void UpdateItemNum(CsItemData data)
    {
        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(data.ItemId, ref uibase);
        if (Count != null)
        {
            Count.text = UITools.ParseDataToTimes(data.Num, uibase.type);
        }

    }
}
