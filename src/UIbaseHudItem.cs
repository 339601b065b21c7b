/*
 * HUD list item that exposes the inherited uibase as Data and shows an id or name in its title
 * label. The static helpers instantiate the Hud/ItemCustom prefab and re-run a UIAdaption
 * component when one is present.
 */
using UnityEngine;

public class UIbaseHudItem: UIBaseItem
{
    public UILabel  titleName;
    private int _Id;
    public Uibase Data
    {
        get
        {
            return uibase;
        }
        set
        {
            uibase = value;
        }
    }
    /// <summary>
    /// The other refresh overloads forward here, so the title shows the id number.
    /// </summary>
    public void RefreshData(int Id)
    {
        _Id = Id;
        titleName.text = Id.ToString();
    }
    public void RefreshStateByHud(int Id)
    {
        RefreshData(Id);
    }
    public void RefreshData(ref Uibase ui)
    {
        RefreshData(ui.id);
    }

    void RefreshUI()
    {
        if (titleName != null)
        {
            titleName.text = uibase.name;
        }
    }

    public static GameObject Load(GameObject root)
    {
        GameObject o = Resources.Load("Hud/ItemCustom",typeof(GameObject)) as GameObject;
        o = Object.Instantiate(o) as GameObject;
        return o;
    }

    public static void Adaption(GameObject go)
    {
        UIAdaption.UIAdaption adap = go.GetComponent<UIAdaption.UIAdaption>(); 
        if(adap != null)
        {
            adap.ReAdaption();
        }
    }
}
