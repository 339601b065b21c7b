/*
 * Shows an item's name and amount text in a UAV item slot, looking the item up by id with
 * EquipTool.GetUIBaseByID. UpdateUI stores the id, which Invokematerial later passes to
 * onCallback.
 */
using UnityEngine;

public class UavMakePanelItem : MonoBehaviour {
    [SerializeField]
    private UISprite Quality = null;
    [SerializeField]
    private UISprite Image = null;
    [SerializeField]
    private UILabel Name = null;
    [SerializeField]
    private UILabel Count = null;

    /// <summary>
    /// Item id kept from the last UpdateUI call. Calling InitData alone leaves it unchanged.
    /// </summary>
    private int _Id = 0;
    public Callback<int> onCallback;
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
    }
    public void Invokematerial()
    {
        if (onCallback != null)
            onCallback(_Id);
    }
}
