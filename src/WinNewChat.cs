using UnityEngine;
using CSUI.Core;
using NewChat.part;


/// <summary>
/// Builds the full chat popup out of a tab part, a message list, a send part and a player menu.
/// Switching tabs through TabCallBack points both the send part and the list at the chosen channel.
/// A broadcast for a menu-item click places the player menu near the static clickPos and shows it.
/// OnClose releases that listener, tears down the parts and hides the window. It runs on the close
/// button and again on destroy.
/// </summary>
public class WinNewChat : UIBaseWindow
{
    public ChatTabPart chatTabPart;
    public ChatInfoList chatInfoList;
    public ChatSendPart chatSendPart;
    public ChatMenuManager chatMenuManager;
    public GameObject closeBtn;

    public static Vector3 clickPos = new Vector3();

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinNewChat;
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }


    protected override void InitWindowCoreData()
    {
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowCoreData();

        chatTabPart.Init(TabCallBack);
        chatInfoList.Init();
        chatSendPart.Init();

        //注册 头上菜单点击事件
        Broadcast.BroadcastMsg.Instance.AddListener<NewChat.part.ChatData>(ReceiveMsg.RECEIVE_CHAT_MENU_ITEM_CLICK.ToString(), OnTipClick);

        UIEventListener.Get(closeBtn).onClick = OnCloseClick;

        // A channel preselected in GameProData opens on that tab. ChatType.None leaves the tab
        // part as it is.
        if (GameProData.Inst().chatType != ChatType.None)
        {
            chatTabPart.OnInitTab(GameProData.Inst().chatType);
        }

        // Starts with the player menu closed, so it only appears after a click.
        chatMenuManager.OnCloseMenu();
    }

    void OnDestroy()
    {
        chatInfoList=null;
        OnClose();
    }

    private void TabCallBack(NewChat.part.ChatType type)
    {
        chatSendPart.type = (int)type;
        chatInfoList.SetTabType(type);
    }



    /// <summary>
    /// Moves the menu to clickPos in world space, then nudges it in local space. The Y offset
    /// depends on how low it lands: at local y -120 it moves by -50 to -170, and at local y 0 it
    /// moves by -254.
    /// </summary>
    public void OnTipClick(NewChat.part.ChatData vData)
    {
        chatMenuManager.transform.position = clickPos;
        float _y = chatMenuManager.transform.localPosition.y < -90 ? -50 : -51 - 203;
        chatMenuManager.transform.localPosition += new Vector3(90, _y, 0);
        chatMenuManager.SetShow(vData);
    }


    void OnCloseClick(GameObject go)
    {
        OnClose();
    }

    void OnClose()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<NewChat.part.ChatData>(ReceiveMsg.RECEIVE_CHAT_MENU_ITEM_CLICK.ToString(), OnTipClick);
        chatTabPart.OnDestroy();
        chatSendPart.OnDestroy();
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinNewChat);
    }
}
