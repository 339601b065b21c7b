/*
 * Shows the raid room's chat in a popup, reusing a fixed set of item objects instead of creating
 * new ones per message. Start clones the item prefab into a hidden pool, then builds the list
 * once. While the window is enabled, each TQUpdateRoomChat broadcast rebuilds the list from
 * ProxyPlayer.Instance.Chats through UpdateUI. Invoke_SendChat filters the input before handing it
 * to ProxyPlayer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Broadcast;

public class WinRaidRoomMembersChat : CSUI.Core.UIBaseWindow {
    public GameObject PoolRoot;
    public UIScrollView ScrollView;
    public UIGrid Grid;

    public RaidMemberChatItem ItemPref;

    public UIInput Input;

    /// <summary>
    /// Items parked out of sight under PoolRoot; _items below holds the ones currently placed in
    /// Grid in chat order, and UpdateUI only moves items between the two lists, never destroying
    /// them.
    /// </summary>
    List<RaidMemberChatItem> _pools = new List<RaidMemberChatItem>();
    List<RaidMemberChatItem> _items = new List<RaidMemberChatItem>();

    #region base Function

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinRaidRoomMembersChat;
        base.InitWindowOnAwake();

        InitWindowCoreData();
    }

    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();

        windowData.showMode = CSUI.Core.UIWindowShowMode.DoNothing;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Start() {
        // Children of an inactive PoolRoot stay hidden, so parked items need no SetActive(false);
        // the prefab is deactivated so its clones start inactive.
        PoolRoot.SetActive(false);
        ItemPref.gameObject.SetActive(false);
        // The pool size is fixed here at MaxRaidChatLength, and UpdateUI takes one pooled item per
        // chat, so Chats.Count must not exceed it.
        for (int i = 0; i < ProxyPlayer.Instance.MaxRaidChatLength; ++i) {
            RaidMemberChatItem item = (GameObject.Instantiate(ItemPref.gameObject) as GameObject).GetComponent<RaidMemberChatItem>();
            item.transform.parent = PoolRoot.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            _pools.Add(item);
        }

        UpdateUI();
    }

    /// <summary>
    /// 事件开启事件接收
    /// </summary>
    void OnEnable()
    {
        BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateRoomChat.ToString(), OnChat);        
        // On the first activation OnEnable runs before Start, when both lists are still empty, so
        // the first build is left to Start.
        if (_pools.Count > 0 || _items.Count > 0) {
            UpdateUI();
        }
    }

    /// <summary>
    /// 事件关闭事件接收
    /// </summary>
    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateRoomChat.ToString(), OnChat);        
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void Invoke_ClosePanel()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(windowID, null);
    }

    void OnChat() {
        UpdateUI();
    }

    public void Invoke_SendChat() {
        if (Input.value == string.Empty || string.IsNullOrEmpty(Input.value)) {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_CHAT_NO_CONTENT));
            return;
        }

        // The text is sent with flagged words masked by "*", and the input is cleared only when
        // ReqRaidSendChat returns true, so a refused send keeps the text for another try.
        if (ProxyPlayer.Instance.ReqRaidSendChat(NameManager.Instance.ShieldDirtyStr(Input.value, "*"))) {
            Input.value = string.Empty;
        }
    }

    void UpdateUI() {
        // Every displayed item is first returned to the pool; re-parenting under the inactive
        // PoolRoot hides it again.
        while (_items.Count > 0) {
            RaidMemberChatItem item = _items[0];
            _items.RemoveAt(0);
            item.transform.parent = PoolRoot.transform;
            _pools.Add(item);
        }

        for (int i = 0; i < ProxyPlayer.Instance.Chats.Count; ++i) {
            RaidMemberChatItem item = _pools[0];
            _pools.RemoveAt(0);
            item.transform.parent = Grid.transform;
            // _items.Count is read before the Add, so row i sits at y = -62 * i, for example the
            // third chat (i = 2) at -124.
            item.transform.localPosition = new Vector3(0, -62 * _items.Count, 0);
            item.gameObject.SetActive(true);
            item.UpdateUI(ProxyPlayer.Instance.Chats[i]);
            _items.Add(item);
        }

        // With more than six rows the scroll view's position is reset after the rebuild.
        if (_items.Count > 6) {
            ScrollView.ResetPosition();
        }
    }
    #endregion

}
