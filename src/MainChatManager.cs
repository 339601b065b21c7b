/*
 * Shows public chat on the main screen and signals unread private chat. Start subscribes to
 * public-chat broadcasts and two private-chat commands, then builds the ticker from ProxyChat's
 * public list. Each public message is cleaned, coloured and added to a ten-line buffer that is
 * written into ChatName. Update shows chatsign while the friend or private unread lists are
 * non-empty. ShowPaoPao records the latest private message so that OpenChatPanel can use its State
 * to open the private, friend or general chat window.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
//主界面公共聊天
public class MainChatManager : MonoBehaviour
{
    //主界面聊天消息刷新队列显示条数
    private readonly Queue<PublicChatItem> _curItemList = new Queue<PublicChatItem>();
    private readonly Queue<PublicChatItem> _pool = new Queue<PublicChatItem>();
    public GameObject PublicChatItemPref;
    public UIGrid Grid;
    public UIScrollView ScrollView;
    private GameObject Pool;
    public UISprite chatsign;

    //主界面公共聊天消息刷新队列体
    private readonly List<string> _chats = new List<string>();
    public UILabel ChatName;
    private bool isShowPreChat = false;

    //公共聊天消息列表
    readonly private List<MsgPublicChat> _publicChatList = new List<MsgPublicChat>();
    private GetReceivePerChatMsg msgT;
	/// <summary>
	/// This is set when the first line is ever written. After that, every line written to ChatName,
	/// including the first line of each rebuild, gets a newline before it.
	/// </summary>
	private bool _getMsg=false;

	void Start ()
	{
		// The broadcast key is the enum's name as a string. OnDestroy must release the same key
		// and handler.
		Broadcast.BroadcastMsg.Instance.AddListener<MsgPublicChat>(CHAT_MSG.CHAT_ADD_PUBLIC_MSG.ToString(), OnAddPublicMsg);

		PublicChatItemPref.gameObject.SetActive(false);
		UpdateDatas( ProxyChat.Instance.PublicChatList);
        chatsign.gameObject.SetActive(false);

		// Both private-chat commands share one handler. Only GetReceivePerChatMsg payloads are
		// kept by it.
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgCmd.ReceivePerChatMsg).ToString(), ShowPaoPao);
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgCmd.AckSendPerChatMsg).ToString(), ShowPaoPao);
	}

	private void RePosition()
	{
		Grid.enabled = true;
		Grid.Reposition();
	}

	void OnDestroy()
	{
		// These mirror the three subscriptions in Start, key for key and handler for handler.
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgPublicChat>(CHAT_MSG.CHAT_ADD_PUBLIC_MSG.ToString(), OnAddPublicMsg);
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgCmd.ReceivePerChatMsg).ToString(), ShowPaoPao);
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgCmd.AckSendPerChatMsg).ToString(), ShowPaoPao);
	}

	void Update ()
	{
        //聊天通知改为聊天窗口弹出框
        if ((GameProData.Inst().FriendChatListManager.hasChatNoReadList.Count > 0 || GameProData.Inst()._chatManager.perChatOnReadList.Count>0))
        {
            isShowPreChat = true;
            chatsign.gameObject.SetActive(true);
        }
        else
        {
            isShowPreChat = false;
            chatsign.gameObject.SetActive(false);
        }
	}

	void OnAddPublicMsg (MsgPublicChat msg)
	{
		_publicChatList.Add(msg);
		AddItemDisplay(msg);

		// Invoke calls by method name after 0.1 s; ScrollViewResetPosition re-enables and
		// repositions the grid.
		Invoke("ScrollViewResetPosition", 0.1f);
	}

	void ShowPaoPao(MsgBase msg)
	{
		// The `as` cast gives null for any other MsgBase type. A null msgT makes OpenChatPanel
		// fall through to the general chat window.
		msgT = msg as GetReceivePerChatMsg;
		isShowPreChat = true;
		chatsign.gameObject.SetActive(true);
	}

	//更新聊天列表
	void UpdateDatas(System.Collections.Generic.Queue<MsgPublicChat> chats)
	{
		// The grid stays hidden during the rebuild until ScrollViewResetPosition shows it again
		// 0.1 s later.
		Grid.gameObject.SetActive(false);
		//清除原有聊天
		foreach (PublicChatItem item in _curItemList)
		{
			item.gameObject.SetActive(false);
		}

		//放入对象池
		while (_curItemList.Count > 0)
		{
			// Current items go back to the pool, parented under Pool and hidden.
			var item = _curItemList.Dequeue();
			_pool.Enqueue(item);
			item.transform.parent = Pool.transform;
			item.gameObject.SetActive(false);
		}
		
        foreach (var data in chats)
		{
			AddItemDisplay(data);
		}
		Grid.repositionNow = true;
		Invoke ("ScrollViewResetPosition", 0.1f);

	}
	
	void ScrollViewResetPosition ()
	{
		Grid.gameObject.SetActive(true);
		Grid.repositionNow = true;
	}

	//添加元素显示
	private void AddItemDisplay(MsgPublicChat msg)
	{
        msg.MemberNickName = GameStaticData.StringQuZero(msg.MemberNickName);
        msg.MemberContent = GameStaticData.StringQuZero(msg.MemberContent);

        msg.MemberContent = NameManager.Instance.ShieldDirtyStr(msg.MemberContent, "*");

		// Content is red for VIP level above 0 and white otherwise. The nickname and colon use a
		// fixed colour, and each "[-]" closes a colour.
		string sColor = "[ffffff]";
		if (msg.VipLevel > 0)
		{
			sColor = "[FF0000]";
		}

		string contentValue = "[ffb71c]" +msg.MemberNickName + "[-][ffb71c]:[-] " + sColor + msg.MemberContent + "[-]";

		ChatName.text = string.Empty;
		_chats.Add(contentValue);
		// When an eleventh line arrives, the oldest line is dropped.
		while (_chats.Count > 10)
		{
			_chats.RemoveAt(0);
		}

		// The whole label is rebuilt from the buffer on every message.
		for (int i = 0; i < _chats.Count; ++i)
		{
			if (_getMsg == false)
			{
				ChatName.text = string.Empty;
				_getMsg = true;
			}
			else
			{
				ChatName.text += "\n";
			}

			ChatName.text += _chats[i];
		}
    }

	//打开聊天窗口
    public void OpenChatPanel()
    {
        // This is reset to 0 so the general window gets no target unless a private or friend
        // branch sets one.
        winAllChatManager.vPlayerId = 0;
        // State 3 opens private chat. A per-chat entry for the sender is registered first, and
        // then the sign is cleared.
        if (isShowPreChat && msgT != null && msgT.State == 3)
        {
            DatachatType.ChatMessageType type = DatachatType.ChatMessageType.Per;
            winAllChatManager.vPlayerId = msgT.UserId;
            DataChatMessage vDataChatMessage = new DataChatMessage();
            vDataChatMessage.chatPlayerId = msgT.UserId;
            vDataChatMessage.chatPlayerName = msgT.UserName;
            vDataChatMessage.chatType = DatachatType.ChatMessageType.Per;
            GameProData.Inst()._chatManager.AddNewPerChatForNone(vDataChatMessage);
            GameRunningData.Instance.OpenChatWin(type);
            isShowPreChat = false;
            chatsign.gameObject.SetActive(false);
        }
        else if (isShowPreChat && msgT != null && msgT.State == 2)
        {
            DatachatType.ChatMessageType type = DatachatType.ChatMessageType.Friend;
            winAllChatManager.vPlayerId = msgT.UserId;
            GameRunningData.Instance.OpenChatWin(type);
            isShowPreChat = false;
            chatsign.gameObject.SetActive(false);
        }
        else
        {
            GameRunningData.Instance.OpenChatWin(DatachatType.ChatMessageType.All);
            CancelInvoke("SwapCheckSprite");
        }
    }
}
