/*
 * Qualifying room chat panel that shows ProxyQualifying.Instance.Chats from a fixed pool of items
 * built once in Awake. Each chat broadcast rebuilds the list: all shown items go back under the
 * pool root, then one item is taken per message in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinRoomMembersChat : BaseWin
{
    public GameObject PoolRoot;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public RoomMemberChatItem ItemPref;
    public UIInput Input;

    private List<RoomMemberChatItem> _pools = new List<RoomMemberChatItem>();
    private List<RoomMemberChatItem> _items = new List<RoomMemberChatItem>();

    void Awake()
    {
        // The inactive root hides parked items without turning each one off. The pool holds
        // MaxQualifyingChatLength items, so UpdateUI expects no more chats than that.
        PoolRoot.SetActive(false);
        ItemPref.gameObject.SetActive(false);
        for (int i = 0; i < ProxyQualifying.Instance.MaxQualifyingChatLength; i++)
        {
            var item = ((GameObject)GameObject.Instantiate(ItemPref.gameObject)).GetComponent<RoomMemberChatItem>();
            item.transform.parent = PoolRoot.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            _pools.Add(item);
        }
        UpdateUI();
    }

    void OnEnable()
    {
        // Listening only while enabled keeps a hidden panel from rebuilding; the UpdateUI call in
        // Awake covers chats that arrived earlier.
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyRoomChat.ToString(), OnChat);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyRoomChat.ToString(), OnChat);
    }

    public void Invoke_ClosePanel()
    {
        HudManager.Instance.CloseHud(HudBase.HudType);
    }

    void OnChat()
    {
        UpdateUI();
    }

    public void Invoke_SendChat()
    {
        if (Input.value == string.Empty || string.IsNullOrEmpty(Input.value))
        {
            return;
        }
        // Dirty words are masked with "*" before sending, and the field is cleared only when
        // ReqSendChat returns true, so a refused send keeps the typed text.
        if (ProxyQualifying.Instance.ReqSendChat(NameManager.Instance.ShieldDirtyStr(Input.value, "*")))
        {
            Input.value = string.Empty;
        }
    }

    void UpdateUI()
    {
        while (_items.Count > 0)
        {
            var item = _items[0];
            _items.RemoveAt(0);
            item.transform.parent = PoolRoot.transform;
            _pools.Add(item);
        }

        for (int i = 0; i < ProxyQualifying.Instance.Chats.Count; i++)
        {
            var item = _pools[0];
            _pools.RemoveAt(0);
            item.transform.parent = Grid.transform;
            // Rows stack downward 62 units apart, so the third message sits at y = -124.
            item.transform.localPosition = new Vector3(0, -62 * _items.Count, 0);
            item.gameObject.SetActive(true);
            item.UpdateUI(ProxyQualifying.Instance.Chats[i]);
            _items.Add(item);
        }
        if (_items.Count > 6)
        {
            ScrollView.ResetPosition();
        }
    }
}
