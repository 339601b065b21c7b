/*
 * Shows one region's name in a toggle list item and passes the name and the item to the click
 * callback.
 */
using UnityEngine;

public class RegionItem : HudItem
{
    private string _name;
    private UILabel _lname;
    private UIToggle _toggle;
    public UIToggle toggle { get { return _toggle; } }
    

    private Callback<string, RegionItem> onClick;
    private void Awake()
    {
        if (_toggle == null) _toggle = GetComponent<UIToggle>();
        if (_lname == null) _lname = transform.Find("Label").GetComponent<UILabel>();
    }

    public void SetData(string name, Callback<string, RegionItem> onClick)
    {
        // Repeats the lookups from Awake so SetData also works if it runs before Awake.
        if (_toggle == null) _toggle = GetComponent<UIToggle>();
        if (_lname == null) _lname = transform.Find("Label").GetComponent<UILabel>();

        _name = name;
        _lname.text = name;
        this.onClick = onClick;
    }

    private void OnClick()
    { if (onClick != null) { onClick(_name, this); } }
}
