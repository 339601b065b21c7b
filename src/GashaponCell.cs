/*
 * A selectable list cell that shows one server entry's icon and name, keeps that entry in Data,
 * and reports clicks to its owner's callback. The owner decides the selection and calls Check to
 * switch between the selected and unselected visuals.
 */
using UnityEngine;

public class GashaponCell : MonoBehaviour
{
    [SerializeField]
    private UISprite                    Icon;
    [SerializeField]
    private UISprite                    UnSelectIcon;
    [SerializeField]
    private UILabel                     Name;
    [SerializeField]
    private GameObject                  Selected;
    [SerializeField]
    private GameObject                  Unselected;

    private Callback<GashaponCell>      _callback;
    private msgRanageServerData         _data;
    public msgRanageServerData          Data
    {
        get { return _data; }
    }

    /// <summary>
    /// Both icons get their atlas from the same sprite name, and the unselected copy is drawn at
    /// 30% opacity. Every newly configured cell starts unselected.
    /// </summary>
    public void Config(msgRanageServerData data, Callback<GashaponCell> callback)
    {
        _data = data;
        Icon.spriteName = data.icon;
        Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);

        UnSelectIcon.spriteName = data.icon;
        UnSelectIcon.atlas = UITools.UpdateAtlas(Icon.spriteName);
        UnSelectIcon.alpha = 0.3f;
        Name.text = data.name;
        _callback = callback;

        Check(false);
    }
    public void Check(bool isCheck)
    {
        Selected.SetActive(isCheck);
        Unselected.SetActive(!isCheck);
    }

    /// <summary>
    /// A click does not change the selection by itself, and a cell configured with a null callback
    /// ignores clicks.
    /// </summary>
    void OnClick()
    {
        if (_callback != null)
        {
            _callback(this);
        }
    }
}
