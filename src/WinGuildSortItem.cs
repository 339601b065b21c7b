/*
 * One row of the member sort menu: Init stores a sort type and a callback, shows the type's
 * localized name, and picks one arrow sprite for ALive and another for every other type. A click
 * passes the stored type to the callback.
 */
using System;
using UnityEngine;
using Broadcast;

public class WinGuildSortItem : MonoBehaviour {

    public UILabel SortName;
    public UISprite Arrow;
    ProxyGuild.GuildMemberSortType _SortType;

    private Action<ProxyGuild.GuildMemberSortType> _callBack;


    // Use this for initialization
    void Start () {
        UIEventListener.Get(this.gameObject).onClick = OnClick;
    }

    public ProxyGuild.GuildMemberSortType SortType 
    {
        get { return _SortType; }
    }


    public void Init(ProxyGuild.GuildMemberSortType sort, Action<ProxyGuild.GuildMemberSortType> cb)
    {
        _SortType = sort;
        _callBack = cb;
        // The key takes the enum's integer value, so a value of 3 reads "WINGUILD_SORTTYPE_3".
        var shardText = LanguageManager.GetText("WINGUILD_SORTTYPE_" + (int)_SortType);
        SortName.text = shardText;
        if (_SortType == ProxyGuild.GuildMemberSortType.ALive)
        {
            Arrow.spriteName= "comm_1_arrow_dj_004";
        }
        else
        {
            Arrow.spriteName = "comm_1_arrow_dj_005";
        }
    }

    void OnClick(GameObject obj)
    {
        // A row clicked before Init has no callback and does nothing.
        if (_callBack != null)
        {
            _callBack.Invoke(_SortType);
        }
    }

}
