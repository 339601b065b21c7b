/*
 * A menu button that shows a label and reports its id through a stored callback when clicked.
 * ChangeId sets the id. UpdateData must run before Click, since Click calls the callback without a
 * null check.
 */
using UnityEngine;

/// <summary>
/// 一级、二级的按钮
/// </summary>
public class BtnItem : MonoBehaviour
{
    public UILabel _lbl;
    public UISprite SelectedBtn;

    private Broadcast.Callback<int> _callback;
    private int _id;

    void Start()
    {
        // Every button starts with its selection marker hidden.
        SetSelectBtnDisplay(false);
    }

    public void UpdateData(string str, Broadcast.Callback<int> callback)
    {
        _lbl.text = str;
        _callback = callback;
    }

    public void Click()
    {
        _callback(_id);
        if (SelectedBtn != null)
        {
            SelectedBtn.gameObject.SetActive(true);
        }
    }

    public void SetSelectBtnDisplay(bool bActive)
    {
        if (SelectedBtn != null)
        {
            SelectedBtn.gameObject.SetActive(bActive);
        }
    }

    public int Id
    {
        get { return _id; }
    }

    public void ChangeId(int id)
    {
        _id = id;
    }

}
