/*
 * A selectable member row: Init stores the member and a click callback and shows the nickname.
 * Clicking passes the row itself to the callback, and the owner then calls OnSelete to highlight
 * it.
 */
using UnityEngine;
using System;
using Broadcast;

public class WinGuildVicePresident : MonoBehaviour
{

    public UILabel Name;
    public GameObject SeleteBg;

    private MsgTeamMemberData _MemberData;
    public MsgTeamMemberData MemberData { get { return _MemberData; } set { _MemberData = value; } }
    private Action<WinGuildVicePresident> _clickCallBack;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClick;
    }

    public void Init(MsgTeamMemberData data, Action<WinGuildVicePresident> cb)
    {
        _MemberData = data;
        _clickCallBack = cb;
        Refresh();
    }

    void Refresh()
    {
        Name.text = _MemberData.NickName;

        // Throws if the GameObject name is not an integer string, so the owner names the row
        // before Init.
        var index = Int32.Parse(this.gameObject.name);
    }

    void OnClick(GameObject obj)
    {
        if (_clickCallBack != null)
        {
            _clickCallBack.Invoke(this);
        }
    }
    void OnClick()
    {
        if (_clickCallBack != null)
        {
            _clickCallBack.Invoke(this);
        }
    }

    /// <summary>
    /// Selected rows show SeleteBg and white text; deselected rows hide it and use a fixed dimmer
    /// color.
    /// </summary>
    public void OnSelete(bool se)
    {
        SeleteBg.gameObject.SetActive(se);
        if (se)
        {
            Name.color = Color.white;
        }
        else
        {
            Name.color = new Color(132 / 255f, 137 / 255f, 143 / 255f);
        }
    }
}
