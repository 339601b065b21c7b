/*
 * Receives public and team chat notifications, keeps them in PublicChatList and rebroadcasts each
 * one as CHAT_ADD_PUBLIC_MSG. It also forwards GAME_BUYITEMCO payloads to NetSendBuyItemCo.
 */
using System.Collections.Generic;
using Broadcast;

public class ProxyChat : ProxyBase
{
    private bool isTestYunvaIM = false;

	
	private static ProxyChat _instance;

    private uint mYunvaIM_APPID = 0u;

    /// <summary>
    /// Grows by one entry per chat message; nothing in this class dequeues from it.
    /// </summary>
    public Queue<MsgPublicChat> PublicChatList = new Queue<MsgPublicChat>();

	public ProxyChat():base(ProxyType.ProxyChat)
	{
	}

    public static ProxyChat Instance
    {
        get
        {
			if (null == _instance) {
				_instance = new ProxyChat();
			}
            return _instance;
        }
		set { _instance = value; }
    }

    public override void End()
    {
        base.End();
        // Clearing the singleton after unsubscribing means the next Instance read starts with an
        // empty PublicChatList.
        Instance = null;
    }

    public override void AddListener()
    {
        BroadcastMsg.Instance.AddListener<object>(((ushort)NetEvent.GAME_BUYITEMCO).ToString(), OnBuyItemCo);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.NOT_PUBLIC_CHAT).ToString(), OnReceivePublicChat);
        // Team chat is bound to the public handler, so team messages also go into PublicChatList
        // and out as CHAT_ADD_PUBLIC_MSG.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.NOT_TEAM_CHAT).ToString(), OnReceivePublicChat);
    }

    public override void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener<object>(((ushort)NetEvent.GAME_BUYITEMCO).ToString(), OnBuyItemCo);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.NOT_PUBLIC_CHAT).ToString(), OnReceivePublicChat);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.NOT_TEAM_CHAT).ToString(), OnReceivePublicChat);
    }

    private void OnReceivePublicChat(MsgBase msg)
    {
        MsgPublicChat tmp = msg as MsgPublicChat;

        PublicChatList.Enqueue(tmp);

        BroadcastMsg.Instance.Broadcast(CHAT_MSG.CHAT_ADD_PUBLIC_MSG.ToString(), tmp);
    }
	
    

    private void OnReceiveTeamChat(MsgBase msg)
    {
    }

    private void OnBuyItemCo(object key)
    {
        new NetSendBuyItemCo(key.ToString());
    }

    public void InitYunVaIM(string nickname, string uid)
    {
        mYunvaIM_APPID = 0u;
    }
}

/// <summary>
/// The channel identifiers are strings, so compare them as text rather than as parsed numbers.
/// </summary>
public class ChatChannelWildcard
{
    ///<summary>世界频道</summary>
    public const string ALL = "0x001";

    ///<summary>军团频道</summary>
    public const string GUILD = "0x002";

    ///<summary>组队频道</summary>
    public const string TEAM = "0x003";

    ///<summary>私聊频道</summary>
    public const string PER = "0x004";

    ///<summary>多人房间聊天频道</summary>
    public const string ROOM = "0x005";
}
