/*
 * A category tab that opens and closes a scaling content area and notifies its owner only when it
 * opens. Show and OnClick activate Centent and play its TweenScale forward. Hide plays the tween
 * backward and deactivates Centent once the tween ends. _isShow records which of these states was
 * last requested.
 */
using UnityEngine;

public class GashaponItem : MonoBehaviour
{
    
    [SerializeField]
    private UISprite                Icon;
    [SerializeField]
    private UILabel                 Name;
    [SerializeField]
    public GameObject               Centent;
    [SerializeField]
    public GameObject               Grid;

    private int                     _type;
    private bool                    _isShow;
    private Callback<GashaponItem>  _callback;

    public int                      Type
    {
        get { return _type; }
    }

    public void Config(int type, string icon, string name, Callback<GashaponItem> callback)
    {
        _type = type;
        Icon.spriteName = icon;
        Name.text = name;
        _callback = callback;
    }


    /// <summary>
    /// Checked icons are drawn fully opaque and the others at half opacity.
    /// </summary>
    public void Check(bool isCheck)
    {
        float a = isCheck ? 1f : 0.5f;
        Icon.alpha = a;
    }

    /// <summary>
    /// Does nothing if the tab is already hidden. The finish handler reads _isShow when the tween
    /// ends, so if Show runs in between, Centent stays active.
    /// </summary>
    public void Hide()
    {
        if(!_isShow)
            return;
        _isShow = false;

        TweenScale scale = Centent.GetComponent<TweenScale>();
        scale.PlayReverse();

        EventDelegate.Add(scale.onFinished, delegate()
        {
            Centent.SetActive(_isShow);
        }); 
    }
    public void Show()
    {
        _isShow = true;
        Centent.SetActive(_isShow);
        Centent.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// A click that closes the tab deactivates Centent at once, without the reverse tween. The
    /// callback runs only on the click that opens it.
    /// </summary>
    void OnClick()
    {
        _isShow = !_isShow;
        Centent.SetActive(_isShow);
        if (_isShow)
            Centent.GetComponent<TweenScale>().PlayForward();

        if (_callback != null && _isShow)
        {
            _callback(this);
        }
    }
}
