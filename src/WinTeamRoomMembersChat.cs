/*
 * Team room chat panel fed by ProxyQualifyingTeam and the TQUpdateRoomChat broadcast. Awake fills
 * a fixed pool sized by MaxQualifyingChatLength. Each broadcast moves every shown item back under
 * the inactive pool root, then takes one item per chat in order and lays them out under the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinTeamRoomMembersChat : BaseWin
{
    public GameObject PoolRoot;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public TQRoomMemberChatItem ItemPref;
    public UIInput Input;

    private List<TQRoomMemberChatItem> _pools = new List<TQRoomMemberChatItem>();
    private List<TQRoomMemberChatItem> _items = new List<TQRoomMemberChatItem>();

    void Awake()
    {
        // Deactivating the pool root hides every parked item, even though the items themselves
        // stay active after use.
        PoolRoot.SetActive(false);
        ItemPref.gameObject.SetActive(false);
        for (int i = 0; i < ProxyQualifyingTeam.Instance.MaxQualifyingChatLength; i++)
        {
            var item = ((GameObject)GameObject.Instantiate(ItemPref.gameObject)).GetComponent<TQRoomMemberChatItem>();
            item.transform.parent = PoolRoot.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            _pools.Add(item);
        }
        UpdateUI();
    }

    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateRoomChat.ToString(), OnChat);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateRoomChat.ToString(), OnChat);
    }

    #region Button_Callback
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
        // An empty input shows a no-content notice through InfoQueue instead of sending.
        if (Input.value == string.Empty || string.IsNullOrEmpty(Input.value))//改纯空字符判断
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_CHAT_NO_CONTENT));
            return;
        }
        // Dirty words are replaced with "*" before the request, and the field is cleared only if
        // ReqSendChat returns true.
        if (ProxyQualifyingTeam.Instance.ReqSendChat(NameManager.Instance.ShieldDirtyStr(Input.value, "*")))
        {
            Input.value = string.Empty;
        }
    }
    #endregion

    void UpdateUI()
    {
        while (_items.Count > 0)
        {
            var item = _items[0];
            _items.RemoveAt(0);
            item.transform.parent = PoolRoot.transform;
            _pools.Add(item);
        }

        for (int i = 0; i < ProxyQualifyingTeam.Instance.Chats.Count; i++)
        {
            // This always takes the head of the pool; with 8 chats, the items land at y = 0, -62,
            // down to -434.
            var item = _pools[0];
            _pools.RemoveAt(0);
            item.transform.parent = Grid.transform;
            item.transform.localPosition = new Vector3(0, -62 * _items.Count, 0);
            item.gameObject.SetActive(true);
            item.UpdateUI(ProxyQualifyingTeam.Instance.Chats[i]);
            _items.Add(item);
        }
        // Once there are more than six rows, the scroll view is reset to its start position.
        if (_items.Count > 6)
        {
            ScrollView.ResetPosition();
        }
    }
}
