/*
 * One row in the help list: it stores a help entry, shows its title and, when clicked, passes
 * itself to the window's callback.
 */
using System;
using CSUI.Core;
using UnityEngine;

public class WinGuildExplainItem : MonoBehaviour
{
    public UILabel Name;
    public GameObject SeleteBg;
    Guildhelp _Data;
    Action<WinGuildExplainItem> _clickCallBack;

    public Guildhelp Data
    {
        get { return _Data; }
    }

    public void Init(Guildhelp da, Action<WinGuildExplainItem> cb)
    {
        _Data = da;
        _clickCallBack = cb;

        Name.text = da.title;
    }

    void OnClick()
    {
        if (_clickCallBack != null)
        {
            _clickCallBack(this);
        }
    }

    public void OnSelete(bool se)
    {
        SeleteBg.gameObject.SetActive(se);
    }
}
